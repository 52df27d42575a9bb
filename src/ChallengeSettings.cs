using UnityEngine;

/// <summary>
/// Challenge state shared through statics. Nothing resets them on a scene load, so a value set for
/// one challenge stays until a script changes it.
/// </summary>
public class ChallengeSettings : MonoBehaviour {
	
	public static bool InAChallenge;
	
	public static bool PerfectHittingChallenge;
	
	public static bool ExactScoreModeGlobal;
	/// <summary>
	/// Points counted towards an exact-score challenge; the ring hits add to it.
	/// </summary>
	public static int ChallengeScore;
	
	public static int PerfectsGot;
	public static bool PerfectNotHit;
	
	/// <summary>
	/// The message spawned on a perfect hit during the perfect-hitting challenge.
	/// </summary>
	public static GameObject PerfectHitMessageGlobal;
	
	void Start () {
	}
}
