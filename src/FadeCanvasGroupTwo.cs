/*
 * Same fade as FadeCanvasGroup: the CanvasGroup alpha eases from minimum to maximum over duration
 * seconds after each enable. If FadeOut is set, the object is deactivated when it ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeCanvasGroupTwo : MonoBehaviour {

	public float minimum = 0f;
	public float maximum = 1.0f;
	public float duration = 5.0f;
	public float speed = 3.0f;
	private float startTime;
	public CanvasGroup sprite;
	public bool FadeOut = false;

	void OnEnable() {  
		startTime = Time.time;
		if (FadeOut == true) {
			StartCoroutine (KillSprite ());
		}

	}

	void Update() {                                 
		// Elapsed time over duration gives t, clamped by SmoothStep; at duration 5, 2.5 s in gives
		// t 0.5.
		float t = (Time.time - startTime) / duration;  
		sprite.alpha = Mathf.SmoothStep(minimum, maximum, t);
	}

	IEnumerator KillSprite() {
		yield return new WaitForSeconds (duration);
		gameObject.SetActive (false);
	}
}
