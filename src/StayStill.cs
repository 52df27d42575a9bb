using UnityEngine;

/// <summary>
/// Holds the object at its start position every frame, overriding other movement.
/// </summary>
public class StayStill : MonoBehaviour {

	public Vector3 WhereAmI; 

	// Use this for initialization
	void Start () {
	
		WhereAmI = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
		gameObject.transform.position = new Vector3 (WhereAmI.x, WhereAmI.y, WhereAmI.z);
	}
}
