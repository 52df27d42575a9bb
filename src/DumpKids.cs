/*
 * At start, unparents each non-null listed Transform, leaving it at the scene root.
 */
using UnityEngine;

public class DumpKids : MonoBehaviour {


	public Transform[] myChildObject;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < myChildObject.Length; i++) 
		{
			if (myChildObject [i] != null) {
				myChildObject [i].parent = null;
			}

		
		}
	}
	

}
