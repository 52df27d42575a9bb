/*
 * Each frame, spins the object backwards about its local x-axis and moves it toward the scene
 * object named AxeBackPoint, found once in Start.
 */
using UnityEngine;

public class SpinReturn : MonoBehaviour
{
	public bool HitSomething;

	public Transform target;

	public float Movespeed;

	public float speed = 10f;

	private void Start()
	{
		target = GameObject.Find("AxeBackPoint").transform;
	}

	private void Update()
	{
		transform.Rotate(-Vector3.right * speed * Time.deltaTime);
		transform.position = Vector3.MoveTowards(transform.position, target.position, Movespeed * Time.deltaTime);
	}
}
