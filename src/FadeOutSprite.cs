/*
 * Fades a SpriteRenderer's alpha from minimum to maximum over duration seconds after each enable.
 * Optionally it gives the sprite an upward push, then holds the last alpha once KillSprite sets
 * StopFade.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeOutSprite : MonoBehaviour {

	public float minimum = 0.0f;
	public float maximum = 1.0f;
	public float duration = 5.0f;
	public float speed = 3.0f;
	private float startTime;
	public SpriteRenderer sprite;
	public bool StopFade;
	public bool AddBounce;

	void OnEnable() {  
		startTime = Time.time;
		StopFade = false;
		StartCoroutine (KillSprite ());
		// Needs a Rigidbody2D on the object; the push is 300 force units straight up, once per
		// enable.
		if (AddBounce == true) {
			gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 300f);
		}
	}

	void Update() {                                 
		if (StopFade == false) {
			float t = (Time.time - startTime) / duration;
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, Mathf.SmoothStep (minimum, maximum, t));
		}
	}

	IEnumerator KillSprite() {
		yield return new WaitForSeconds (duration);
		StopFade = true;
	}

}
