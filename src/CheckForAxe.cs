/*
 * Drives a normal target that an axe can hit. OnTriggerEnter detects an axe with an enabled
 * SwitchRigidbody. In perfect-hit modes it measures how centred the hit was via ApplyHitPoints,
 * then sets YouHitMe. Update reacts to that flag once: it marks the target hit, scores combos, may
 * grant a bonus axe and starts PopIt, which spawns a smash effect after a short delay and hides
 * the target's renderers. Perfect hits feed shared GameManager and ChallengeSettings flags, and
 * two perfects in a row switch on frenzy mode.
 */
using UnityEngine;
using System.Collections;

public class CheckForAxe : MonoBehaviour {

	public Material ActiveTarget;
	public GameObject LinkedTargetImage;
	/// <summary>
	/// Latches the one-time hit handling in Update so score and target counts change once per
	/// target even though YouHitMe stays true.
	/// </summary>
	int DoOnce = 0;
	public bool YouHitMe;
	public bool ActivationTarget;
	public GameObject ComboTextObj;
	public GameObject StickParent;
	public GameObject SmashThis;
	/// <summary>
	/// Keeps PopIt from being started more than once.
	/// </summary>
	int endOnce;
	public GameObject OverlayLines;
	public GameObject WhiteRings;
	/// <summary>
	/// The white ring copy created in Start; it exists only when LinkedTargetImage was set, and
	/// PopIt hides it.
	/// </summary>
	GameObject SpawnedWhite;

	public Vector3 ShowBounds;
	/// <summary>
	/// The axe collider that touched this target; OnTriggerEnter must set it before ApplyHitPoints
	/// reads it.
	/// </summary>
	public Collider coll;

	public float distance;
	public bool perfect;
	public Vector3 difference;
	public float distanceInX;
	public float distanceInY;
	public float distanceInZ;

	/// <summary>
	/// Set when a perfect hit in perfect-axe-back mode was scored on this target, so Update flags
	/// GotExtraAxeButPerfect instead of granting the usual extra axe.
	/// </summary>
	bool Perfectwashad;
	/// <summary>
	/// Ensures a perfect hit on this target is counted once, even if the trigger fires again.
	/// </summary>
	int CheckOnce;

	void Start () {
		if (LinkedTargetImage != null) {
			SpawnedWhite = Instantiate (WhiteRings, LinkedTargetImage.transform.position, WhiteRings.transform.rotation);
			SpawnedWhite.transform.parent = LinkedTargetImage.transform;
			// Nudges the rings 0.006 down and 0.006 along +z from the target image so they sit
			// just off its surface.
			SpawnedWhite.transform.position = new Vector3 (SpawnedWhite.transform.position.x, SpawnedWhite.transform.position.y - 0.006f, SpawnedWhite.transform.position.z + 0.006f);
		}
		// Targets whose parent is tagged "Wood" keep their own look; skins apply to all others.
		// This assumes the object has a parent.
		if (gameObject.transform.parent.tag != "Wood") {
			if (ABManager.SkinsMode == true && OverlayLines != null && PlayerPrefs.GetInt ("TargetSkin") != 0 && ChallengeSettings.InAChallenge == false) {
				OverlayLines.GetComponent<MeshRenderer> ().enabled = false;
			}
			if (ABManager.SkinsMode == true && ChallengeSettings.InAChallenge == false) {
				LinkedTargetImage.GetComponent<MeshRenderer> ().material = GameManager.TargetSkinsGlobal [PlayerPrefs.GetInt ("TargetSkin")];
			}
		}
	}

	/// <summary>
	/// Until hit, the chosen skin is reapplied every frame, so the target follows any skin change
	/// made while it is live.
	/// </summary>
	void Update () {
		if (gameObject.transform.parent.tag != "Wood") {
			if (YouHitMe == false && ABManager.SkinsMode == true && OverlayLines != null && PlayerPrefs.GetInt ("TargetSkin") != 0 && ChallengeSettings.InAChallenge == false) {
				OverlayLines.GetComponent<MeshRenderer> ().enabled = false;
			}
			if (YouHitMe == false && ABManager.SkinsMode == true && ChallengeSettings.InAChallenge == false) {
				LinkedTargetImage.GetComponent<MeshRenderer> ().material = GameManager.TargetSkinsGlobal [PlayerPrefs.GetInt ("TargetSkin")];
			}
		}
		// Runs only after a trigger hit and only on activation targets; DoOnce makes it fire a
		// single time.
		if (YouHitMe == true && ActivationTarget == true && DoOnce == 0) {
			DoOnce = 1;
			if (ABManager.SkinsMode == true && ChallengeSettings.InAChallenge == false) {
				LinkedTargetImage.GetComponent<MeshRenderer> ().material = GameManager.TargetSkinsGlobal [PlayerPrefs.GetInt ("TargetSkin")];
			} else {
				LinkedTargetImage.GetComponent<MeshRenderer> ().material = ActiveTarget;
			}
			// The "HitAlready" tag marks the image as used.
			LinkedTargetImage.tag = "HitAlready";
			if (StickParent.GetComponent<FallDown> () != null) {
				StickParent.GetComponent<FallDown> ().IamHit = true;
			}

			if (GameManager.GameModeMultiple == true) {

				GameManager.TargetsThisLevel--;
				// ComboCount is raised before scoring, so the third hit in a row gives 5 × 3 = 15
				// points; the plain 5 applies only if the count was negative beforehand.
				GameManager.ComboCount++;
				if (GameManager.ComboCount >= 1) {
					GameManager.Score += (5 * GameManager.ComboCount);
				} else {
					GameManager.Score += 5;
				}
				// From the second consecutive hit on, combo text is spawned at the target and
				// ShowCool is raised.
				if (GameManager.ComboCount >= 2) {
					Instantiate (ComboTextObj, gameObject.transform.position, ComboTextObj.transform.rotation);
					GameManager.ShowCool = true;
				}

				// When no axes are left but targets remain, and this hit was not a perfect, one
				// axe is added back and a +1 effect is spawned 2 units above the target at z
				// 10.28.
				if (AxeManager.AxesThisRound == 0 && GameManager.TargetsThisLevel >= 1 && Perfectwashad == false) {
					AxeManager.AxesThisRound++;
					GameManager.GotExtraAxe = true;
					Instantiate (GameManager.PlusOneAxe, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + 2, 10.28f), GameManager.PlusOneAxe.transform.rotation);
				}

				if (AxeManager.AxesThisRound == 0 && GameManager.TargetsThisLevel >= 1 && Perfectwashad == true) {
					GameManager.GotExtraAxeButPerfect = true;
				}

				if (endOnce == 0) {
					endOnce = 1;
					StartCoroutine (PopIt ());
				}

			}

		}

	}

	IEnumerator PopIt ()
	{
		yield return new WaitForSeconds (0.03f);
		if (ABManager.SkinsMode == true && ChallengeSettings.InAChallenge == false) {
			Instantiate (GameManager.TargetSmashGlobal [PlayerPrefs.GetInt ("TargetSkin")], gameObject.transform.position, StickParent.transform.rotation);
		} else {
			Instantiate (SmashThis, gameObject.transform.position, StickParent.transform.rotation);
		}
		SpawnedWhite.GetComponent<MeshRenderer> ().enabled = false;
		LinkedTargetImage.GetComponent<MeshRenderer> ().enabled = false;
		if (OverlayLines != null) {
			OverlayLines.GetComponent<MeshRenderer> ().enabled = false;
		}
	}
		
	/// <summary>
	/// Only objects tagged "Axe" that carry a SwitchRigidbody with ExludeTargets off count as hits.
	/// </summary>
	void OnTriggerEnter (Collider thing)
	{
		if (thing.tag == "Axe" && thing.gameObject.GetComponents<SwitchRigidbody>().Length != 0 && thing.gameObject.GetComponent<SwitchRigidbody>().ExludeTargets == false) {
			if (ABManager.PerfectFrenzyMode == true || ChallengeSettings.PerfectHittingChallenge == true || ABManager.PerfectAxeBackMode == true) {
				coll = thing.gameObject.GetComponent<Collider> ();
				ApplyHitPoints (gameObject.GetComponent<MeshRenderer> ().bounds.center, 0.2f);
			}
			// The hit itself is handled in the next Update, not here.
			YouHitMe = true;
		}
	}

	/// <summary>
	/// Compares the closest point of the axe collider's bounds to the target's mesh centre. It is
	/// perfect when the vertical gap is 1.1–1.7 and the horizontal gap is at most 0.3. For example,
	/// a gap of 1.4 up and 0.1 across qualifies, while 0.5 across does not.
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
			// Perfects are ignored while frenzy is already running.
			if (CheckOnce == 0 && GameManager.FrenzyMode == false) {
				CheckOnce = 1;
				if (ABManager.PerfectFrenzyMode == true) {
					CheckSmokeFrenzy ();
				}
				if (ChallengeSettings.PerfectHittingChallenge == true) {
					Instantiate (ChallengeSettings.PerfectHitMessageGlobal, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 0.5f, gameObject.transform.position.z), ChallengeSettings.PerfectHitMessageGlobal.transform.rotation);
					ChallengeSettings.PerfectsGot++;
				}
				if (ABManager.PerfectAxeBackMode == true && ChallengeSettings.PerfectHittingChallenge == false && ChallengeSettings.InAChallenge == false) {
					// The back effect, camera shake and PerfectOnAxe flag happen only when more
					// than one target is left; the message and Perfectwashad are set regardless.
					if (GameManager.TargetsThisLevel > 1) {
						Instantiate (GameManager.PerfectBackEffectGlobal, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), GameManager.PerfectBackEffectGlobal.transform.rotation);
					}
					Instantiate (GameManager.PerfectHitMessageGlobal, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 0.5f, gameObject.transform.position.z), GameManager.PerfectHitMessageGlobal.transform.rotation);
					if (GameManager.TargetsThisLevel > 1) {
						GameObject.Find ("Main Camera").GetComponent<CamShake> ().Shake = true;
						// Assumes the axe collider carries a PerfectOnAxe component.
						coll.GetComponent<PerfectOnAxe> ().PerfectWasHit = true;
					}
					Perfectwashad = true;
				}
			}
		}
		else
		{
			// A miss breaks the perfect streak and records a challenge miss, unless frenzy is on
			// outside the perfect-hitting challenge.
			if (GameManager.FrenzyMode == false || ChallengeSettings.PerfectHittingChallenge == true) {
				GameManager.PerfectHit1 = false;
				ChallengeSettings.PerfectNotHit = true;
			}
		}
	}

	/// <summary>
	/// Two-step streak: the first perfect sets PerfectHit1, and a second perfect while it is still
	/// set turns on FrenzyMode. Any non-perfect in between clears PerfectHit1.
	/// </summary>
	void CheckSmokeFrenzy()
	{
		if (ChallengeSettings.PerfectHittingChallenge == false) {
			if (GameManager.PerfectHit1 == true && GameManager.FrenzyMode == false) {
				GameManager.FrenzyMode = true;
			} else if (GameManager.PerfectHit1 == false && GameManager.FrenzyMode == false) {
				GameManager.PerfectHit1 = true;
			}
		}
	}

}
