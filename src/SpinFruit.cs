/*
 * Spins the object about its local x-axis each frame until its SwitchRigidbody reports
 * StabbedTarget or any trigger or collision sets HitSomething.
 */
using UnityEngine;

public class SpinFruit : MonoBehaviour
{
	public bool HitSomething;

	public float speed = 10f;

	private void Update()
	{
		if (!gameObject.GetComponent<SwitchRigidbody>().StabbedTarget && !HitSomething)
		{
			transform.Rotate(Vector3.right * speed * Time.deltaTime);
		}
	}

	private void OnTriggerEnter(Collider thing)
	{
		HitSomething = true;
	}

	private void OnCollisionEnter(Collision thing)
	{
		HitSomething = true;
	}
}
