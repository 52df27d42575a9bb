/*
 * Jitters the object for half a second whenever an axe enters its trigger, then returns it to the
 * local position recorded when it was enabled.
 */
using UnityEngine;

public class WoodShake : MonoBehaviour {

	bool Shake;

	Vector3 originalPos;
	float originalZ;
	float shakeDuration = 0.5f;
	float shakeAmount = 0.05f;
	float decreaseFactor = 1.0f;

	void OnEnable()
	{
		originalPos = gameObject.transform.localPosition;
		// World z is saved so the jitter can be undone in depth, leaving movement only in x and y.
		originalZ = gameObject.transform.position.z;
	}

	void Update()
	{

		if (Shake == true) {

			if (shakeDuration > 0) {
				// Each frame picks a random offset up to 0.05 from the enable-time position, then
				// shortens the remaining time by the frame time.
				gameObject.transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

				shakeDuration -= Time.deltaTime * decreaseFactor;
			} else {
				// After time runs out Shake stays set, so the object is reset to originalPos every
				// frame.
				shakeDuration = 0f;
				gameObject.transform.localPosition = originalPos;
			}

			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, originalZ);

		}

	}

	void OnTriggerEnter (Collider thing)
	{
		if (thing.tag == "Axe") {
			// Each new axe hit restarts a full 0.5 s shake.
			shakeDuration = 0.5f;
			shakeAmount = 0.05f;
			decreaseFactor = 1.0f;
			Shake = true;
		}

	}
		
}
