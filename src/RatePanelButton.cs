/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class RatePanelButton : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}
}
