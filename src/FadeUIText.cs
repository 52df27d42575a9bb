using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeUIText : MonoBehaviour {

	public float minimum = 0.0f;
	public float maximum = 1.0f;
	public float duration = 5.0f;
	public float speed = 3.0f;
	private float startTime;
	public Text sprite;
	public bool StopFade;

	/// <summary>
	/// Fades a Text as FadeOut fades an Image. Each enable restarts the fade, and after duration
	/// the alpha is frozen.
	/// </summary>
	void OnEnable() {  
		startTime = Time.time;
		StopFade = false;
		StartCoroutine (KillSprite ());
	}

	void Update() {                                 
		if (StopFade == false) {
			// SmoothStep clamps t, so alpha reaches maximum at duration.
			float t = (Time.time - startTime) / duration;
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, Mathf.SmoothStep (minimum, maximum, t));
		}
	}

	IEnumerator KillSprite() {
		yield return new WaitForSeconds (duration);
		StopFade = true;
	}

}
