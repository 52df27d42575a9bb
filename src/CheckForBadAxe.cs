/*
 * Drives a hazard target. When hit outside frenzy in multi-target mode, it stops axes, zeroes the
 * axe count, resets the combo and has the Canvas's AxeManager recheck axes; in boss mode it fails
 * the boss. SkullsAreObstaclesMode removes the stop and the pop. Once frenzy starts, Update
 * converts it into a bonus target that pops at once with a green smash for 10 points. Perfect hits
 * feed the same two-step frenzy streak as normal targets.
 */
using UnityEngine;
using System.Collections;

public class CheckForBadAxe : MonoBehaviour {

	public Material ActiveTarget;
	public GameObject LinkedTargetImage;
	int DoOnce = 0;
	public bool YouHitMe;
	public bool ActivationTarget;
	public GameObject ComboTextObj;
	public GameObject TheCanvas;
	public GameObject StickParent;
	public GameObject SmashThis;
	int endOnce;
	public GameObject OverlayLines;
	/// <summary>
	/// Latches the frenzy conversion, so the first block stays skipped even after FrenzyMode later
	/// ends.
	/// </summary>
	int IHaveChangedToFrenzy;
	GameObject SpawnedWhite;

	public Vector3 ShowBounds;
	public Collider coll;

	public float distance;
	public bool perfect;
	public Vector3 difference;
	public float distanceInX;
	public float distanceInY;
	public float distanceInZ;

	int CheckOnce;

	void Update () {

		// Looked up by name each frame until a "Canvas" object is found.
		if (TheCanvas == null) {
			TheCanvas = GameObject.Find ("Canvas");
		}

		if (GameManager.FrenzyMode == false && IHaveChangedToFrenzy == 0) {

			if (YouHitMe == true && ActivationTarget == true && DoOnce == 0) {
				DoOnce = 1;
				LinkedTargetImage.GetComponent<MeshRenderer> ().material = ActiveTarget;
				if (GameManager.GameModeMultiple == true) {
					// In obstacle mode the axe is not stopped and the target does not pop; the
					// recheck and combo reset still happen.
					if (ABManager.SkullsAreObstaclesMode == false) {
						GameManager.AxeStop = true;
						AxeManager.AxesThisRound = 0;
						GameManager.BadAxeOverRide = true;
					}
					TheCanvas.GetComponent<AxeManager>().RecheckAxes ();
					GameManager.ComboCount = 0;
					if (endOnce == 0 && ABManager.SkullsAreObstaclesMode == false) {
						endOnce = 1;
						StartCoroutine (PopIt ());
					}
				}

				// Outside multi-target mode, a hit fails the boss only while a boss exists and has
				// not been passed.
				if (GameManager.GameModeMultiple == false && GameManager.BossPassed == false && GameManager.BossGenerated == true) {
					TheCanvas.GetComponent<AxeManager> ().RecheckAxes ();
					GameManager.ComboCount = 0;
					if (endOnce == 0 && ABManager.SkullsAreObstaclesMode == false) {
						endOnce = 1;
						GameManager.BossFailed = true;
						GameManager.AxeStop = true;
						StartCoroutine (PopIt ());
					}
				}

			}

		}

		if (GameManager.FrenzyMode == true || IHaveChangedToFrenzy == 1) {
			// The conversion runs once: frenzy material, white rings 0.006 down and 0.006 along
			// +z, and the "LiveTargets" tag.
			if (IHaveChangedToFrenzy == 0) {
				LinkedTargetImage.GetComponent<MeshRenderer> ().material = GameManager.ChangeTargetFrenzyGlobal;
				SpawnedWhite = Instantiate (GameManager.WhiteRings, LinkedTargetImage.transform.position, GameManager.WhiteRings.transform.rotation);
				SpawnedWhite.transform.parent = LinkedTargetImage.transform;
				SpawnedWhite.transform.position = new Vector3 (SpawnedWhite.transform.position.x, SpawnedWhite.transform.position.y - 0.006f, SpawnedWhite.transform.position.z + 0.006f);
				LinkedTargetImage.tag = "LiveTargets";
			}
			IHaveChangedToFrenzy = 1;
			// If the target was not already hit, it is popped right away in the same frame; the
			// tag changes to "HitAlready" and 10 points are added. A target hit earlier only gets
			// the new look.
			if (DoOnce == 0) {
				LinkedTargetImage.tag = "HitAlready";
				DoOnce = 1;
				LinkedTargetImage.GetComponent<MeshRenderer> ().material = ActiveTarget;
				StartCoroutine (PopItFrenzyChange ());
				GameManager.Score += 10;
			}
		}

	}

	IEnumerator PopIt ()
	{
		yield return new WaitForSeconds (0.03f);
		Instantiate (SmashThis, gameObject.transform.position, StickParent.transform.rotation);
		LinkedTargetImage.GetComponent<MeshRenderer> ().enabled = false;
		OverlayLines.GetComponent<MeshRenderer> ().enabled = false;
	}

	void OnTriggerEnter (Collider thing)
	{
		// Any object tagged "Axe" is assumed to carry SwitchRigidbody.
		if (thing.tag == "Axe" && thing.gameObject.GetComponent<SwitchRigidbody>().ExludeTargets == false) {
			if (ABManager.PerfectFrenzyMode == true) {
				coll = thing.gameObject.GetComponent<Collider> ();
				ApplyHitPoints (gameObject.GetComponent<MeshRenderer> ().bounds.center, 0.2f);
			}
			YouHitMe = true;
		}
	}

	IEnumerator PopItFrenzyChange ()
	{
		yield return new WaitForSeconds (0.03f);
		Instantiate (GameManager.GreenSmashGlobal, gameObject.transform.position, StickParent.transform.rotation);
		SpawnedWhite.GetComponent<MeshRenderer> ().enabled = false;
		LinkedTargetImage.GetComponent<MeshRenderer> ().enabled = false;
		OverlayLines.GetComponent<MeshRenderer> ().enabled = false;
	}

	/// <summary>
	/// Uses the same perfect window as normal targets, 1.1–1.7 vertical and at most 0.3 horizontal.
	/// Here a perfect always advances the frenzy streak and shows the message, once per target and
	/// only outside frenzy.
	/// </summary>
	void ApplyHitPoints(Vector3 explosionPos, float radius)
	{
		ShowBounds = coll.ClosestPointOnBounds(explosionPos);
		distance = Vector3.Distance(ShowBounds,explosionPos);
		difference = ShowBounds - explosionPos;
		distanceInX = Mathf.Abs(difference.x);
		distanceInY = Mathf.Abs(difference.y);
		distanceInZ = Mathf.Abs(difference.z);
		if(distanceInY >= 1.1f && distanceInY <= 1.7f && distanceInX >= 0f && distanceInX <= 0.3f)
		{
			perfect = true;
			if (CheckOnce == 0 && GameManager.FrenzyMode == false) {
				CheckOnce = 1;
				CheckSmokeFrenzy ();
				Instantiate (GameManager.PerfectHitMessageGlobal, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 0.5f, gameObject.transform.position.z), GameManager.PerfectHitMessageGlobal.transform.rotation);
			}
		}
		else
		{
			// A non-perfect hit on this target breaks the perfect streak.
			if (GameManager.FrenzyMode == false) {
				GameManager.PerfectHit1 = false;
			}
		}
	}

	/// <summary>
	/// The first perfect arms PerfectHit1; the next one with it still armed starts FrenzyMode.
	/// </summary>
	void CheckSmokeFrenzy()
	{
		if (GameManager.PerfectHit1 == true && GameManager.FrenzyMode == false) {
			GameManager.FrenzyMode = true;
		} else if (GameManager.PerfectHit1 == false && GameManager.FrenzyMode == false) {
			GameManager.PerfectHit1 = true;
		}
	}

}
