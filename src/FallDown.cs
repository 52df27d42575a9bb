using UnityEngine;

public class FallDown : MonoBehaviour {

	public bool IamHit;
	public float FallSpeed = 9.0f;

	void Update () {
		// Once hit, the board drops straight down every frame, out of play. No physics body is
		// used, so nothing but this script moves it.
		if (IamHit == true) {
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - FallSpeed * Time.deltaTime, gameObject.transform.position.z);
		}
	}

}
