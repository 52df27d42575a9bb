/*
 * On each frame while active, gives every Rigidbody tagged Slice within radius an explosion push
 * from this object's position. It destroys its own GameObject 0.3 seconds after each enable.
 */
using System.Collections;
using UnityEngine;

public class ExplodePlayer : MonoBehaviour {

	public float radius = 5;
	public float power = 10;

	void OnEnable()
	{
		StartCoroutine(ExplodedaLittle());
	}

	// Update is called once per frame
	void Update () {
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders)
		{
			Rigidbody rb = hit.GetComponent<Rigidbody>();

			if (rb != null )
			{
				if (hit.tag == "Slice")
				{
					// Because this runs every frame, a Slice in range is pushed again and again
					// until the object is destroyed; the upwards modifier of 10 adds lift to each
					// push.
					rb.AddExplosionForce(power, explosionPos, radius, 10);
				}
			}
		}
	}

	IEnumerator ExplodedaLittle()
	{
		yield return new WaitForSeconds(0.3f);
		Destroy (gameObject);
	}
}
