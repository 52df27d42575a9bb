/*
 * Runs one round of an axe-throwing target game in a Unity scene and decides how it ends. Start
 * reads persisted progress, colour and A/B test flags, then builds either a regular multi-target
 * board with an axe budget or, once enough rounds have passed, a boss board. Update polls static
 * flags shared with AxeManager, MidGameManager and the boards every frame to detect a pass or a
 * fail, run frenzy lighting and colour fades, and drain the optional timer. Outcomes run as
 * coroutines that save progress and best score and show ads, the rate panel or game over. Continue
 * and reward flows reload the scene and rely on static fields surviving the reload to rebuild the
 * same board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Static handle to the running manager, assigned in Start; with a scene reload, the newly
    /// started instance replaces it.
    /// </summary>
    public static GameManager Instance;

    /// <summary>
    /// When true, Start skips nearly all setup and Update skips all game logic; only the round
    /// mirror and the closed-without-reward check still run.
    /// </summary>
    public bool ForRewardPurposeOnly;
    /// <summary>
    /// Makes Start build TestPart rather than a random board, unless the skulls test is on, which
    /// still uses skull boards.
    /// </summary>
    public bool TestMode;
    public GameObject TestPart;
    /// <summary>
    /// Static score that is compared with the saved "BestScore" on every game over and sent with
    /// the fail analytics events; it is not changed in this file.
    /// </summary>
    public static int Score;
    /// <summary>
    /// Number of objects tagged "LiveTargets" when a regular board is built; it sets the axe
    /// budget, and Update treats 0 as the regular round being passed.
    /// </summary>
    public static int TargetsThisLevel;
    public static int RunningScoreTotal;
    public int ShowTargets;
    public GameObject TopDoor;
    public GameObject BottomDoor;
    public GameObject TopDoorDown;
    public GameObject BottomDoorDown;
    public GameObject TopWarningPattern;
    public GameObject BottomWarningPattern;
    /// <summary>
    /// ColorDoorsPassed and ColorDoorsFailed walk indices 0 to 13, so this array needs at least 14
    /// entries.
    /// </summary>
    public GameObject[] DoorParts;
    /// <summary>
    /// Static outcome flags that survive a scene reload; ResetGlobals clears both at the start of
    /// every round.
    /// </summary>
    public static bool LevelPassed;
    public static bool LevelFailed;
    /// <summary>
    /// Latch, 0 or 1, that lets a pass be started only once per round; ResetGlobals sets it back to
    /// 0.
    /// </summary>
    int EndOnce;
    /// <summary>
    /// Latch that stops the fail checks in Update from starting a second failure coroutine;
    /// granting an extra axe sets it back to 0 so a later failure can be detected again.
    /// </summary>
    int CheckFailed;
    public Material DoorsPassed;
    public Material DoorsFailed;
    public Color TopWarningPassed;
    public Color BottomWarningFailed;
    public GameObject TargetScore;
    public AudioSource DoorsClosingSound;
    public AudioSource DoorsOpeningSound;
    public GameObject BlackCover;
    /// <summary>
    /// True for regular multi-target rounds and false while a boss round runs; static, so the mode
    /// carries across the scene reload used by continues.
    /// </summary>
    public static bool GameModeMultiple = true;
    public GameObject[] MultiTargets;
    public GameObject[] NormalTarget;
    public GameObject[] RegGenBosses;

    //AbTest ---skulls ---------------------------------------------------------------//

    public GameObject[] MultiTargetsSkulls;

    //AbTest ----------------------------------------------------------------------//


    public GameObject CurrentTargetBoard;
    /// <summary>
    /// Index of the last regular board, kept static so the next round after a reload can avoid
    /// repeating it; 99 means no board yet, so any random draw differs from it.
    /// </summary>
    public static int LastShape = 99;
    /// <summary>
    /// Index of the last boss board, used both to avoid repeats and to rebuild the same boss after
    /// a continue; 99 means none yet.
    /// </summary>
    public static int LastBoss = 99;
    public int NewShape = 99;
    public int NewBoss = 99;
    /// <summary>
    /// Becomes true 0.2 s after Start via DoorsHaveOpened; every pass and fail check in Update
    /// requires it, so no round can end in its first 0.2 s.
    /// </summary>
    public bool DoorsOpen;
    public GameObject TheCamera;
    public GameObject BackDropImageObj;
    public GameObject MidRoundPanel;
    /// <summary>
    /// Boss score needed to win, read from the boss board's TargetScoreNeeded component in
    /// BossFightMessage.
    /// </summary>
    public int TargetScoreToGet;
    public Text TheTargetScoreThisRound;
    /// <summary>
    /// Static flag raised when the boss is beaten with axes still left; ResetGlobals clears it.
    /// </summary>
    public static bool AxeStop;
    public GameObject TopScore;
    public GameObject GameOverPanel;
    public GameObject RatePanel;
    public static int ComboCount;
    /// <summary>
    /// Static count of regular boards built since the last boss; when it reaches AmountToBoss,
    /// Start runs the boss round, and ChooseNormalTarget resets it to 0.
    /// </summary>
    public static int RoundCounter;
    public int RoundCounterShow;
    /// <summary>
    /// Static boss progress compared with TargetScoreToGet; ResetGlobals sets it to 0 each round.
    /// </summary>
    public static int FreshTargetScore;
    /// <summary>
    /// Raised by one for each randomly chosen boss above BossABTestSize, capped at 6.
    /// </summary>
    public static int BossCount;
    public GameObject[] EasyStart;
    public static int EasyDone;
    public GameObject BiGWinSmash;
    public GameObject BiGWinSmashBoss2;
    public GameObject BiGWinSmashBoss4;
    public GameObject BiGWinSmashBoss5;
    public GameObject CoolMessage1;
    public GameObject CoolMessage2;
    public Color[] CoolColors;
    /// <summary>
    /// One-shot request raised elsewhere; Update clears it and runs ThatsCool once per request.
    /// </summary>
    public static bool ShowCool;
    /// <summary>
    /// Holds at least 20 localized praise words; FillInPosWordsTranslated writes indices 0 to 19
    /// and ThatsCool picks from the whole array.
    /// </summary>
    public string[] PosWords;
    /// <summary>
    /// While false, Start sends a "Start" analytics event.
    /// </summary>
    public static bool InProgress;
    public static bool BossPassed;
    public GameObject BossUIAxeIn1;
    public GameObject BossUIAxeIn2;
    public GameObject BossUIAxeOut1;
    public GameObject BossUIAxeOut2;
    public GameObject BossUIText;
    public GameObject BossUITextOut;
    public GameObject BossFightShine;
    /// <summary>
    /// True only after BossFightMessage has built the boss and set its score and axes, so the boss
    /// checks in Update never run against stale values.
    /// </summary>
    public static bool BossGenerated;
    public GameObject BossEpicEmbers;
    public Material RingMat;
    public GameObject Background;
    public GameObject Level1Back;
    public GameObject Level1BackSprite;
    public Material OtherLevelsBack;
    public Material BossBack;
	/// <summary>
	/// Indexed by ColorChosen, which Start keeps between 1 and 19, and also at 0 and 2, so it needs
	/// at least 20 entries.
	/// </summary>
	public Color[] LevelColors;
	/// <summary>
	/// Shared lerp parameter for all background fades, clamped to 0..1 when used; it is reset to 0
	/// only when a boss is passed, so a new fade continues from whatever value it holds.
	/// </summary>
	public float Count;

    public Material TargetMat;
    /// <summary>
    /// Target colour per ColorChosen, with index 0 used for the level-1 look; needs the same 20
    /// entries as LevelColors.
    /// </summary>
    public Color[] TargetCols;

    /// <summary>
    /// Set by TargetPassed and TargetPassedSkins to let Update fade BossBack toward the next
    /// level's colour.
    /// </summary>
    bool ChangeColBossBack;
    public GameObject PlusOneAxeObj;
    public static GameObject PlusOneAxe;

    /// <summary>
    /// Static signals raised elsewhere when an extra axe is won; Update consumes them, cancels any
    /// pending failure and re-arms the fail check.
    /// </summary>
    public static bool GotExtraAxe;
    public static bool GotExtraAxeButPerfect;
    public GameObject ExtraFlash;
    /// <summary>
    /// While true, a won extra axe does not save the round; see the branch in Update that zeroes
    /// the axes.
    /// </summary>
    public static bool BadAxeOverRide;
    /// <summary>
    /// Exit flag for the board-choosing loops; each loop only builds a board while it is false, and
    /// it is not set back to false in this file.
    /// </summary>
    public bool ShapeGot;

    /// <summary>
    /// Static boss kind: 0 builds from NormalTarget and 1 from RegGenBosses; it also selects the
    /// win effect, and it is kept across a reload so a continue rebuilds the same kind.
    /// </summary>
    public static int ChooseBossType;

    /// <summary>
    /// Static flag set before a continue reload; the choose methods then rebuild the last board
    /// instead of drawing a new one, and clear it.
    /// </summary>
    public static bool HasContinued;
    public GameObject ContinuePanel;
    public GameObject ContinueFill;
    /// <summary>
    /// While true, Update drains the continue fill bar and ends the game when it is empty.
    /// </summary>
    public bool ContinueUp;
    /// <summary>
    /// Static flag that blocks a second continue offer; every game-over path sets it back to false.
    /// </summary>
    public static bool ContinueUsed;

    public GameObject PerfectHitMessage;
    public static GameObject PerfectHitMessageGlobal;
    public static bool PerfectHit1;


    public static bool FrenzyMode;
    public Color FrenzyModeColor;
    public GameObject DirectionalLight;
    /// <summary>
    /// Static Y angle of the directional light: 30 normally, climbing to 65 in frenzy at 0.25 per
    /// frame, about 140 frames, and falling at 0.5 per frame, about 70 frames.
    /// </summary>
    public static float LightAngle = 30;
    public static bool ComeOutOfFrenzy;
    public GameObject FrenzyBeat;
    /// <summary>
    /// Latch so the frenzy beat object is spawned only once per scene instance.
    /// </summary>
    public int FrenzySpawnOnce;
    public Color FrenzyStandardLevel1;
    public Color NonFrenzyStandardLevel1;

    public static Material ChangeTargetFrenzyGlobal;
    public Material ChangeTargetFrenzy;
    /// <summary>
    /// Set to 1 once frenzy has been seen; it enables the second regular pass check in Update,
    /// which has no frenzy condition.
    /// </summary>
    int FrenzyWasOn;

    public static GameObject WhiteRings;
    public GameObject WhiteRingsObj;
    public static GameObject GreenSmashGlobal;
    public GameObject GreenSmash;

    public GameObject BossConfettiLeft;
    public GameObject BossConfettiRight;

    [Space]
    [Header("Addition AB tests")]

    public static bool UnlimitedAxes;

    /// <summary>
    /// Progress levels up to this value get a fixed boss, NormalTarget[Progress - 1]; above it,
    /// this is also the exclusive upper bound for random normal boss indices.
    /// </summary>
    public static int BossABTestSize = 32;
    /// <summary>
    /// Regular rounds before a boss: 9 by default, or 4 when the four-boards test is on.
    /// </summary>
    int AmountToBoss = 9;

    public GameObject TimerUI;
    /// <summary>
    /// When true, the timer drains at 0.006 per tick instead of 0.01, giving boards with 5 or more
    /// targets more time.
    /// </summary>
    bool TimerExtra;
    int TimerSetOnce;

    int ShakeOnce;
    /// <summary>
    /// Timer fill, 1 when full; TimerReduction subtracts from it every 0.1 s and Update ends the
    /// round once it reaches 0 or less.
    /// </summary>
    float TimerTime = 1;

    public GameObject ChallengeButt;
    public GameObject SkinsButt;

    public static bool ABButtonsActive;

    /// <summary>
    /// When true, Update hides the challenge and skins buttons.
    /// </summary>
    public static bool FirstAxeThrown;

    public GameObject PerfectBackEfect;
    public static GameObject PerfectBackEffectGlobal;

    /// <summary>
    /// Static flags for the ad flow: a close without a reward sends Update into NoThankNoContinue,
    /// and BossFailed makes Update run the boss pass check early.
    /// </summary>
    public static bool HasGotDidCLose;
    public static bool HasDidReward;
    public static bool BossFailed;
    public GameObject RateCheckerAndroid;
    /// <summary>
    /// Latch so at most one interstitial or rate panel is shown per scene instance across all end
    /// paths.
    /// </summary>
    int ShowFSOnce;

    public static bool RewardVideoAvaliable;

    /// <summary>
    /// Latch that lets TargetPassWithAxesLeft's body run once, since Update may start it on every
    /// frame the boss score is met.
    /// </summary>
    int EndThisOnce;
    /// <summary>
    /// Latch that blocks a second rewarded-ad request; the WatchToContinue callback sets it back to
    /// 0.
    /// </summary>
    int ShowRVONCE;

    /// <summary>
    /// Static results of a rewarded video, set elsewhere; Update acts on them once, guarded by
    /// CheckVideoResult.
    /// </summary>
    public static bool RewardFullyWatched;
    public static bool RewardVideoClosed;
    int CheckVideoResult;
    /// <summary>
    /// Latch shared by QuitVideoReward and NoThankNoContinue so the game-over steps run only once.
    /// </summary>
    int NoThanksOnce;
    //AbTest ---------------------------------------------------------------//
    public GameObject ConfettiReward;
    public GameObject WorldRewardItem1;
    public GameObject WorldRewardItem2;
    public GameObject WorldRewardItem3;
    public GameObject WorldRewardItem4;
    public GameObject WorldRewardItem5;
    public GameObject WorldRewardItem6;
    public GameObject WorldRewardItem7;
    public GameObject WorldRewardItem8;
    public GameObject WorldRVButton;
    public GameObject BackDropper;
    public GameObject WorldItem1;
    public GameObject WorldItem2;
    public GameObject WorldItem3;
    public GameObject WorldItem4;
    public GameObject WorldItem5;
    public GameObject WorldItem6;
    public GameObject WorldItem7;
    public GameObject WorldItem8;

    public bool WorldRewardTaken;
    public bool SkinRewardTaken;

    public GameObject SkinsRewardItem1;
    public GameObject SkinsRewardItem2;
    public GameObject SkinsRewardItem3;
    public GameObject SkinsRewardItem4;
    public GameObject SkinsRewardItem5;
    public GameObject SkinsRewardItem6;
    public GameObject SkinsRewardItem7;
    public GameObject SkinsRewardItem8;
    public GameObject SkinsRewardItem9;
    public GameObject SkinsRewardItem10;
    public GameObject SkinsRVButton;

    public Material[] TargetSkins;
    public GameObject[] TargetSmash;
    public Material[] AxeMaterials;
    /// <summary>
    /// Static copies of the skin arrays so other scripts can reach them without a manager
    /// reference; Start fills them.
    /// </summary>
    public static Material[] TargetSkinsGlobal;
    public static GameObject[] TargetSmashGlobal;
    public static Material[] AxeMaterialsGlobal;
    //AbTest ------------------------------------------------------------------//

    void AdTimerABtestFunction()
    {
        // Called once per second by InvokeRepeating while the extra-ads test is on, so the counter
        // measures seconds of play; LevelPassedFunction cancels it.
        ABManager.ExtraGameAdsTimer++;
    }

    void OnEnable()
    {
        // Subscribes to the ad manager's finish event so rewarded results reach
        // MyRewardedVideoCompleteCallback.
        Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.AdFinished += MyRewardedVideoCompleteCallback;

    }

    void OnDisable()
    {
        // Unsubscribes on disable so an instance from a scene that was unloaded by a reload is no
        // longer called.
        Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.AdFinished -= MyRewardedVideoCompleteCallback;

    }
    // Use this for initialization
    void Start()

    {

        // Many effects here move by a fixed amount per frame, such as the light angle and Count,
        // so their speed depends on this 60 fps target: a 0.05 step completes a fade in 20 frames,
        // about a third of a second.
        Application.targetFrameRate = 60;


        // The reset of these static flags runs even in the reward-only mode, since they survive
        // scene reloads.
        Instance = this;
        BossFailed = false;
        HasGotDidCLose = false;
        HasDidReward = false;
    
   
        if (!ForRewardPurposeOnly)
        {
            FirstAxeThrown = false;
            ChallengeSettings.InAChallenge = false;
            PerfectBackEffectGlobal = PerfectBackEfect;
            RewardFullyWatched = false;
            RewardVideoClosed = false;
            // On the first round after a boss or a fresh launch, the buttons stay available when
            // the challenge or skins test is on; the very first time through, ABButtonsActive is
            // set and FirstAxeThrown hides the buttons.
            if (RoundCounter == 0)
            {
                if (ABButtonsActive == true)
                {
                    if (ABManager.ChallengeMode == true)
                    {
                        FirstAxeThrown = false;
                    }
					if(ABManager.SkinsMode == true)
					{
						FirstAxeThrown = false;
					}
                }
                else
                {
                    ABButtonsActive = true;
                    FirstAxeThrown = true;
                }
            }
            // Time scale is set back to normal at every round start; the pass coroutines also set
            // it to 1.
            Time.timeScale = 1;


            UnlimitedAxes = false;
            PerfectHitMessageGlobal = PerfectHitMessage;
            ChangeTargetFrenzyGlobal = ChangeTargetFrenzy;
            WhiteRings = WhiteRingsObj;
            GreenSmashGlobal = GreenSmash;

            // Exposes the skin arrays through static fields for other scripts.
            TargetSkinsGlobal = TargetSkins;
            TargetSmashGlobal = TargetSmash;
            AxeMaterialsGlobal = AxeMaterials;

            if (ABManager.FourBoardstoBossMode == true)
            {
                AmountToBoss = 4;
            }
            if (ABManager.ExtraGameAdsMode == true)
            {

                // Starts the per-second play counter; it is reset to 0 only on the first round of
                // a run.
                InvokeRepeating("AdTimerABtestFunction", 1, 1);

                if (RoundCounter == 0)
                {
                    ABManager.ExtraGameAdsTimer = 0;
                }
            }
            // The timer appears only from Progress 2 onward and only in regular rounds, since
            // RoundCounter below AmountToBoss means no boss this round.
            if (ABManager.TimerMode == true && PlayerPrefs.GetInt("Progress") >= 2 && RoundCounter < AmountToBoss)
            {

                TimerUI.SetActive(true);
            }
            else
            {
                TimerUI.SetActive(false);
            }

            // After a continue, the round restarts in regular mode; the RoundCounter check below
            // can still send it to the boss.
            if (HasContinued == true)
            {
                GameModeMultiple = true;
            }
            BossGenerated = false;
            // BossBack begins each round at the first level colour; Update later fades it toward
            // the next level's colour after a boss win.
            BossBack.color = LevelColors[0];
            PlusOneAxe = PlusOneAxeObj;
            BadAxeOverRide = false;

            FillInPosWordsTranslated();



            // GetInt returns 0 for a missing key, so a fresh install starts at Progress 1.
            if (PlayerPrefs.GetInt("Progress") == 0)
            {
                PlayerPrefs.SetInt("Progress", 1);
            }
            // ColorChosen is kept between 1 and 19: 0 becomes 1 and 20 or more wraps to 1, which
            // keeps the LevelColors and TargetCols lookups in range.
            if (PlayerPrefs.GetInt("ColorChosen") == 0)
            {

                PlayerPrefs.SetInt("ColorChosen", 1);
            }
            if (PlayerPrefs.GetInt("ColorChosen") >= 20)
            {
                PlayerPrefs.SetInt("ColorChosen", 1);
            }


            // Frenzy state survives the reload, so the light keeps its current static angle;
            // otherwise the angle is put back to 30.
            if (FrenzyMode == true)
            {
                DirectionalLight.transform.eulerAngles = new Vector3(DirectionalLight.transform.rotation.x, LightAngle, DirectionalLight.transform.rotation.z);
                Level1Back.GetComponent<MeshRenderer>().material.color = FrenzyStandardLevel1;
            }
            else
            {
                LightAngle = 30;
                DirectionalLight.transform.eulerAngles = new Vector3(DirectionalLight.transform.rotation.x, LightAngle, DirectionalLight.transform.rotation.z);
                Level1Back.GetComponent<MeshRenderer>().material.color = NonFrenzyStandardLevel1;
            }
			// From Progress 2 on, and unless the colour cycle is back at 1, the plain backdrop is
			// replaced by OtherLevelsBack tinted by ColorChosen; for example, Progress 5 with
			// ColorChosen 5 uses LevelColors[5] and TargetCols[5].
			if (PlayerPrefs.GetInt("Progress") > 1 && PlayerPrefs.GetInt("ColorChosen") != 1)
            {
                Level1Back.SetActive(false);
                Background.GetComponent<MeshRenderer>().material = OtherLevelsBack;
                // During frenzy the colour is left alone so Update's frenzy fade controls it.
                if (FrenzyMode == false)
                {
                    OtherLevelsBack.color = LevelColors[PlayerPrefs.GetInt("ColorChosen")];
                }
				TargetMat.color = TargetCols[PlayerPrefs.GetInt("ColorChosen")];
            }
            else
            {
                Level1Back.SetActive(true);
				TargetMat.color = TargetCols[0];
            }

            if (InProgress == false)
            {
                AnalyticsFlurryMsg("Start");
            }

            // For these exact screen heights, and for the device model string below, the camera's
            // field of view is widened to 70 and the backdrop is rescaled; other screens keep the
            // scene values.
            if (Screen.height == 2436)
            {
                TheCamera.GetComponent<Camera>().fieldOfView = 70;

                BackDropImageObj.transform.localScale = new Vector3(2.360366f, 1.04f, 3.839034f);
            }
            if (Screen.height == 2688)
            {
                TheCamera.GetComponent<Camera>().fieldOfView = 70;

                BackDropImageObj.transform.localScale = new Vector3(2.360366f, 1.04f, 3.839034f);
            }
            if (Screen.height == 1792)
            {
                TheCamera.GetComponent<Camera>().fieldOfView = 70;


                BackDropImageObj.transform.localScale = new Vector3(2.360366f, 1.04f, 3.839034f);
            }
            if (SystemInfo.deviceModel == "iPhone11,8")
            {
                TheCamera.GetComponent<Camera>().fieldOfView = 70;

                BackDropImageObj.transform.localScale = new Vector3(2.360366f, 1.04f, 3.839034f);
            }

            // Starts the 0.2 s delay that guards all round-end checks.
            StartCoroutine(DoorsHaveOpened());


            // Clears the per-round statics before the new board is built.
            ResetGlobals();

            // Regular round: build a board, count its targets, then size the axe budget from that
            // count.
            if (GameModeMultiple == true && RoundCounter < AmountToBoss)
            {
                if (TestMode == false)
                {
					if (ABManager.SkullsAreObstaclesMode == false)
                    {
					    ChooseMultiTarget();
                    }
					if (ABManager.SkullsAreObstaclesMode == true)
					{
					    ChooseMultiTargetABSkulls();
					}
				}
                if (TestMode == true)
                {
					if (ABManager.SkullsAreObstaclesMode == false)
					{
					    ChooseTestTarget();
					}
					if (ABManager.SkullsAreObstaclesMode == true)
					{
					    ChooseMultiTargetABSkulls();
					}
                }
                // Runs after the board is instantiated, since it counts the board's tagged targets
                // in the scene.
                CountTargets();
                // Default budget is the target count plus 3 at Progress 1 and plus 2 later; for
                // example, 6 targets at Progress 4 give 8 axes.
                if (ABManager.AxeReductionMode == false)
                {
                    if (PlayerPrefs.GetInt("Progress") == 1)
                    {
                        AxeManager.AxesThisRound = TargetsThisLevel + 3;
                    }
                    else
                    {
                        AxeManager.AxesThisRound = TargetsThisLevel + 2;
                    }
                }
                // Axe-reduction test: the spare axes shrink with progress, +3 below 2, +2 from 2
                // to 9, +1 from 10 to 29 and none from 30 on; for example, 6 targets at Progress
                // 12 give 7 axes.
                if(ABManager.AxeReductionMode == true)
                {
                    if (PlayerPrefs.GetInt("Progress") < 2)
                    {
                        AxeManager.AxesThisRound = TargetsThisLevel + 3;
                    }
                    else if (PlayerPrefs.GetInt("Progress") >= 2 && PlayerPrefs.GetInt("Progress") < 10)
                    {
                        AxeManager.AxesThisRound = TargetsThisLevel + 2;
                    }
                    else if (PlayerPrefs.GetInt("Progress") >= 10 && PlayerPrefs.GetInt("Progress") < 30)
                    {
                        AxeManager.AxesThisRound = TargetsThisLevel + 1;
                    }
                    else if (PlayerPrefs.GetInt("Progress") >= 30)
                    {
                        AxeManager.AxesThisRound = TargetsThisLevel;
                    }

                }
            }
            else if (GameModeMultiple == true && RoundCounter >= AmountToBoss)
            {
                // Boss round: frenzy and perfect-hit state are cleared and the light reset before
                // the intro coroutine builds the boss 1.5 s later.
                GameModeMultiple = false;
                PerfectHit1 = false;
                FrenzyMode = false;
                ComeOutOfFrenzy = false;
                LightAngle = 30;
                DirectionalLight.transform.eulerAngles = new Vector3(DirectionalLight.transform.rotation.x, LightAngle, DirectionalLight.transform.rotation.z);
                StartCoroutine(BossFightMessage());
            }
            // World-builder test: with WorldRewards at N from 1 to 8, the first N world items are
            // shown and the rest hidden; 9 or more shows all eight, and 0 leaves them as placed in
            // the scene.
            if (ABManager.WorldBuilderMode == true)
            {
                if (PlayerPrefs.GetInt("WorldRewards") == 1)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(false);
                    WorldItem3.SetActive(false);
                    WorldItem4.SetActive(false);
                    WorldItem5.SetActive(false);
                    WorldItem6.SetActive(false);
                    WorldItem7.SetActive(false);
                    WorldItem8.SetActive(false);
                }
                if (PlayerPrefs.GetInt("WorldRewards") == 2)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(true);
                    WorldItem3.SetActive(false);
                    WorldItem4.SetActive(false);
                    WorldItem5.SetActive(false);
                    WorldItem6.SetActive(false);
                    WorldItem7.SetActive(false);
                    WorldItem8.SetActive(false);
                }
                if (PlayerPrefs.GetInt("WorldRewards") == 3)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(true);
                    WorldItem3.SetActive(true);
                    WorldItem4.SetActive(false);
                    WorldItem5.SetActive(false);
                    WorldItem6.SetActive(false);
                    WorldItem7.SetActive(false);
                    WorldItem8.SetActive(false);
                }
                if (PlayerPrefs.GetInt("WorldRewards") == 4)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(true);
                    WorldItem3.SetActive(true);
                    WorldItem4.SetActive(true);
                    WorldItem5.SetActive(false);
                    WorldItem6.SetActive(false);
                    WorldItem7.SetActive(false);
                    WorldItem8.SetActive(false);
                }
                if (PlayerPrefs.GetInt("WorldRewards") == 5)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(true);
                    WorldItem3.SetActive(true);
                    WorldItem4.SetActive(true);
                    WorldItem5.SetActive(true);
                    WorldItem6.SetActive(false);
                    WorldItem7.SetActive(false);
                    WorldItem8.SetActive(false);
                }
                if (PlayerPrefs.GetInt("WorldRewards") == 6)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(true);
                    WorldItem3.SetActive(true);
                    WorldItem4.SetActive(true);
                    WorldItem5.SetActive(true);
                    WorldItem6.SetActive(true);
                    WorldItem7.SetActive(false);
                    WorldItem8.SetActive(false);
                }
                if (PlayerPrefs.GetInt("WorldRewards") == 7)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(true);
                    WorldItem3.SetActive(true);
                    WorldItem4.SetActive(true);
                    WorldItem5.SetActive(true);
                    WorldItem6.SetActive(true);
                    WorldItem7.SetActive(true);
                    WorldItem8.SetActive(false);
                }
                if (PlayerPrefs.GetInt("WorldRewards") == 8)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(true);
                    WorldItem3.SetActive(true);
                    WorldItem4.SetActive(true);
                    WorldItem5.SetActive(true);
                    WorldItem6.SetActive(true);
                    WorldItem7.SetActive(true);
                    WorldItem8.SetActive(true);
                }
                if (PlayerPrefs.GetInt("WorldRewards") >= 9)
                {
                    WorldItem1.SetActive(true);
                    WorldItem2.SetActive(true);
                    WorldItem3.SetActive(true);
                    WorldItem4.SetActive(true);
                    WorldItem5.SetActive(true);
                    WorldItem6.SetActive(true);
                    WorldItem7.SetActive(true);
                    WorldItem8.SetActive(true);
                }
            }

        }
       
    }

    public void RestartLevel()
    {
        // Runs Start again on this same instance without reloading the scene.
        Start();
    }

    IEnumerator DoorsHaveOpened()
    {
        yield return new WaitForSeconds(0.2f);
        DoorsOpen = true;
        yield break;
    }

    /// <summary>
    /// Static round flags survive scene reloads, so they are cleared here at the start of each
    /// round; EndOnce is an instance latch cleared with them.
    /// </summary>
    void ResetGlobals()
    {
        BossPassed = false;
        ShowCool = false;
        FreshTargetScore = 0;
        ComboCount = 0;
        LevelPassed = false;
        LevelFailed = false;
        AxeStop = false;
        EndOnce = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the static round count into an instance field so it can be seen in the
        // inspector.
        RoundCounterShow = RoundCounter;

        // A rewarded ad closed without a reward ends the game through NoThankNoContinue; its
        // NoThanksOnce latch makes later frames do nothing further.
        if (HasGotDidCLose == true && HasDidReward == false)
        {

            NoThankNoContinue();

        }
        if (HasGotDidCLose == true && HasDidReward == false)
        {


        }
        if (ForRewardPurposeOnly == false)
        {
            // Once the video has closed, it is handled a single time: fully watched leads to a
            // continue reload, and closed early leads to game over.
            if (CheckVideoResult == 0 && RewardVideoClosed == true && RewardFullyWatched)
            {
                CheckVideoResult = 1;
                MediaHasBeenWatched();
            }
            if (CheckVideoResult == 0 && RewardVideoClosed == true && RewardFullyWatched == false)
            {
                CheckVideoResult = 1;
                QuitVideoReward();
            }

            if (FirstAxeThrown == true)
            {
                ChallengeButt.SetActive(false);
                SkinsButt.SetActive(false);
            }
            // Once any world reward is owned, the default backdrop renderers are hidden so the
            // world items show instead.
            if (ABManager.WorldBuilderMode == true)
            {
                if (PlayerPrefs.GetInt("WorldRewards") >= 1)
                {
                         BackDropper.GetComponent<MeshRenderer>().enabled = false;
                        Level1Back.GetComponent<MeshRenderer>().enabled = false;
                }
            }
            // Regular pass outside frenzy: all targets are gone, the level has not failed, and the
            // doors are open.
            if (GameModeMultiple == true && TargetsThisLevel == 0 && EndOnce == 0 && LevelFailed == false && DoorsOpen == true && FrenzyMode == false)
            {
                EndOnce = 1;
                LevelPassed = true;
                StartCoroutine(LevelPassedFunction());
            }

            // Out of axes in a regular round; the coroutine is started by name so that
            // StopCoroutine("LevelFailedFunction") can cancel it when an extra axe arrives.
            if (AxeManager.AxesThisRound <= 0 && CheckFailed == 0 && GameModeMultiple == true && DoorsOpen == true)
            {
                CheckFailed = 1;
                StartCoroutine("LevelFailedFunction");
            }



            // Boss axes exhausted: TargetPassCheck decides between win and failure from the score;
            // it is started by name so an extra axe can cancel it.
            if (AxeManager.AxesThisRound == 0 && EndOnce == 0 && GameModeMultiple == false && DoorsOpen == true && BossGenerated == true && CheckFailed == 0)
            {
                CheckFailed = 1;
                StartCoroutine("TargetPassCheck");
            }
            // Same check when the boss is flagged as failed from elsewhere before the axes run
            // out.
            if (BossFailed == true && EndOnce == 0 && GameModeMultiple == false && DoorsOpen == true && BossGenerated == true && CheckFailed == 0)
            {
                CheckFailed = 1;
                StartCoroutine("TargetPassCheck");
            }

            // Boss beaten with axes to spare: further throws are stopped and the win runs once,
            // guarded by EndOnce.
            if (AxeManager.AxesThisRound > 0 && EndOnce == 0 && GameModeMultiple == false && DoorsOpen == true && FreshTargetScore >= TargetScoreToGet && BossGenerated == true)
            {
                EndOnce = 1;
                AxeStop = true;
                StartCoroutine(TargetPassWithAxesLeft());
            }
            // Fires on every frame the boss score is met; setting LevelPassed makes the failure
            // coroutines skip, and EndThisOnce keeps the win effects to one run.
            if (FreshTargetScore >= TargetScoreToGet && GameModeMultiple == false && BossGenerated == true)
            {
                LevelPassed = true;
                StartCoroutine(TargetPassWithAxesLeft());
            }
            if (ShowCool == true)
            {
                ShowCool = false;
                StartCoroutine(ThatsCool());
            }

            if (FrenzyWasOn == 1)
            {

            }
            // Frenzy runs every frame: it removes skull images by name across all scene objects,
            // spawns the beat once, fades the backdrop and swings the light.
            if (FrenzyMode == true)
            {
                FrenzyWasOn = 1;

				foreach (GameObject go in FindObjectsOfType(typeof(GameObject)) as GameObject[])
				{
                    if (go.name == "SkullOnlyImage (1)" )
                    {
                        Destroy(go);
                    }
				}

				if (FrenzySpawnOnce == 0)
				{
					FrenzySpawnOnce = 1;
					 Instantiate(FrenzyBeat);
				}
                // On the level-1 look, Count rises by 0.05 per frame and the colour reaches the
                // frenzy colour after 20 frames; otherwise each frame lerps from the current
                // colour with t growing by 0.001, so the change speeds up gradually.
                if (PlayerPrefs.GetInt("Progress") == 1 || PlayerPrefs.GetInt("ColorChosen") == 1)
                {
                    Count += 0.05f;
                    Level1Back.GetComponent<MeshRenderer>().material.color =
                        Color.Lerp(NonFrenzyStandardLevel1, FrenzyStandardLevel1, Mathf.Clamp(Count, 0, 1));

                }
                else
                {
                    Count += 0.001f;
                    OtherLevelsBack.color = Color.Lerp(OtherLevelsBack.color, FrenzyModeColor, Mathf.Clamp(Count, 0, 1));
                }


                // Light swings from 30 to 65 in 0.25 steps, 140 frames or about 2.3 s at 60 fps.
                if (LightAngle < 65)
                {
                    LightAngle += 0.25f;
                    DirectionalLight.transform.eulerAngles = new Vector3(DirectionalLight.transform.rotation.x, LightAngle, DirectionalLight.transform.rotation.z);
                }

                BossEpicEmbers.SetActive(true);

            }
            // Regular pass once frenzy has run; unlike the check above it ignores FrenzyMode, so
            // the level can still end while frenzy is active, and EndOnce stops both checks from
            // passing the same round.
            if (GameModeMultiple == true && TargetsThisLevel == 0 && EndOnce == 0 && LevelFailed == false && DoorsOpen == true && FrenzyWasOn == 1)
            {
                EndOnce = 1;
                LevelPassed = true;
                StartCoroutine(LevelPassedFunction());
            }
            // Leaving frenzy reverses both fades and returns the light toward 30 in 0.5 steps; the
            // embers are turned off.
            if (ComeOutOfFrenzy == true)
            {
                if (PlayerPrefs.GetInt("Progress") == 1 || PlayerPrefs.GetInt("ColorChosen") == 1)
                {
                Count += 0.05f;
                Level1Back.GetComponent<MeshRenderer>().material.color =
                    Color.Lerp(FrenzyStandardLevel1, NonFrenzyStandardLevel1, Mathf.Clamp(Count, 0, 1));
                }
                else
                {
                    Count += 0.001f;
                    OtherLevelsBack.color = Color.Lerp(OtherLevelsBack.color, LevelColors[PlayerPrefs.GetInt("ColorChosen")], Mathf.Clamp(Count, 0, 1));
                }
                if (LightAngle > 30)
                {
                    LightAngle -= 0.5f;
                    DirectionalLight.transform.eulerAngles = new Vector3(DirectionalLight.transform.rotation.x, LightAngle, DirectionalLight.transform.rotation.z);

                }
                BossEpicEmbers.SetActive(false);

            }
            // Leaving frenzy ends once the light reads exactly 30 again.
            if (LightAngle == 30)
            {
                ComeOutOfFrenzy = false;
            }

            // The slider shows the score still needed: with a target of 20 and a boss score of 15,
            // max is 20 and value 5.
            if (GameModeMultiple == false && BossGenerated == true)
            {
                TargetScore.GetComponent<Slider>().maxValue = TargetScoreToGet;
                TargetScore.GetComponent<Slider>().value = TargetScoreToGet - FreshTargetScore;
            }

            // Boss rounds swap the level-1 backdrop for a sprite that fades out, or fade
            // OtherLevelsBack toward BossBack on later levels.
            if (GameModeMultiple == false)
            {
                if (PlayerPrefs.GetInt("Progress") == 1 || PlayerPrefs.GetInt("ColorChosen") == 1)
                {
                    Level1BackSprite.SetActive(true);
                    Level1Back.SetActive(false);
                    Level1BackSprite.GetComponent<FadeOutSprite>().enabled = true;
                }
                else
                {
                    Count += 0.001f;
                    OtherLevelsBack.color = Color.Lerp(OtherLevelsBack.color, BossBack.color, Mathf.Clamp(Count, 0, 1));
                }
            }
            // After a boss win that moved Progress to 2, BossBack fades toward LevelColors[2];
            // from 3 on it fades toward the ColorChosen colour.
            if (BossPassed == true && PlayerPrefs.GetInt("Progress") == 2 && ChangeColBossBack == true)
            {
                Count += 0.001f;
                BossBack.color = Color.Lerp(BossBack.color, LevelColors[2], Mathf.Clamp(Count, 0, 1));
            }
            if (BossPassed == true && PlayerPrefs.GetInt("Progress") > 2 && ChangeColBossBack == true)
            {
                Count += 0.001f;

                // TargetPassed has already raised ColorChosen, so it is wrapped to 1 here before
                // it is used as an index.
                if (PlayerPrefs.GetInt("ColorChosen") >= 20)
                {
                    PlayerPrefs.SetInt("ColorChosen", 1);
                }
                BossBack.color = Color.Lerp(BossBack.color, LevelColors[PlayerPrefs.GetInt("ColorChosen")], Mathf.Clamp(Count, 0, 1));
            }
            // Extra axe rescue: pending failure coroutines started by name are stopped, the flash
            // is switched off and on so it plays again, AxeManager adds the axe, and the fail
            // latch is re-armed.
            if (GotExtraAxe == true && BadAxeOverRide == false)
            {
                StopCoroutine("LevelFailedFunction");
                StopCoroutine("TargetPassCheck");
                StopCoroutine("TargetFailed");
                GotExtraAxe = false;
                ExtraFlash.SetActive(false);
                ExtraFlash.SetActive(true);
                gameObject.GetComponent<AxeManager>().GotThatExtraOne();
                CheckFailed = 0;
            }
            // Same rescue for an extra axe earned with a perfect hit, but without calling
            // GotThatExtraOne.
            if (GotExtraAxeButPerfect == true && BadAxeOverRide == false)
            {
                StopCoroutine("LevelFailedFunction");
                StopCoroutine("TargetPassCheck");
                StopCoroutine("TargetFailed");
                GotExtraAxeButPerfect = false;
                ExtraFlash.SetActive(false);
                ExtraFlash.SetActive(true);
                CheckFailed = 0;
            }

            // When the override flag is set, an extra axe does not help. The axes are zeroed and
            // the pending failure is re-armed once, so the level fails once.
            if (GotExtraAxe == true && BadAxeOverRide == true)
            {
                StopCoroutine("LevelFailedFunction");
                GotExtraAxe = false;
                CheckFailed = 0;
                AxeManager.AxesThisRound = 0;
            }
            // The continue bar drains 0.003 per frame, about 333 frames or 5.6 s at 60 fps from
            // full; it is clamped at 0, which ends the game through NoThankNoContinue.
            if (ContinueUp == true)
            {
                if (ContinueFill.GetComponent<Image>().fillAmount > 0)
                {
                    ContinueFill.GetComponent<Image>().fillAmount -= 0.003f;
                }
                else
                {
                    ContinueFill.GetComponent<Image>().fillAmount = 0;
                }
                if (ContinueFill.GetComponent<Image>().fillAmount == 0)
                {
                    NoThankNoContinue();
                }
            }
            // The timer image mirrors TimerTime each frame; the value falls through
            // TimerReduction.
            if (ABManager.TimerMode == true)
            {
                TimerUI.GetComponent<Image>().fillAmount = TimerTime;
                // When the timer runs out, the axes are zeroed and multiple mode is forced on. On
                // the next frame, the out-of-axes check above then starts LevelFailedFunction,
                // unless a failure has already started.
                if (TimerTime <= 0)
                {
                    AxeManager.AxesThisRound = 0;
                    GameModeMultiple = true;
                    DoorsOpen = true;
                    // The timeout shake and sound play only once per scene instance.
                    if (ShakeOnce == 0)
                    {
                        ShakeOnce = 1;
                        TimerUI.GetComponent<Animator>().enabled = true;
                        TimerUI.GetComponent<AudioSource>().Play();

                    }
                }

            }
        }

    }
    /// <summary>
    /// Picks a regular board at random without repeating the previous one: the first three rounds
    /// at Progress 1 use the first 5 boards, and later the pool grows with Progress (33, 37, 42,
    /// 47, 55, 60, 65, 75, 85, 95, then the whole array from Progress 75). Random.Range with
    /// integers excludes its upper bound, so Progress 12 draws 0 to 41; a draw equal to LastShape
    /// is rejected and drawn again. After a continue, the LastShape board is rebuilt instead.
    /// </summary>
    void ChooseMultiTarget()
    {
		if (RoundCounter < 3 && PlayerPrefs.GetInt("Progress") == 1)
        {
            // choose differnet to last
            while (ShapeGot == false) // multitarget 0
            {
                if (HasContinued == false)
                {
                    NewShape = Random.Range(0, 5);
                    if (LastShape == NewShape)
                    {
                        ShapeGot = false;
                    }
                    else
                    {
                        ShapeGot = true;
                        LastShape = NewShape;
                        CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                    }
                }
                if (HasContinued == true)
                {
                    ShapeGot = true;
                    CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                    HasContinued = false;
                }
            }
        }
        else
        {
            // Progress 1 past its third round also falls into this first band; the bands below do
            // not overlap, so exactly one runs.
            if (PlayerPrefs.GetInt("Progress") < 4)
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 33);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }

            }
            if (PlayerPrefs.GetInt("Progress") >= 4 && PlayerPrefs.GetInt("Progress") < 10)
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 37);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }

            }
            if (PlayerPrefs.GetInt("Progress") >= 10 && PlayerPrefs.GetInt("Progress") < 15) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 42);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }
            if (PlayerPrefs.GetInt("Progress") >= 15 && PlayerPrefs.GetInt("Progress") < 20) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 47);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }
            if (PlayerPrefs.GetInt("Progress") >= 20 && PlayerPrefs.GetInt("Progress") < 25) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 55);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }
            if (PlayerPrefs.GetInt("Progress") >= 25 && PlayerPrefs.GetInt("Progress") < 30) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 60);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }
            if (PlayerPrefs.GetInt("Progress") >= 30 && PlayerPrefs.GetInt("Progress") < 35) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 65);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }
            if (PlayerPrefs.GetInt("Progress") >= 35 && PlayerPrefs.GetInt("Progress") < 45) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 75);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }
            if (PlayerPrefs.GetInt("Progress") >= 45 && PlayerPrefs.GetInt("Progress") < 55) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 85);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }
            if (PlayerPrefs.GetInt("Progress") >= 55 && PlayerPrefs.GetInt("Progress") < 75) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, 95);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }
            if (PlayerPrefs.GetInt("Progress") >= 75)
            {
                while (ShapeGot == false) // multitarget 0
                {
                    if (HasContinued == false)
                    {
                        NewShape = Random.Range(0, MultiTargets.Length);
                        if (LastShape == NewShape)
                        {
                            ShapeGot = false;
                        }
                        else
                        {
                            ShapeGot = true;
                            LastShape = NewShape;
                            CurrentTargetBoard = Instantiate(MultiTargets[NewShape]);
                        }
                    }
                    if (HasContinued == true)
                    {
                        ShapeGot = true;
                        CurrentTargetBoard = Instantiate(MultiTargets[LastShape]);
                        HasContinued = false;
                    }
                }
            }

        }
		// When a loop has run, it has already cleared HasContinued by this point, so continued
		// boards are counted too; the continue callback lowers RoundCounter by one before
		// reloading to offset this.
		if (HasContinued == false)
		{
		
			RoundCounter++;
		}
    }
    void ChooseTestTarget()
    {
        // Test boards count as rounds like any other regular board.
        CurrentTargetBoard = Instantiate(TestPart);
        RoundCounter++;
    }

    IEnumerator BossFightMessage()
    {

        // A zero wait still defers the rest by one frame. The intro then takes 0.3 + 0.7 + 0.5 =
        // 1.5 s before the boss is built; its score target and axe budget come from the board's
        // components, and BossGenerated is set last so Update's boss checks see complete values.
        yield return new WaitForSeconds(0);
        BossUIAxeIn1.SetActive(true);
        BossUIAxeIn2.SetActive(true);
        BossUIText.SetActive(true);
        BossEpicEmbers.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        BossFightShine.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        BossUIAxeIn1.SetActive(false);
        BossUIAxeIn2.SetActive(false);
        BossUIText.SetActive(false);
        BossUIAxeOut1.SetActive(true);
        BossUIAxeOut2.SetActive(true);
        BossUITextOut.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        ChooseNormalTarget();
        GameModeMultiple = false;
        TargetScoreToGet = CurrentTargetBoard.GetComponent<TargetScoreNeeded>().TargetScoreRequired;
        AxeManager.AxesThisRound = CurrentTargetBoard.GetComponent<AxesAllowed>().NumberOfAxesAllowed;
        TargetScore.SetActive(true);
        BossGenerated = true;
        yield break;
    }

    /// <summary>
    /// Picks the boss board. Up to BossABTestSize, Progress N always gives NormalTarget[N - 1], or
    /// in the regeneration test a coin flip between NormalTarget and RegGenBosses at that index.
    /// Above it, a random normal boss index from 1 to 31, or a random regeneration boss, is drawn
    /// until it differs from LastBoss. After a continue, the previous boss kind and index are
    /// reused where stored.
    /// </summary>
    void ChooseNormalTarget()
    {
        while (ShapeGot == false) // multitarget 0
        {

	
            if (PlayerPrefs.GetInt("Progress") <= BossABTestSize)
            {
                int BossProgress = PlayerPrefs.GetInt("Progress") - 1;

				if (ABManager.RegenerationBossesMode == false)
				{
					CurrentTargetBoard = Instantiate(NormalTarget[BossProgress]);
				}
				if (ABManager.RegenerationBossesMode == true)
				{
					if (HasContinued == false)
					{
						// Random.Range(0, 2) gives 0 or 1; on a continue the static ChooseBossType
						// from before the reload is kept so the same kind is rebuilt.
						ChooseBossType = Random.Range(0, 2);
                        if (ChooseBossType == 2)
                        {
                            ChooseBossType = 1;
                        }

					}

					if (ChooseBossType == 0)
					{
						CurrentTargetBoard = Instantiate(NormalTarget[BossProgress]);
					}
					if (ChooseBossType == 1)
					{
						CurrentTargetBoard = Instantiate(RegGenBosses[BossProgress]);
					}
				}
                LastBoss = BossProgress;
                ShapeGot = true;
            }
            else
            {
				if (HasContinued == false)
				{
					if (PlayerPrefs.GetInt("Progress") > BossABTestSize)
					{
						if (ABManager.RegenerationBossesMode == false)
						{
							// Integer Random.Range(1, 32) gives 1 to 31.
							NewBoss = Random.Range(1, BossABTestSize);
							if (LastBoss == NewBoss)
							{
								ShapeGot = false;

							}
							else
							{
								CurrentTargetBoard = Instantiate(NormalTarget[NewBoss]);
								LastBoss = NewBoss;
								ShapeGot = true;
							}

						}
						if (ABManager.RegenerationBossesMode == true)
						{

							ChooseBossType = Random.Range(0, 2);

							if (ChooseBossType == 0)
							{
								NewBoss = Random.Range(1, BossABTestSize);

								if (LastBoss == NewBoss)
								{
									ShapeGot = false;

								}
								else
								{
									CurrentTargetBoard = Instantiate(NormalTarget[NewBoss]);
									LastBoss = NewBoss;
									ShapeGot = true;
								}
							}
							if (ChooseBossType == 1)
							{
								NewBoss = Random.Range(0, RegGenBosses.Length);

								if (LastBoss == NewBoss)
								{
									ShapeGot = false;
								}
								else
								{
									CurrentTargetBoard = Instantiate(RegGenBosses[NewBoss]);
									LastBoss = NewBoss;
									ShapeGot = true;
								}
							}
						}

					}

					if (BossCount != 6)
					{
						BossCount += 1;

					}
				}
				// Continue past BossABTestSize: a normal boss is rebuilt from LastBoss, while a
				// regeneration boss is drawn again at random.
				if (HasContinued == true)
				{

                    if (ChooseBossType >1)
                    {
                        ChooseBossType = 0; 
                    }
					if (ChooseBossType == 0)
					{
						CurrentTargetBoard = Instantiate(NormalTarget[LastBoss]);
					}
					if (ChooseBossType == 1)
					{
						NewBoss = Random.Range(0, RegGenBosses.Length);
						CurrentTargetBoard = Instantiate(RegGenBosses[NewBoss]);

					}

					ShapeGot = true;
					HasContinued = false;

				}
            }
        }

        // The next Start begins a new run of regular rounds.
        RoundCounter = 0;
    }

    void CountTargets()
    {
        // Counts every object with the tag at this moment, so it must run right after the board is
        // built.
        TargetsThisLevel = GameObject.FindGameObjectsWithTag("LiveTargets").Length;


		// The timer starts only once per scene instance and only when Start made the timer
		// visible; boards with fewer than 5 targets get the faster drain.
		if (ABManager.TimerMode == true)
		{
			if (TargetsThisLevel < 5 && TimerSetOnce == 0 && TimerUI.activeInHierarchy == true)
			{
				TimerSetOnce = 1;
				TimerExtra = false;
				InvokeRepeating("TimerReduction", 0, 0.1f);

            }
            if (TargetsThisLevel >= 5 && TimerSetOnce == 0 && TimerUI.activeInHierarchy == true)
            {
                TimerSetOnce = 1;
                TimerExtra = true;
                InvokeRepeating("TimerReduction", 0, 0.1f);
            }


        }
    }
    /// <summary>
    /// Runs every 0.1 s: 0.01 per tick empties a full timer in 100 ticks, 10 s, and 0.006 in about
    /// 167 ticks, 16.7 s. The value is not clamped; Update treats anything at or below 0 as
    /// expired.
    /// </summary>
    void TimerReduction()
    {
        if (TimerExtra == false)
        {
            TimerTime -= 0.01f;
        }
        if (TimerExtra == true)
        {
            TimerTime -= 0.006f;
        }
    }

    IEnumerator LevelPassedFunction()
    {
		
        // Waits 0.2 s, then zeroes the axes and hands over to AxeManager and MidGameManager for
        // end-of-round scoring.
        yield return new WaitForSeconds(0.2f);

        AxeManager.AxesThisRound = 0;
        gameObject.GetComponent<AxeManager>().LevelEndAxes();
        gameObject.GetComponent<MidGameManager>().QuickCheckScoreBonus();
        gameObject.GetComponent<MidGameManager>().CalculateScores();

        CancelInvoke("AdTimerABtestFunction");
        // In the extra-ads test, one interstitial is shown when the fifth board of a run is
        // cleared, skipped when NoAds is set.
        if (ABManager.ExtraGameAdsMode == true && ShowFSOnce == 0 && RoundCounter == 5)
		{
			ShowFSOnce = 1;
            Debug.Log("You Are WATHCING an AD");
			ABManager.ExtraGameAdsTimer = 0;
            if (PlayerPrefs.GetInt("NoAds") == 0)
            {
                Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowInterstitialAd();
            }
		}
    }

    IEnumerator LevelFailedFunction()
    {
        yield return new WaitForSeconds(2.5f);
        // The 2.5 s wait lets the last axe land and score. If that hit passed the level, the
        // failure is skipped; an extra axe granted in the meantime stops this coroutine in Update.
        if (LevelPassed == false && AxeManager.AxesThisRound <= 0) // Score highlighting and delay set at 2.5
        {
            // A continue is offered when none has been used and a rewarded video is ready;
            // otherwise the game ends.
            if (HasContinued == false && ContinueUsed == false && Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.IsRewardedVideoAdReady)
            {
                ManageContinue();
            }
            else
            {
                AnalyticsFlurryMsg("Fails");
                AnalyticsFlurryMsg("Fail Score " + Score.ToString());

                if (ShowFSOnce == 0)
                {
                    ShowFSOnce = 1;
                    if (PlayerPrefs.GetInt("NoAds") == 0)
                    {
                        Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowInterstitialAd();
                    }

                }

                LevelFailed = true;
                gameObject.GetComponent<AxeManager>().LevelEndAxes();
                // The two waits add up to 1 s before the game-over panel opens.
                yield return new WaitForSeconds(0.2f);


                yield return new WaitForSeconds(0.8f);

                // The comparison uses >=, so an equal score rewrites the saved best with the same
                // value.
                if (Score >= PlayerPrefs.GetInt("BestScore"))
                {
                    PlayerPrefs.SetInt("BestScore", Score);
                }
                TopScore.SetActive(false);
                GameOverPanel.SetActive(true);
                // Continue flags are cleared so the next game can offer a continue again.
                HasContinued = false;
                ContinueUsed = false;
                TimerUI.SetActive(false);
            }
        }
        else if (LevelPassed == false)
        {
            AnalyticsFlurryMsg("Fails");
            AnalyticsFlurryMsg("Fail Score " + Score.ToString());

            if (ShowFSOnce == 0)
            {
                ShowFSOnce = 1;
                if (PlayerPrefs.GetInt("NoAds") == 0)
                {
                    Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowInterstitialAd();
                }

            }

            LevelFailed = true;
            gameObject.GetComponent<AxeManager>().LevelEndAxes();
            yield return new WaitForSeconds(0.2f);


            yield return new WaitForSeconds(0.8f);

            if (Score >= PlayerPrefs.GetInt("BestScore"))
            {
                PlayerPrefs.SetInt("BestScore", Score);
            }
            TopScore.SetActive(false);
            GameOverPanel.SetActive(true);
            HasContinued = false;
            ContinueUsed = false;
            TimerUI.SetActive(false);
        }

    }

    void ColorDoorsPassed()
    {
        // Applies the material to the first 14 door parts, then tints both warning patterns with
        // the same colour.
        for (int i = 0; i < 14; i++)
        {
            DoorParts[i].GetComponent<MeshRenderer>().material = DoorsPassed;
        }
        TopWarningPattern.GetComponent<SpriteRenderer>().color = TopWarningPassed;
        BottomWarningPattern.GetComponent<SpriteRenderer>().color = TopWarningPassed;
    }
    void ColorDoorsFailed()
    {
        for (int i = 0; i < 14; i++)
        {
            DoorParts[i].GetComponent<MeshRenderer>().material = DoorsFailed;
        }
        TopWarningPattern.GetComponent<SpriteRenderer>().color = BottomWarningFailed;
        BottomWarningPattern.GetComponent<SpriteRenderer>().color = BottomWarningFailed;
    }

    IEnumerator BlackCoverOn()
    {
        // Shows the black cover after 0.7 s.
        yield return new WaitForSeconds(0.7f);
        BlackCover.SetActive(true);
        yield break;
    }
    void BlackCoverOff()
    {
        BlackCover.SetActive(false);
    }

    /// <summary>
    /// Decides the boss round once the axes are gone or the boss failed. On a win, it spawns the
    /// effect for ChooseBossType, destroys the board, and starts one follow-up: world builder takes
    /// precedence, then skins, otherwise TargetPassed. On a miss, it waits 1.5 s and then runs
    /// TargetFailed; since this coroutine is started by name, an extra axe during the wait stops
    /// it.
    /// </summary>
    IEnumerator TargetPassCheck()
    {
        if (FreshTargetScore >= TargetScoreToGet)
        {
			if (ABManager.KillBossCelebrationMode == true)
			{
				BossConfettiLeft.SetActive(true);
				BossConfettiRight.SetActive(true);
			}
            if (ChooseBossType == 0)
            {
                // The effect keeps its prefab position and takes the board's rotation.
                Instantiate(BiGWinSmash, BiGWinSmash.transform.position, CurrentTargetBoard.transform.rotation);
            }
            if (ChooseBossType == 1)
            {
                Instantiate(BiGWinSmashBoss2, BiGWinSmashBoss2.transform.position, CurrentTargetBoard.transform.rotation);
            }
            if (ChooseBossType == 2)
            {
                Instantiate(BiGWinSmashBoss4, BiGWinSmashBoss4.transform.position, CurrentTargetBoard.transform.rotation);
            }
            if (ChooseBossType == 3)
            {
                Instantiate(BiGWinSmashBoss5, BiGWinSmashBoss5.transform.position, CurrentTargetBoard.transform.rotation);
            }

            Destroy(CurrentTargetBoard);

			if (ABManager.WorldBuilderMode == false && ABManager.SkinsMode == false)
			{
				StartCoroutine(TargetPassed());
			}
			if (ABManager.WorldBuilderMode == true)
			{
			    StartCoroutine(TargetPassedWorldBuilder());
			}
			if (ABManager.WorldBuilderMode == false && ABManager.SkinsMode == true)
			{
				StartCoroutine(TargetPassedSkins());
			}

        }
        else
        {

            yield return new WaitForSeconds(1.5f);
            StartCoroutine(TargetFailed());
        }
        yield break;
    }



    /// <summary>
    /// Boss win while axes remain. The flash is placed at the board's MySizeChild child, offset by
    /// 0.2 in x and y at a fixed z of 11.09, and scaled by the stored sizes; only the prefab
    /// differs between boss kinds. The follow-up coroutine is chosen as in TargetPassCheck.
    /// </summary>
    IEnumerator TargetPassWithAxesLeft()
    {

		if (EndThisOnce == 0)
		{

			EndThisOnce = 1;
			if (ABManager.KillBossCelebrationMode == true)
			{
				BossConfettiLeft.SetActive(true);
				BossConfettiRight.SetActive(true);
			}
            if (ChooseBossType == 0)
            {
                GameObject YouWinFlash = Instantiate(BiGWinSmash, new Vector3(CurrentTargetBoard.GetComponent<MySizeChild>().MyChildSize.transform.position.x
                                                                              + 0.2f, CurrentTargetBoard.GetComponent<MySizeChild>().MyChildSize.transform.position.y
                                        + 0.2f, 11.09f), CurrentTargetBoard.transform.rotation);
                YouWinFlash.transform.localScale = new Vector3(CurrentTargetBoard.GetComponent<MySizeChild>().XSize,
                                                       CurrentTargetBoard.GetComponent<MySizeChild>().YSize, CurrentTargetBoard.GetComponent<MySizeChild>().ZSize);
            }

            if (ChooseBossType == 1)
            {
                GameObject YouWinFlash = Instantiate(BiGWinSmashBoss2, new Vector3(CurrentTargetBoard.GetComponent<MySizeChild>().MyChildSize.transform.position.x 
                                                                                   + 0.2f, CurrentTargetBoard.GetComponent<MySizeChild>().MyChildSize.transform.position.y 
                                        + 0.2f, 11.09f), CurrentTargetBoard.transform.rotation);
                YouWinFlash.transform.localScale = new Vector3(CurrentTargetBoard.GetComponent<MySizeChild>().XSize,
                                                       CurrentTargetBoard.GetComponent<MySizeChild>().YSize, CurrentTargetBoard.GetComponent<MySizeChild>().ZSize);
            }
            if (ChooseBossType == 2)
            {
                GameObject YouWinFlash = Instantiate(BiGWinSmashBoss4, new Vector3(CurrentTargetBoard.GetComponent<MySizeChild>().MyChildSize.transform.position.x 
                                                                                   + 0.2f, CurrentTargetBoard.GetComponent<MySizeChild>().MyChildSize.transform.position.y 
                                        + 0.2f, 11.09f), CurrentTargetBoard.transform.rotation);
                YouWinFlash.transform.localScale = new Vector3(CurrentTargetBoard.GetComponent<MySizeChild>().XSize,
                                                       CurrentTargetBoard.GetComponent<MySizeChild>().YSize, CurrentTargetBoard.GetComponent<MySizeChild>().ZSize);
            }

            if (ChooseBossType == 3)
            {
                GameObject YouWinFlash = Instantiate(BiGWinSmashBoss5, new Vector3(CurrentTargetBoard.GetComponent<MySizeChild>().MyChildSize.transform.position.x 
                                                                                   + 0.2f, CurrentTargetBoard.GetComponent<MySizeChild>().MyChildSize.transform.position.y 
                                        + 0.2f, 11.09f), CurrentTargetBoard.transform.rotation);
                YouWinFlash.transform.localScale = new Vector3(CurrentTargetBoard.GetComponent<MySizeChild>().XSize,
                                                       CurrentTargetBoard.GetComponent<MySizeChild>().YSize, CurrentTargetBoard.GetComponent<MySizeChild>().ZSize);
            }



            Destroy(CurrentTargetBoard);
            // A zero wait defers the follow-up coroutine by one frame.
            yield return new WaitForSeconds(0f);
			if (ABManager.WorldBuilderMode == false && ABManager.SkinsMode == false)
			{
				StartCoroutine(TargetPassed());
			}
			if (ABManager.WorldBuilderMode == true)
			{
			    StartCoroutine(TargetPassedWorldBuilder());
			}
            if (ABManager.WorldBuilderMode == false && ABManager.SkinsMode == true)
            {
                StartCoroutine(TargetPassedSkins());
            }
        }
    }

    IEnumerator TargetPassed()
    {

		// The milestone events read Progress before it is raised, so the event names the level
		// just beaten, for example "level 10 completed" when finishing Progress 10.
		AnalyticsFlurryMsg("Complete");
		if (PlayerPrefs.GetInt("Progress") == 10)
		{
			AnalyticsManager.Instance.AnalyticeEventAppFlyer("level 10 completed", "true");
		}
		if (PlayerPrefs.GetInt("Progress") == 20)
		{
			AnalyticsManager.Instance.AnalyticeEventAppFlyer("level 20 completed", "true");
		}
		if (PlayerPrefs.GetInt("Progress") == 30)
		{
			AnalyticsManager.Instance.AnalyticeEventAppFlyer("level 30 completed", "true");
		}
		if (PlayerPrefs.GetInt("Progress") == 40)
		{
			AnalyticsManager.Instance.AnalyticeEventAppFlyer("level 40 completed", "true");
		}
		if (PlayerPrefs.GetInt("Progress") == 50)
		{
			AnalyticsManager.Instance.AnalyticeEventAppFlyer("level 50 completed", "true");
		}

        // Progress and the colour cycle both advance by one; ColorChosen is wrapped back to 1 by
        // Start or by the fade in Update once it reaches 20.
        PlayerPrefs.SetInt("Progress", PlayerPrefs.GetInt("Progress") + 1);
        PlayerPrefs.SetInt("ColorChosen", PlayerPrefs.GetInt("ColorChosen") + 1);

        yield return new WaitForSeconds(0.5f);
		Count = 0;
        // After 0.5 s, BossPassed lets Update fade the boss backdrop; Count is reset first so that
        // fade starts from 0.
        BossPassed = true;
        yield return new WaitForSeconds(0.2f);
        TargetScore.SetActive(false);
        AxeManager.AxesThisRound = 0;
        gameObject.GetComponent<AxeManager>().LevelEndAxes();
        gameObject.GetComponent<MidGameManager>().QuickCheckScoreBonus();
        // At the new Progress values 3 and 9, scoring is put off when the full-page ad test is on.
        // The rate panel opens instead, and CalculateScores runs when it is closed.
        if ((PlayerPrefs.GetInt("Progress") != 3 && PlayerPrefs.GetInt("Progress") != 9) || ABManager.FullPageAdAfterBossMode == false)
        {
            gameObject.GetComponent<MidGameManager>().CalculateScores();
        }
        yield return new WaitForSeconds(1.1f);
        Time.timeScale = 1;

        // Enables the backdrop fade in Update only after the 1.8 s of waits above.
        ChangeColBossBack = true;
        // At most one full-page item: with ads on, Progress 3 and 9 open the rate panel and other
        // levels show an interstitial; with NoAds set, only the rate panel at 3 and 9 appears.
        if (ABManager.FullPageAdAfterBossMode == true && ShowFSOnce == 0)
        {
            ShowFSOnce = 1;
            Debug.Log("NoAds   " + PlayerPrefs.GetInt("NoAds"));
            if (PlayerPrefs.GetInt("NoAds") == 0)
            {
                if (PlayerPrefs.GetInt("Progress") == 3 || PlayerPrefs.GetInt("Progress") == 9)
                {
                    Debug.Log("progress 3 show RequestStoreReview");

                    Debug.LogError("OnButtonForceShow---------");
                    RatePanel.SetActive(true);
                }
                else
                {
                    Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowInterstitialAd();
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("Progress") == 3 || PlayerPrefs.GetInt("Progress") == 9)
                {
                    Debug.Log("progress 3 show RequestStoreReview");

                    Debug.LogError("OnButtonForceShow---------");
                    RatePanel.SetActive(true);
                }
            }
        }

        yield break;
    }



    /// <summary>
    /// Boss failure, skipped if a pass was flagged meanwhile: it offers a continue when possible,
    /// otherwise it ends the game. At Progress 3 and 9 it only logs instead of showing the
    /// interstitial.
    /// </summary>
    IEnumerator TargetFailed()
    {

        if (LevelPassed == false)
        {
            if (HasContinued == false && ContinueUsed == false && Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.IsRewardedVideoAdReady)
            {
                ManageContinue();
            }
            else
            {
                AnalyticsFlurryMsg("Fails");
                AnalyticsFlurryMsg("Fail Score" + Score.ToString());
                if (ShowFSOnce == 0)
                {
                    ShowFSOnce = 1;
                    if (PlayerPrefs.GetInt("NoAds") == 0)
                    {
                        if (PlayerPrefs.GetInt("Progress") == 3)
                        {
                            Debug.Log("progress 3 show RequestStoreReview");
                        }
                        else if (PlayerPrefs.GetInt("Progress") == 9)
                        {
                            Debug.Log("progress 9 show RequestStoreReview");
                        }
                        else
                        {
                            Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowInterstitialAd();
                        }
                    }
                }
                LevelFailed = true;
                gameObject.GetComponent<AxeManager>().LevelEndAxes();
                // The score slider is hidden 0.2 s in, and the game-over panel opens after one
                // second in total.
                yield return new WaitForSeconds(0.2f);
                TargetScore.SetActive(false);

                yield return new WaitForSeconds(0.8f);

                if (Score >= PlayerPrefs.GetInt("BestScore"))
                {
                    PlayerPrefs.SetInt("BestScore", Score);
                }
                TopScore.SetActive(false);
                GameOverPanel.SetActive(true);
                HasContinued = false;
                ContinueUsed = false;
                TimerUI.SetActive(false);
            }

        }
        yield break;
    }

    /// <summary>
    /// Sends a named event through the shared analytics manager.
    /// </summary>
    void AnalyticsFlurryMsg(string eventName)
    {
        AnalyticsManager.Instance.AnalytiveEventFlurry(eventName);
    }

    /// <summary>
    /// Needs PosWords to hold at least 20 slots; ThatsCool calls it again before each pick.
    /// </summary>
    void FillInPosWordsTranslated()
    { // translates the text codes taken from LocalizationText into the text strings.
        PosWords[0] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Amazing.ToString());
        PosWords[1] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.WOW.ToString());
        PosWords[2] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Cool.ToString());
        PosWords[3] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Sweet.ToString());
        PosWords[4] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Excellent.ToString());
        PosWords[5] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Great.ToString());
        PosWords[6] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Perfect.ToString());
        PosWords[7] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Champ.ToString());
        PosWords[8] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Hero.ToString());
        PosWords[9] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Ouch.ToString());
        PosWords[10] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Insane.ToString());
        PosWords[11] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Mega.ToString());
        PosWords[12] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Wicked.ToString());
        PosWords[13] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Brilliant.ToString());
        PosWords[14] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Super.ToString());
        PosWords[15] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Nice.ToString());
        PosWords[16] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Awesome.ToString());
        PosWords[17] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Shot.ToString());
        PosWords[18] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Superb.ToString());
        PosWords[19] = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.Fantastic.ToString());
    }
    /// <summary>
    /// Shows a random praise word in one of two message slots: the coin flip picks which slot is
    /// tried first, the other slot is used if that one is busy, and nothing is shown when both are
    /// active. The colour and the word are each chosen at random.
    /// </summary>
    IEnumerator ThatsCool()
    {
        FillInPosWordsTranslated();
        yield return new WaitForSeconds(0);
        int pickOne = Random.Range(0, 2);
        if (pickOne == 0)
        {
            if (CoolMessage1.activeInHierarchy == true && CoolMessage2.activeInHierarchy == false)
            {
                CoolMessage2.GetComponent<Text>().color = CoolColors[Random.Range(0, CoolColors.Length)];
                CoolMessage2.GetComponent<Text>().text = PosWords[Random.Range(0, PosWords.Length)];
                CoolMessage2.SetActive(true);
            }
            else if (CoolMessage1.activeInHierarchy == false)
            {
                CoolMessage1.SetActive(false);
                CoolMessage1.SetActive(true);
                CoolMessage1.GetComponent<Text>().color = CoolColors[Random.Range(0, CoolColors.Length)];
                CoolMessage1.GetComponent<Text>().text = PosWords[Random.Range(0, PosWords.Length)];
            }
        }
        if (pickOne == 1)
        {
            if (CoolMessage2.activeInHierarchy == true && CoolMessage1.activeInHierarchy == false)
            {
                CoolMessage1.GetComponent<Text>().color = CoolColors[Random.Range(0, CoolColors.Length)];
                CoolMessage1.GetComponent<Text>().text = PosWords[Random.Range(0, PosWords.Length)];
                CoolMessage1.SetActive(true);
            }
            else if (CoolMessage2.activeInHierarchy == false)
            {
                CoolMessage2.SetActive(false);
                CoolMessage2.SetActive(true);
                CoolMessage2.GetComponent<Text>().color = CoolColors[Random.Range(0, CoolColors.Length)];
                CoolMessage2.GetComponent<Text>().text = PosWords[Random.Range(0, PosWords.Length)];
            }
        }
        yield break;
    }

    /// <summary>
    /// Handles the result tags passed to ShowRewardedAd. A continue sets the flags, lowers
    /// RoundCounter by one to offset the increment when the board is rebuilt, or sets it to 9
    /// during a boss so Start goes straight back to the boss round, then reloads the scene. The two
    /// reward tags grant the next world or skin item.
    /// </summary>
    void MyRewardedVideoCompleteCallback(string result)
    {       
        Debug.Log("=Zplay Ad = 复活 " + result);
        if (result.Equals("WatchToContinue"))
        {
            HasContinued = true;
            ContinueUsed = true;
            RoundCounter = RoundCounter - 1;
            if (BossGenerated == true)
            {
                RoundCounter = 9;
            }
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else if (result.Equals("RewardMeAnother")) 
        {
            GiveWorldReward();
           
        }
        else if (result.Equals("RewardMeAnotherSkin"))
        {
            GiveSkinsReward();

        }

    }

    void MyInterstitialCompleteCallback()
    {

    }


    /// <summary>
    /// Opens the continue offer; Update then drains its bar and ends the game when it empties.
    /// </summary>
    void ManageContinue()
    {
        ContinuePanel.SetActive(true);
        ContinueUp = true;
    }

    /// <summary>
    /// Continue after a fully watched video, flagged through the static fields; unlike the callback
    /// path it does not lower RoundCounter for regular rounds before reloading.
    /// </summary>
    void MediaHasBeenWatched()
    {
        RewardVideoAvaliable = false;
        HasContinued = true;
        ContinueUsed = true;
        if (BossGenerated == true)
        {
            RoundCounter = 9;
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Game over after the video was closed early; no interstitial is shown and the panel always
    /// opens, guarded by NoThanksOnce.
    /// </summary>
    void QuitVideoReward()
    {

        if (NoThanksOnce == 0)
        {
            NoThanksOnce = 1;
            AnalyticsFlurryMsg("Fails");
            AnalyticsFlurryMsg("Fail Score" + Score.ToString());
            ContinuePanel.SetActive(false);
            HasContinued = false;
            ContinueUsed = false;
            LevelFailed = true;
            gameObject.GetComponent<AxeManager>().LevelEndAxes();
            TargetScore.SetActive(false);
            if (Score >= PlayerPrefs.GetInt("BestScore"))
            {
                PlayerPrefs.SetInt("BestScore", Score);
            }
            TopScore.SetActive(false);
            GameOverPanel.SetActive(true);

        }
    }

    /// <summary>
    /// Button handler for the continue offer. ShowRVONCE blocks repeat taps until the ad reports
    /// back, the bar stops draining, and a persisted count of continues is raised and logged. A
    /// false result ends the game; the reload on success is handled by
    /// MyRewardedVideoCompleteCallback's "WatchToContinue" branch.
    /// </summary>
    public void WatchToContinue()
    {
        if (ShowRVONCE == 0)
        {

            ShowRVONCE = 1;
            ContinueUp = false;
            PlayerPrefs.SetInt("TimesContinued", PlayerPrefs.GetInt("TimesContinued") + 1);
            AnalyticsFlurryMsg("Ad-Revive:" + PlayerPrefs.GetInt("TimesContinued").ToString());
            Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowRewardedAd("WatchToContinue", (bool result) => 
            {
            ShowRVONCE = 0;
            if (!result) 
            {
                NoThankNoContinue();
            }

        	});
          
        }

    }

    /// <summary>
    /// Opens the store page, closes the rate panel, and runs the scoring that TargetPassed held
    /// back at Progress 3 and 9.
    /// </summary>
    public void GotoRatePanel()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
        RatePanel.SetActive(false);
        {
            gameObject.GetComponent<MidGameManager>().CalculateScores();
        }
    }
    /// <summary>
    /// Closes the rate panel and runs the held-back scoring without opening the store.
    /// </summary>
    public void NOTRatePanel()
    {
        RatePanel.SetActive(false);
        { 
            gameObject.GetComponent<MidGameManager>().CalculateScores();
        }
    }

    /// <summary>
    /// Ends the game without a continue, once per instance. It logs the failure, shows at most one
    /// interstitial (only a log at Progress 3 and 9), ends the axes, and saves the best score. The
    /// restart test reloads through UIManager straight away; otherwise the game-over panel opens.
    /// </summary>
    public void NoThankNoContinue()
    {


        if (NoThanksOnce == 0)
        {
            NoThanksOnce = 1;
            AnalyticsFlurryMsg("Fails");
            AnalyticsFlurryMsg("Fail Score" + Score.ToString());
            ContinuePanel.SetActive(false);
            HasContinued = false;
            ContinueUsed = false;

            if (ShowFSOnce == 0)
            {
                ShowFSOnce = 1;
                if (PlayerPrefs.GetInt("NoAds") == 0)
                {
                    if (PlayerPrefs.GetInt("Progress") == 3)
                    {
                        Debug.Log("progress 3 show RequestStoreReview");
                    }
                    else if (PlayerPrefs.GetInt("Progress") == 9)
                    {
                        Debug.Log("progress 9 show RequestStoreReview");
                    }
                    else
                    {
                        Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowInterstitialAd();
                    }
                }
            }
            LevelFailed = true;
            gameObject.GetComponent<AxeManager>().LevelEndAxes();
            TargetScore.SetActive(false);
            if (Score >= PlayerPrefs.GetInt("BestScore"))
            {
                PlayerPrefs.SetInt("BestScore", Score);
            }
            TopScore.SetActive(false);

            if (ABManager.RestartAfter2ndChanceMode == true)
            {
                gameObject.GetComponent<UIManager>().RestartScene();
            }
            else
            {
                GameOverPanel.SetActive(true);
            }
        }
    }

	/// <summary>
	/// Skull-obstacle version of ChooseMultiTarget using MultiTargetsSkulls: 5 boards for the first
	/// three rounds at Progress 1, then pools of 43, 51, 59 and 66 by Progress band and the whole
	/// array from Progress 20, redrawn while equal to LastShape. Unlike ChooseMultiTarget, the
	/// round count always goes up at the end.
	/// </summary>
	void ChooseMultiTargetABSkulls()
	{

		if (RoundCounter < 3 && PlayerPrefs.GetInt("Progress") == 1)
		{
			// choose differnet to last
			while (ShapeGot == false) // multitarget 0
			{
				if (HasContinued == false)
				{
					NewShape = Random.Range(0, 5);
					if (LastShape == NewShape)
					{
						ShapeGot = false;
					}
					else
					{
						ShapeGot = true;
						LastShape = NewShape;
						CurrentTargetBoard = Instantiate(MultiTargetsSkulls[NewShape]);
					}
				}
				if (HasContinued == true)
				{
					ShapeGot = true;
					CurrentTargetBoard = Instantiate(MultiTargetsSkulls[LastShape]);
					HasContinued = false;
				}
			}
		}
		else
		{
			if (PlayerPrefs.GetInt("Progress") < 4)
			{
				while (ShapeGot == false) // multitarget 0
				{
					if (HasContinued == false)
					{
						NewShape = Random.Range(0, 43);
						if (LastShape == NewShape)
						{
							ShapeGot = false;
						}
						else
						{
							ShapeGot = true;
							LastShape = NewShape;
							CurrentTargetBoard = Instantiate(MultiTargetsSkulls[NewShape]);
						}
					}
					if (HasContinued == true)
					{
						ShapeGot = true;
						CurrentTargetBoard = Instantiate(MultiTargetsSkulls[LastShape]);
						HasContinued = false;
					}
				}

			}
			if (PlayerPrefs.GetInt("Progress") >= 4 && PlayerPrefs.GetInt("Progress") < 10)
			{
				while (ShapeGot == false) // multitarget 0
				{
					if (HasContinued == false)
					{
						NewShape = Random.Range(0, 51);
						if (LastShape == NewShape)
						{
							ShapeGot = false;
						}
						else
						{
							ShapeGot = true;
							LastShape = NewShape;
							CurrentTargetBoard = Instantiate(MultiTargetsSkulls[NewShape]);
						}
					}
					if (HasContinued == true)
					{
						ShapeGot = true;
						CurrentTargetBoard = Instantiate(MultiTargetsSkulls[LastShape]);
						HasContinued = false;
					}
				}

			}
			if (PlayerPrefs.GetInt("Progress") >= 10 && PlayerPrefs.GetInt("Progress") < 15) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
			{
				while (ShapeGot == false) // multitarget 0
				{
					if (HasContinued == false)
					{
						NewShape = Random.Range(0, 59);
						if (LastShape == NewShape)
						{
							ShapeGot = false;
						}
						else
						{
							ShapeGot = true;
							LastShape = NewShape;
							CurrentTargetBoard = Instantiate(MultiTargetsSkulls[NewShape]);
						}
					}
					if (HasContinued == true)
					{
						ShapeGot = true;
						CurrentTargetBoard = Instantiate(MultiTargetsSkulls[LastShape]);
						HasContinued = false;
					}
				}
			}
			if (PlayerPrefs.GetInt("Progress") >= 15 && PlayerPrefs.GetInt("Progress") < 20) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY
			{
				while (ShapeGot == false) // multitarget 0
				{
					if (HasContinued == false)
					{
						NewShape = Random.Range(0, 66);
						if (LastShape == NewShape)
						{
							ShapeGot = false;
						}
						else
						{
							ShapeGot = true;
							LastShape = NewShape;
							CurrentTargetBoard = Instantiate(MultiTargetsSkulls[NewShape]);
						}
					}
					if (HasContinued == true)
					{
						ShapeGot = true;
						CurrentTargetBoard = Instantiate(MultiTargetsSkulls[LastShape]);
						HasContinued = false;
					}
				}
			}
			if (PlayerPrefs.GetInt("Progress") >= 20) // NO FLOODING AFTER THIS POINT DOORS TOOO STICKY-------------------------------------------------------------//
			{
				while (ShapeGot == false) // multitarget 0
				{
					if (HasContinued == false)
					{
						NewShape = Random.Range(0, MultiTargetsSkulls.Length);
						if (LastShape == NewShape)
						{
							ShapeGot = false;
						}
						else
						{
							ShapeGot = true;
							LastShape = NewShape;
							CurrentTargetBoard = Instantiate(MultiTargetsSkulls[NewShape]);
						}
					}
					if (HasContinued == true)
					{
						ShapeGot = true;
						CurrentTargetBoard = Instantiate(MultiTargetsSkulls[LastShape]);
						HasContinued = false;
					}
				}
			}


		}
		RoundCounter++;

	}

	/// <summary>
	/// World-builder version of TargetPassed: it raises Progress and ColorChosen and ends the
	/// round's axes, but sends no analytics, runs no scoring, and does not set ChangeColBossBack.
	/// TakeWorldReward runs the scoring later. The full-page rules match TargetPassed.
	/// </summary>
	IEnumerator TargetPassedWorldBuilder()
	{	
		PlayerPrefs.SetInt("Progress", PlayerPrefs.GetInt("Progress") + 1);
		PlayerPrefs.SetInt("ColorChosen", PlayerPrefs.GetInt("ColorChosen") + 1);
		yield return new WaitForSeconds(0.5f);
		Count = 0;
		BossPassed = true;
		yield return new WaitForSeconds(0.2f);
		TargetScore.SetActive(false);
		AxeManager.AxesThisRound = 0;
		gameObject.GetComponent<AxeManager>().LevelEndAxes();
		yield return new WaitForSeconds(1.1f);
		Time.timeScale = 1;
		if (ABManager.FullPageAdAfterBossMode == true && ShowFSOnce == 0)
		{
			ShowFSOnce = 1;
			if (PlayerPrefs.GetInt("NoAds") == 0)
			{
				if (PlayerPrefs.GetInt("Progress") == 3 || PlayerPrefs.GetInt("Progress") == 9)
				{
					Debug.Log("progress 3 show RequestStoreReview");

					Debug.LogError("OnButtonForceShow---------");
					RatePanel.SetActive(true);
				}
				else
				{
					Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowInterstitialAd();
				}
			}
			else
			{
				if (PlayerPrefs.GetInt("Progress") == 3 || PlayerPrefs.GetInt("Progress") == 9)
				{
					Debug.Log("progress 3 show RequestStoreReview");

					Debug.LogError("OnButtonForceShow---------");
					RatePanel.SetActive(true);
				}
			}
		}


	}

	/// <summary>
	/// Button handler that hides the world reward items and their button, marks the reward taken,
	/// and then, once per ShowRVONCE, sets the continue flags and reloads the scene as a continue
	/// does.
	/// </summary>
	public void RewardMeAnother()
	{

		WorldRewardItem1.SetActive(false);
		WorldRewardItem2.SetActive(false);
		WorldRewardItem3.SetActive(false);
		WorldRewardItem4.SetActive(false);
		WorldRewardItem5.SetActive(false);
		WorldRewardItem6.SetActive(false);
		WorldRewardItem7.SetActive(false);
		WorldRewardItem8.SetActive(false);
		WorldRVButton.SetActive(false);
		WorldRewardTaken = true;

		if (ShowRVONCE == 0)
		{
			ShowRVONCE = 1;
			RewardVideoAvaliable = false;
			HasContinued = true;
			ContinueUsed = true;
			
			if (BossGenerated == true)
			{
				RoundCounter = 9;
			}
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}

	}

    /// <summary>
    /// Skin counterpart of RewardMeAnother: it hides the skin items and button and performs the
    /// same one-time continue reload, then calls GiveSkinsReward.
    /// </summary>
    public void RewardMeAnotherSkin()
    {

        SkinsRewardItem1.SetActive(false);
        SkinsRewardItem2.SetActive(false);
        SkinsRewardItem3.SetActive(false);
        SkinsRewardItem4.SetActive(false);
        SkinsRewardItem5.SetActive(false);
        SkinsRewardItem6.SetActive(false);
        SkinsRewardItem7.SetActive(false);
        SkinsRewardItem8.SetActive(false);
        SkinsRewardItem9.SetActive(false);
        SkinsRewardItem10.SetActive(false);
        SkinsRVButton.SetActive(false);
        SkinRewardTaken = true;

        if (ShowRVONCE == 0)
        {
            ShowRVONCE = 1;
            RewardVideoAvaliable = false;
            HasContinued = true;
            ContinueUsed = true;

            if (BossGenerated == true)
            {
                RoundCounter = 9;
            }
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        GiveSkinsReward();
    }

	/// <summary>
	/// Grants the next world item: it reads WorldRewards from 0 to 7, shows only the newly earned
	/// item with confetti, and saves the next step; for example, 3 shows item 4 and saves 4. From 7
	/// it saves 9, which Start treats as all items owned; at 8 or above nothing happens.
	/// </summary>
	void GiveWorldReward()
	{
		
		if (PlayerPrefs.GetInt("WorldRewards") == 0)
		{
            

            Instantiate(ConfettiReward);
			WorldRewardItem1.SetActive(true);
			WorldRewardItem2.SetActive(false);
			WorldRewardItem3.SetActive(false);
			WorldRewardItem4.SetActive(false); 
			WorldRewardItem5.SetActive(false);
			WorldRewardItem6.SetActive(false);
			WorldRewardItem7.SetActive(false);
			WorldRewardItem8.SetActive(false);


			PlayerPrefs.SetInt("WorldRewards", 1);


		}
		else if (PlayerPrefs.GetInt("WorldRewards") == 1)
		{
            

            Instantiate(ConfettiReward);
			WorldRewardItem1.SetActive(false);
			WorldRewardItem2.SetActive(true);
			WorldRewardItem3.SetActive(false);
			WorldRewardItem4.SetActive(false); 
			WorldRewardItem5.SetActive(false);
			WorldRewardItem6.SetActive(false);
			WorldRewardItem7.SetActive(false);
			WorldRewardItem8.SetActive(false);

			PlayerPrefs.SetInt("WorldRewards", 2);
		}
		else if (PlayerPrefs.GetInt("WorldRewards") == 2)
		{
          

            Instantiate(ConfettiReward);
			WorldRewardItem1.SetActive(false);
			WorldRewardItem2.SetActive(false);
			WorldRewardItem3.SetActive(true);
			WorldRewardItem4.SetActive(false); 
			WorldRewardItem5.SetActive(false);
			WorldRewardItem6.SetActive(false);
			WorldRewardItem7.SetActive(false);
			WorldRewardItem8.SetActive(false);

			PlayerPrefs.SetInt("WorldRewards", 3);
		}
		else if (PlayerPrefs.GetInt("WorldRewards") == 3)
		{
            

            Instantiate(ConfettiReward);
			WorldRewardItem1.SetActive(false);
			WorldRewardItem2.SetActive(false);
			WorldRewardItem3.SetActive(false);
			WorldRewardItem4.SetActive(true); 
			WorldRewardItem5.SetActive(false);
			WorldRewardItem6.SetActive(false);
			WorldRewardItem7.SetActive(false);
			WorldRewardItem8.SetActive(false);

			PlayerPrefs.SetInt("WorldRewards", 4);

		}
		else if (PlayerPrefs.GetInt("WorldRewards") == 4)
		{
            

            Instantiate(ConfettiReward);
			WorldRewardItem1.SetActive(false);
			WorldRewardItem2.SetActive(false);
			WorldRewardItem3.SetActive(false);
			WorldRewardItem4.SetActive(false); 
			WorldRewardItem5.SetActive(true);
			WorldRewardItem6.SetActive(false);
			WorldRewardItem7.SetActive(false);
			WorldRewardItem8.SetActive(false);

			PlayerPrefs.SetInt("WorldRewards", 5);

		}
		else if (PlayerPrefs.GetInt("WorldRewards") == 5)
		{
            

            Instantiate(ConfettiReward);
			WorldRewardItem1.SetActive(false);
			WorldRewardItem2.SetActive(false);
			WorldRewardItem3.SetActive(false);
			WorldRewardItem4.SetActive(false); 
			WorldRewardItem5.SetActive(false);
			WorldRewardItem6.SetActive(true);
			WorldRewardItem7.SetActive(false);
			WorldRewardItem8.SetActive(false);

			PlayerPrefs.SetInt("WorldRewards", 6);


		}
		else if (PlayerPrefs.GetInt("WorldRewards") == 6)
		{
           

            Instantiate(ConfettiReward);
			WorldRewardItem1.SetActive(false);
			WorldRewardItem2.SetActive(false);
			WorldRewardItem3.SetActive(false);
			WorldRewardItem4.SetActive(false); 
			WorldRewardItem5.SetActive(false);
			WorldRewardItem6.SetActive(false);
			WorldRewardItem7.SetActive(true);
			WorldRewardItem8.SetActive(false);

			PlayerPrefs.SetInt("WorldRewards", 7);

		}
		else if (PlayerPrefs.GetInt("WorldRewards") == 7)
		{
            


            Instantiate(ConfettiReward);
			WorldRewardItem1.SetActive(false);
			WorldRewardItem2.SetActive(false);
			WorldRewardItem3.SetActive(false);
			WorldRewardItem4.SetActive(false); 
			WorldRewardItem5.SetActive(false);
			WorldRewardItem6.SetActive(false);
			WorldRewardItem7.SetActive(false);
			WorldRewardItem8.SetActive(true);

			PlayerPrefs.SetInt("WorldRewards", 9);

		}


	}

	/// <summary>
	/// Closes the world reward view; scoring runs here only when the skins test is off.
	/// </summary>
	public void TakeWorldReward()
	{
		WorldRewardItem1.SetActive(false);
		WorldRewardItem2.SetActive(false);
		WorldRewardItem3.SetActive(false);
		WorldRewardItem4.SetActive(false); 
		WorldRewardItem5.SetActive(false);
		WorldRewardItem6.SetActive(false);
		WorldRewardItem7.SetActive(false);
		WorldRewardItem8.SetActive(false);
		WorldRVButton.SetActive(false);
		if (ABManager.SkinsMode == false)
		{
			gameObject.GetComponent<MidGameManager>().QuickCheckScoreBonus();
			gameObject.GetComponent<MidGameManager>().CalculateScores();
		}
		else
		{
			
		}
	}

	/// <summary>
	/// Skins version of the boss win: it raises Progress and ColorChosen, ends the axes, and
	/// enables the backdrop fade, leaving scoring to TakeSkinReward. With ads on, Progress 3 and 9
	/// open the rate panel and other levels show an interstitial; with NoAds set, nothing is shown.
	/// </summary>
	IEnumerator TargetPassedSkins()
	{	

		PlayerPrefs.SetInt("Progress", PlayerPrefs.GetInt("Progress") + 1);
		PlayerPrefs.SetInt("ColorChosen", PlayerPrefs.GetInt("ColorChosen") + 1);

		yield return new WaitForSeconds(0.5f);
		Count = 0;
		BossPassed = true;
		yield return new WaitForSeconds(0.2f);
		TargetScore.SetActive(false);
		AxeManager.AxesThisRound = 0;
		gameObject.GetComponent<AxeManager>().LevelEndAxes();
		yield return new WaitForSeconds(1.1f);
		Time.timeScale = 1;
		ChangeColBossBack = true;
		if (ABManager.FullPageAdAfterBossMode == true && ShowFSOnce == 0)
		{
			ShowFSOnce = 1;
			if (PlayerPrefs.GetInt("NoAds") == 0)
			{
				if (PlayerPrefs.GetInt("Progress") == 3)
				{
					Debug.Log("progress 3 show RequestStoreReview");
                    RatePanel.SetActive(true);

                }
				else if (PlayerPrefs.GetInt("Progress") == 9)
				{
					Debug.Log("progress 9 show RequestStoreReview");
                    RatePanel.SetActive(true);

                }
				else
				{
					Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowInterstitialAd();
				}
			}
		
		}

	}



    /// <summary>
    /// Grants the next skin in a fixed alternation: even steps unlock the next target skin and odd
    /// steps the next axe skin, five of each. For example, SkinsRewards 4 shows item 5, saves 5 and
    /// sets TargetSkin to 3. At 10 or more nothing happens.
    /// </summary>
    void GiveSkinsReward()
    {

        if (PlayerPrefs.GetInt("SkinsRewards") == 0)
        {


            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(true);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 1);
            PlayerPrefs.SetInt("TargetSkin", 1);

        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 1)
        {


            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(true);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 2);
            PlayerPrefs.SetInt("AxeSkin", 1);
        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 2)
        {


            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(true);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 3);
            PlayerPrefs.SetInt("TargetSkin", 2);
        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 3)
        {


            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(true);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 4);
            PlayerPrefs.SetInt("AxeSkin", 2);

        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 4)
        {

            
            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(true);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 5);
            PlayerPrefs.SetInt("TargetSkin", 3);

        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 5)
        {


            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(true);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 6);
            PlayerPrefs.SetInt("AxeSkin", 3);


        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 6)
        {


            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(true);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 7);
            PlayerPrefs.SetInt("TargetSkin", 4);

        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 7)
        {



            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(true);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 8);
            PlayerPrefs.SetInt("AxeSkin", 4);

        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 8)
        {



            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(true);
            SkinsRewardItem10.SetActive(false);


            PlayerPrefs.SetInt("SkinsRewards", 9);
            PlayerPrefs.SetInt("TargetSkin", 5);


        }
        else if (PlayerPrefs.GetInt("SkinsRewards") == 9)
        {



            Instantiate(ConfettiReward);
            SkinsRewardItem1.SetActive(false);
            SkinsRewardItem2.SetActive(false);
            SkinsRewardItem3.SetActive(false);
            SkinsRewardItem4.SetActive(false);
            SkinsRewardItem5.SetActive(false);
            SkinsRewardItem6.SetActive(false);
            SkinsRewardItem7.SetActive(false);
            SkinsRewardItem8.SetActive(false);
            SkinsRewardItem9.SetActive(false);
            SkinsRewardItem10.SetActive(true);


            PlayerPrefs.SetInt("SkinsRewards", 10);
            PlayerPrefs.SetInt("AxeSkin", 5);
        }


    }

    /// <summary>
    /// Closes the skin reward view, runs scoring only when the skins button is hidden, and sets the
    /// time scale back to normal.
    /// </summary>
    public void TakeSkinReward()
    {

        SkinsRewardItem1.SetActive(false);
        SkinsRewardItem2.SetActive(false);
        SkinsRewardItem3.SetActive(false);
        SkinsRewardItem4.SetActive(false);
        SkinsRewardItem5.SetActive(false);
        SkinsRewardItem6.SetActive(false);
        SkinsRewardItem7.SetActive(false);
        SkinsRewardItem8.SetActive(false);
        SkinsRewardItem9.SetActive(false);
        SkinsRewardItem10.SetActive(false);
        SkinsRVButton.SetActive(false);
        if (SkinsButt.activeInHierarchy == false)
        {
            gameObject.GetComponent<MidGameManager>().QuickCheckScoreBonus();
            gameObject.GetComponent<MidGameManager>().CalculateScores();
        }
        Time.timeScale = 1;

    }
}
