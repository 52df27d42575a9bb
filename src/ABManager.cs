/*
 * Holds game-wide feature switches as static fields, so every scene reads one shared set through
 * the class. Flags without an initialiser start false, and ExtraGameAdsTimer starts at 0.
 */
using UnityEngine;

public class ABManager : MonoBehaviour {
	
	public static bool PerfectFrenzyMode;
	
	public static bool SlowMoLastBossMode = true;
	
	public static bool RegenerationBossesMode;
	
	public static bool BossDoubleDamageMode = true;
	
	public static bool KillBossCelebrationMode = true;
	
	public static bool PositiveLossCelebrationMode;
	
	public static bool FullPageAdAfterBossMode = true;
	public static bool RestartAfter2ndChanceMode;
	
	public static bool TimerMode;
	public static int ExtraGameAdsTimer;
	
	public static bool AxeReductionMode = true;
	public static bool ExtraGameAdsMode = true;
	
	public static bool FourBoardstoBossMode;
	
	public static bool DoubleTapAxes;
	public static bool ChallengeMode;
	public static bool SkullsAreObstaclesMode;
	
	public static bool WorldBuilderMode;
	public static bool SkinsMode;
	
	public static bool PerfectAxeBackMode;
	
	public static bool DragAimMode;
	
	/// <summary>
	/// Start does nothing. Static values survive scene loads, so a change stays in effect until
	/// some code assigns it again.
	/// </summary>
	void Start () {
	}
}
