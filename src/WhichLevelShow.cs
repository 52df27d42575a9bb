/*
 * At start, writes the stored Progress into this object's Text component, showing 0 if it was
 * never set.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhichLevelShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Progress").ToString();
	}
}
