/*
 * After Delay seconds, 0.1 by default, switches this object's MeshCollider to a trigger.
 */
using System.Collections;
using UnityEngine;

public class TurnOnTrigger : MonoBehaviour {

	public float Delay = 0.1f;

	void Start()
	{
		StartCoroutine(TurnOnTriggerRig());
	}

	IEnumerator TurnOnTriggerRig()
	{
		yield return new WaitForSeconds(Delay);
		gameObject.GetComponent<MeshCollider>().isTrigger = true;
	}
}
