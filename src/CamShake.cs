using UnityEngine;

public class CamShake : MonoBehaviour {

	public bool Shake;

	Vector3 originalPos;
	float shakeDuration = 0.5f;
	float shakeAmount = 0.1f;
	float decreaseFactor = 1.0f;

	void OnEnable()
	{
		// The rest position is captured on enable. Every shake offset is measured from it.
		originalPos = gameObject.transform.localPosition;
	}

	void Update()
	{

		if (Shake == true) {

			if (shakeDuration > 0) {
				gameObject.transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

				shakeDuration -= Time.deltaTime * decreaseFactor;
			} else {
				// After 0.5 s the camera rests where it was, and the next Shake gets a full 0.5 s.
				shakeDuration = 0.5f;
				gameObject.transform.localPosition = originalPos;
				Shake = false;
			}

		}

	}
		
}
