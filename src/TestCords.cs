/*
 * Stores the screen centre in pixels at start; integer division turns 1125 into 562.
 */
using UnityEngine;

public class TestCords : MonoBehaviour {

	public float CenterX;
	public float CenterY;
	// Use this for initialization
	void Start () {
		CenterX = Screen.width / 2;
		CenterY = Screen.height / 2;
	}
	
	
}
