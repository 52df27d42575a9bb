/*
 * Builds the TheGame scene from generated objects: a camera, layered backgrounds, a catch area for
 * misses, a launcher holding the weapon prefabs, and a Canvas whose GameManager, AxeManager,
 * MidGameManager and UIManager fields are filled with the boards, effects and interface made here.
 * Board and boss prefabs are laid out in code, and the board or boss index chooses the target
 * count, skulls and movement. Small helpers add fade or localisation components and return their
 * object, so a call can be nested inside a field assignment. Some parts read ABManager switches
 * during the build, so a change to those switches shows only in a scene built after it.
 */
using Assets.ZplayMediationSDK.Scripts;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        /// <summary>
        /// Twelve weapon names, used in this order to name the launcher's weapon prefabs and their
        /// Fire variants.
        /// </summary>
        static readonly string[] Weapons = { "Axe", "NinjaStar", "WesternSword", "ButterflyKnife", "Pen", "Boomerang", "Crowbar", "Katana", "Machete", "KitchenKnife", "Scissor", "ChainsawBlade" };

        /// <summary>The board, the launcher and the game's interface on the "Canvas".</summary>
        static void TheGame()
        {
            // Tagging the camera MainCamera makes it Camera.main, which Game.ScreenPoint uses to
            // turn target positions into tap coordinates.
            GameObject camera = Kit.Obj("Main Camera", null, true, typeof(Camera), typeof(CamShake));
            camera.tag = "MainCamera";
            GameObject light = Kit.Obj("Directional Light");
            Kit.Obj("HitAngle");
            // AxeBackPoint is placed at (0, -4, 3), at a far lower z than the boards at 11.09.
            Kit.Obj("AxeBackPoint", null, new Vector3(0f, -4f, 3f));
            // The backgrounds are layered by depth: Level1Back at z 13.9, Background at 14,
            // BackDropper at 14.1 and BackDropImage at 14.2, all at a higher z than the catch area
            // at 12.5.
            GameObject background = Kit.Obj("Background", null, new Vector3(0f, 0f, 14f), typeof(MeshRenderer));
            background.GetComponent<MeshRenderer>().material = Kit.Blank<Material>("StandardBack");
            GameObject level1Back = Kit.Obj("Level1Back", null, new Vector3(0f, 0f, 13.9f), typeof(MeshRenderer));
            level1Back.GetComponent<MeshRenderer>().material = Kit.Blank<Material>("Level1Back");
            GameObject level1BackSprite = Kit.Obj("Level1BackSprite", null, false, typeof(SpriteRenderer), typeof(FadeOutSprite));
            // FadeOutSprite is given its own renderer and starts disabled, so the level 1 sprite
            // does not fade until something enables it.
            level1BackSprite.GetComponent<FadeOutSprite>().sprite = level1BackSprite.GetComponent<SpriteRenderer>();
            level1BackSprite.GetComponent<FadeOutSprite>().enabled = false;
            GameObject backDropper = Kit.Obj("BackDropper", null, new Vector3(0f, 0f, 14.1f), typeof(MeshRenderer));
            GameObject backDropImage = Kit.Obj("BackDropImage", null, new Vector3(0f, 0f, 14.2f));
            // Where a missed throw goes: past the boards, around and behind the backboard.
            GameObject outOfArea = Kit.Obj("OutOfArea", null, new Vector3(0f, 0f, 12.5f), typeof(BoxCollider));
            outOfArea.tag = "OutOfArea";
            // As a 100 by 100 trigger it spans far beyond the 12 by 8 backboards, so a throw that
            // clears a board still enters it.
            outOfArea.GetComponent<BoxCollider>().isTrigger = true;
            outOfArea.GetComponent<BoxCollider>().size = new Vector3(100f, 100f, 1f);

            ShootBall launcher = Kit.Obj("Launcher", null, true, typeof(ShootBall)).GetComponent<ShootBall>();
            // Slot i takes Weapons[i - 1], except slot 0, which also takes "Axe": slots 0 and 1
            // are both "Axe", slot 4 is "ButterflyKnife" and slot 12 is "ChainsawBlade", so the 13
            // slots never read past the 12 names.
            launcher.AxeList = Kit.Many(13, i => Axe(Weapons[i == 0 ? 0 : i - 1]));
            // Fire variants use the same slot mapping with a "Fire" prefix; for example, slot 3
            // becomes "FireWesternSword".
            launcher.AxeListOnFire = Kit.Many(13, i => Axe("Fire" + Weapons[i == 0 ? 0 : i - 1]));
            launcher.SmokeAxe = Axe("SmokeAxe");
            launcher.FrenzyAxe = Axe("FrenzyAxe");
            launcher.LastPoint = Kit.Obj("LastPoint", null, new Vector3(0f, 0f, 10f));
            launcher.AimLine = Kit.Obj("AimLine", launcher.transform);
            // Three dots, AimDot0 to AimDot2, are children of AimLine, so they move with it.
            launcher.AimingDots = Kit.Many(3, i => Kit.Obj("AimDot" + i, launcher.AimLine.transform, true, typeof(MeshRenderer)));

            // One Canvas carries all four managers, so every field set below belongs to a
            // component of the same object.
            GameObject canvas = Kit.Ui("Canvas", null, true, typeof(GameManager), typeof(AxeManager), typeof(MidGameManager), typeof(UIManager));
            Transform c = canvas.transform;
            GameManager gm = canvas.GetComponent<GameManager>();
            AxeManager am = canvas.GetComponent<AxeManager>();
            MidGameManager mid = canvas.GetComponent<MidGameManager>();
            UIManager ui = canvas.GetComponent<UIManager>();

            gm.TheCamera = camera;
            gm.DirectionalLight = light;
            gm.Background = background;
            gm.Level1Back = level1Back;
            gm.Level1BackSprite = level1BackSprite;
            gm.BackDropper = backDropper;
            gm.BackDropImageObj = backDropImage;
            gm.OtherLevelsBack = Kit.Blank<Material>("OtherLevelsBack");
            gm.BossBack = Kit.Blank<Material>("BossBack");
            gm.TargetMat = Kit.Blank<Material>("TargetMat");
            gm.RingMat = Kit.Blank<Material>("RingMat");
            // Both door materials are single colours: green for DoorsPassed and red for
            // DoorsFailed.
            gm.DoorsPassed = Kit.Mat("DoorsPassed", Color.green);
            gm.DoorsFailed = Kit.Mat("DoorsFailed", Color.red);
            // Both colour tables get 20 entries from Kit.Colors.
            gm.LevelColors = Kit.Colors(20);
            gm.TargetCols = Kit.Colors(20);
            gm.CoolColors = new[] { Color.yellow, Color.cyan, Color.magenta, Color.green };
            gm.FrenzyModeColor = new Color(0.8f, 0.1f, 0.1f);
            gm.FrenzyStandardLevel1 = new Color(0.9f, 0.2f, 0.2f);
            gm.NonFrenzyStandardLevel1 = Color.white;
            // PosWords is a 20-slot array whose entries stay null.
            gm.PosWords = new string[20];
            // Fourteen door parts, DoorPart0 to DoorPart13, each with a MeshRenderer.
            gm.DoorParts = Kit.Many(14, i => Kit.Obj("DoorPart" + i, null, true, typeof(MeshRenderer)));
            gm.TopDoor = Kit.Obj("TopDoor");
            gm.BottomDoor = Kit.Obj("BottomDoor");
            gm.TopDoorDown = Kit.Obj("TopDoorDown");
            gm.BottomDoorDown = Kit.Obj("BottomDoorDown");
            gm.TopWarningPattern = Kit.Obj("TopWarningPattern", null, true, typeof(SpriteRenderer));
            gm.BottomWarningPattern = Kit.Obj("BottomWarningPattern", null, true, typeof(SpriteRenderer));
            gm.DoorsClosingSound = Kit.Obj("DoorsClosingSound", null, true, typeof(AudioSource)).GetComponent<AudioSource>();
            gm.DoorsOpeningSound = Kit.Obj("DoorsOpeningSound", null, true, typeof(AudioSource)).GetComponent<AudioSource>();
            // The boss celebration objects start inactive.
            gm.BossEpicEmbers = Kit.Obj("BossEpicEmbers", null, false);
            gm.BossConfettiLeft = Kit.Obj("BossConfettiLeft", null, false);
            gm.BossConfettiRight = Kit.Obj("BossConfettiRight", null, false);
            gm.WorldItem1 = Kit.Obj("WorldItem1", null, false, typeof(MeshRenderer));
            gm.WorldItem2 = Kit.Obj("WorldItem2", null, false, typeof(MeshRenderer));
            gm.WorldItem3 = Kit.Obj("WorldItem3", null, false, typeof(MeshRenderer));
            gm.WorldItem4 = Kit.Obj("WorldItem4", null, false, typeof(MeshRenderer));
            gm.WorldItem5 = Kit.Obj("WorldItem5", null, false, typeof(MeshRenderer));
            gm.WorldItem6 = Kit.Obj("WorldItem6", null, false, typeof(MeshRenderer));
            gm.WorldItem7 = Kit.Obj("WorldItem7", null, false, typeof(MeshRenderer));
            gm.WorldItem8 = Kit.Obj("WorldItem8", null, false, typeof(MeshRenderer));
            gm.RateCheckerAndroid = Kit.Obj("RateCheckerAndroid");

            // Boards and effects are assets, as the prefabs in the project folder.
            gm.MultiTargets = Kit.Many(100, i => Board("Board" + i, i, 2 + i % 4, i >= 5 && i % 3 == 0 ? 1 : 0));
            // Skull boards hold 2 + i % 3 targets and always one skull. SkullBoard4, for example,
            // has 3 targets, and the skull takes slot 2 of the four pieces.
            gm.MultiTargetsSkulls = Kit.Many(70, i => Board("SkullBoard" + i, i, 2 + i % 3, 1));
            // Boss goals cycle with the index: Boss0 needs 40, Boss1 50, Boss2 60, Boss3 70 and
            // Boss4 40 again, all with 8 axes. RegGenBoss goals cycle through 50, 60 and 70, with
            // 9 axes.
            gm.NormalTarget = Kit.Many(32, i => Boss("Boss" + i, 40 + 10 * (i % 4), 8, i));
            gm.RegGenBosses = Kit.Many(32, i => Boss("RegGenBoss" + i, 50 + 10 * (i % 3), 9, i));
            gm.TestPart = Board("TestBoard", 0, 3, 0);
            // EasyStart stays an empty array.
            gm.EasyStart = new GameObject[0];
            gm.BiGWinSmash = Kit.Effect("BigWinSmash");
            gm.BiGWinSmashBoss2 = Kit.Effect("BigWinSmashBoss2");
            gm.BiGWinSmashBoss4 = Kit.Effect("BigWinSmashBoss4");
            gm.BiGWinSmashBoss5 = Kit.Effect("BigWinSmashBoss5");
            gm.PlusOneAxeObj = Kit.Effect("PlusOneAxe");
            gm.PerfectHitMessage = Kit.Effect("PerfectHitMessage");
            gm.PerfectBackEfect = Kit.Effect("PerfectBackEffect");
            gm.WhiteRingsObj = Kit.Effect("WhiteRings");
            gm.GreenSmash = Kit.Effect("GreenSmash");
            gm.ConfettiReward = Kit.Effect("ConfettiReward");
            gm.ChangeTargetFrenzy = Kit.Blank<Material>("FrenzyTarget");
            gm.TargetSkins = Kit.Mats("TargetSkin", 6);
            gm.TargetSmash = Kit.Many(6, i => Kit.Effect("TargetSmash" + i));
            gm.AxeMaterials = Kit.Mats("AxeSkin", 6);
            // The FrenzyBeat prefab is tagged FrenzyBeat and carries DontKillFrenzyBeat.
            gm.FrenzyBeat = Kit.Prefab("FrenzyBeat", go =>
            {
                go.tag = "FrenzyBeat";
                go.AddComponent<DontKillFrenzyBeat>();
            });

            // The round's interface.
            gm.TopScore = Kit.Ui("TopScore", c);
            // The score label sits under TopScore and is wired to UIManager, not GameManager.
            ui.LevelScoreText = Kit.Label("Score", gm.TopScore.transform);
            gm.TargetScore = Kit.Ui("BossGoal", c, false, typeof(Slider));
            gm.TimerUI = Kit.Ui("Timer", c, false, typeof(Image), typeof(Animator), typeof(AudioSource));
            // The timer's Animator starts disabled.
            gm.TimerUI.GetComponent<Animator>().enabled = false;
            // Fading gives each object a CanvasGroup fade: 1 second for the two cheers and 0.5
            // seconds for the flash.
            gm.CoolMessage1 = Fading(Kit.Label("Cheer1", c, false).gameObject, 1f);
            gm.CoolMessage2 = Fading(Kit.Label("Cheer2", c, false).gameObject, 1f);
            gm.ExtraFlash = Fading(Kit.Ui("ExtraFlash", c, false), 0.5f);
            gm.BlackCover = Kit.Ui("BlackCover", c, false);
            gm.MidRoundPanel = Kit.Ui("MidRoundPanel", c, false);
            gm.ChallengeButt = Kit.Picture("ChallengeButton", c).gameObject;
            gm.SkinsButt = Kit.Picture("SkinsButton", c).gameObject;
            gm.TheTargetScoreThisRound = Kit.Label("TargetScoreThisRound", c, false);
            gm.BossUIAxeIn1 = Kit.Ui("BossAxeIn1", c, false);
            gm.BossUIAxeIn2 = Kit.Ui("BossAxeIn2", c, false);
            // The boss texts take their wording from GetTextLocal with the BossBattle message, and
            // .gameObject hands GameManager the object rather than the Text.
            gm.BossUIText = Localised(Kit.Label("BossText", c, false), GetTextLocal.State.BossBattle).gameObject;
            gm.BossFightShine = Kit.Ui("BossShine", c, false);
            gm.BossUIAxeOut1 = Kit.Ui("BossAxeOut1", c, false);
            gm.BossUIAxeOut2 = Kit.Ui("BossAxeOut2", c, false);
            gm.BossUITextOut = Localised(Kit.Label("BossTextOut", c, false), GetTextLocal.State.BossBattle).gameObject;

            // Second chance.
            gm.ContinuePanel = Kit.Ui("ContinuePanel", c, false);
            Localised(Kit.Label("SecondChanceText", gm.ContinuePanel.transform), GetTextLocal.State.SecondChance);
            gm.ContinueFill = Kit.Picture("ContinueFill", gm.ContinuePanel.transform).gameObject;
            // Continue calls GameManager.WatchToContinue, while NoThanks calls NoThankNoContinue
            // and holds its own localised label.
            Kit.Press("Continue", gm.ContinuePanel.transform, gm.WatchToContinue);
            Localised(Kit.Label("NoThanksText", Kit.Press("NoThanks", gm.ContinuePanel.transform, gm.NoThankNoContinue).transform), GetTextLocal.State.NoThanks);

            // Rate panel.
            gm.RatePanel = Kit.Ui("RatePanel", c, false, typeof(RatePanelButton));
            Kit.Press("Rate", gm.RatePanel.transform, gm.GotoRatePanel);
            Kit.Press("NotNow", gm.RatePanel.transform, gm.NOTRatePanel);

            // Game over.
            gm.GameOverPanel = Kit.Ui("GameOverPanel", c, false, typeof(GameOverAB), typeof(PosDeathConfettiCall));
            Transform over = gm.GameOverPanel.transform;
            GameOverAB gameOver = gm.GameOverPanel.GetComponent<GameOverAB>();
            // Home and GameOverAxes both call LoadHomeMenu and start inactive.
            gameOver.HomeButton = Kit.Press("Home", over, gameOver.LoadHomeMenu, false).gameObject;
            gameOver.AxesButton = Kit.Press("GameOverAxes", over, gameOver.LoadHomeMenu, false).gameObject;
            Kit.Press("Leaderboard", over, gameOver.ShowLeaderboardUI);
            // TryAgain restarts through UIManager.RestartScene, and its localised label is marked
            // by GetSize with TryAgain.
            Text tryAgain = Localised(Kit.Label("TryAgainText", Kit.Press("TryAgain", over, ui.RestartScene).transform), GetTextLocal.State.TryAgain);
            tryAgain.gameObject.AddComponent<GetSize>().TryAgain = true;
            gm.GameOverPanel.GetComponent<PosDeathConfettiCall>().PossitveDeathConfetti = Kit.Ui("DeathConfetti", over, false);
            Localised(Kit.Label("FinalScoreLabel", over), GetTextLocal.State.FinalScore).gameObject.AddComponent<GetSize>().FinalScore = true;
            ui.FinalLevelScoreText = Kit.Label("FinalScore", over);
            Text bestLabel = Kit.Label("BestScoreLabel", over);
            bestLabel.fontSize = 50;
            TextLocalizator bestKey = bestLabel.gameObject.AddComponent<TextLocalizator>();
            // These TextLocalizator members are set by name through Kit.Set, so renaming one is
            // not caught when compiling. BestScore is the text key, and 40 and 36 go to SmallSize
            // and SmallSize2.
            Kit.Set(bestKey, "textKey", TextLocalizatorEnum.TextState.BestScore);
            Kit.Set(bestKey, "SmallSize", 40);
            Kit.Set(bestKey, "SmallSize2", 36);
            bestKey.FinalScore = true;
            ui.BestLevelScoreText = Kit.Label("BestScore", over);

            // Between rounds.
            mid.MidGamePanel = Kit.Ui("MidGamePanel", c, true, typeof(CanvasGroup), typeof(FadeCanvasGroup), typeof(FadeCanvasGroupTwo));
            // Both fades drive the same CanvasGroup. The first, from 1 to 0 over 0.5 seconds, is
            // active from the start; the second, 0.4 seconds long, starts disabled.
            FadeCanvasGroup fadeIn = mid.MidGamePanel.GetComponent<FadeCanvasGroup>();
            fadeIn.sprite = mid.MidGamePanel.GetComponent<CanvasGroup>();
            fadeIn.minimum = 1f;
            fadeIn.maximum = 0f;
            fadeIn.duration = 0.5f;
            FadeCanvasGroupTwo fadeOut = mid.MidGamePanel.GetComponent<FadeCanvasGroupTwo>();
            fadeOut.sprite = fadeIn.sprite;
            fadeOut.duration = 0.4f;
            fadeOut.enabled = false;
            Transform m = mid.MidGamePanel.transform;
            mid.TotalScore = Kit.Label("TotalScore", m);
            mid.FinalScoreTop = Kit.Label("RoundScore", m);
            mid.TotalCash = Kit.Label("Cash", m);
            mid.BonusSection = Kit.Ui("BonusSection", m);
            mid.BonusAmount = Kit.Label("BonusAmount", mid.BonusSection.transform);
            mid.WhitePulse = Kit.Ui("WhitePulse", m, false);
            mid.TargetScoreGameNext = Kit.Ui("TargetScoreGameNext", m, false);
            mid.RedTargetsGameNext = Kit.Ui("RedTargetsGameNext", m, false);
            mid.BottomDoorClosed = Kit.Ui("BottomDoorClosed", m);
            mid.TopDoorClosed = Kit.Ui("TopDoorClosed", m);
            // The mid-game manager shares GameManager's BlackCover object instead of getting a
            // second cover.
            mid.BlackCover = gm.BlackCover;
            mid.LevelUpMessage = FadingText(Localised(Kit.Label("LevelUpMessage", m, false), GetTextLocal.State.LevelUp).gameObject);
            // FadingText reads the Text already on the object, which is why LevelUpNumber is
            // created with a Text component.
            mid.LevelUpNumber = FadingText(Kit.Ui("LevelUpNumber", m, false, typeof(Text), typeof(WhichLevelShow)));
            mid.GiveCoinsObj = Kit.Ui("GiveCoins", m, false, typeof(RewardMeRandomCoins));
            mid.GiveCoinsObjText = FadingText(Kit.Label("GiveCoinsText", mid.GiveCoinsObj.transform).gameObject);
            // RewardMeRandomCoins is pointed at the text inside its own panel.
            mid.GiveCoinsObj.GetComponent<RewardMeRandomCoins>().CoinsAmountGiven = mid.GiveCoinsObjText.GetComponent<Text>();
            Image coin = Kit.Picture("GiveCoinsCoin", mid.GiveCoinsObj.transform);
            // The coin's FadeOut gets the coin's Image and starts disabled.
            coin.gameObject.AddComponent<FadeOut>().sprite = coin;
            coin.GetComponent<FadeOut>().enabled = false;
            mid.GiveCoinsObjCoin = coin.gameObject;

            // Axes left.
            am.AxesLeftPanel = Kit.Ui("AxesLeft", c);
            // Eleven axe icons fill the top list, and the bottom list and order list stay empty
            // arrays.
            am.AxeTopList = Kit.Many(11, i => AxeIcon(am.AxesLeftPanel.transform, i));
            am.AxeBottomList = new Image[0];
            am.AxeOrder = new Image[0];
            am.ShowUnlimitedSymbol = Kit.Ui("Unlimited", c, false);

            // Progression, with the reward pieces on the flash shown once a boss is passed.
            ui.ProgressionBarOriginal = Kit.Ui("ProgressionBar", c);
            // The full bar has 10 dots, and the short bar behind the ABTest fields has 5. Each
            // Progression call fills one bar's six out fields at once.
            Progression(ui.ProgressionBarOriginal.transform, 10, out ui.ProgressionDots, out ui.DotsBehind, out ui.LevelUp, out ui.LevelUpFlash, out ui.ProgressLevelAchived, out ui.ProgressLevelNext);
            ui.ProgressionBarABTest = Kit.Ui("ProgressionBarShort", c);
            Progression(ui.ProgressionBarABTest.transform, 5, out ui.ProgressionDotsABTest, out ui.DotsBehindABTest, out ui.LevelUpABTest, out ui.LevelUpFlashABTest, out ui.ProgressLevelAchivedABTest, out ui.ProgressLevelNextABTest);
            ui.ProgressionMade = Color.green;
            ui.ProgressionNotMade = Color.gray;
            // The reward parent is chosen from ABManager.FourBoardstoBossMode while the scene is
            // built: the short bar's flash when the switch is set, the full bar's otherwise.
            // Changing the switch later does not move rewards that already exist.
            Rewards(gm, Kit.Ui("Rewards", (ABManager.FourBoardstoBossMode ? ui.LevelUpFlashABTest : ui.LevelUpFlash).transform).transform);
        }

        static Text Localised(Text label, GetTextLocal.State which)
        {
            // The same label is returned, so the call can wrap Kit.Label inline.
            label.gameObject.AddComponent<GetTextLocal>().WhichMessage = which;
            return label;
        }

        static GameObject Fading(GameObject go, float seconds)
        {
            // The fade needs a CanvasGroup, so one is added here; it runs from 1 to 0 with FadeOut
            // set.
            FadeCanvasGroup fade = go.AddComponent<FadeCanvasGroup>();
            fade.sprite = go.AddComponent<CanvasGroup>();
            fade.minimum = 1f;
            fade.maximum = 0f;
            fade.duration = seconds;
            fade.FadeOut = true;
            return go;
        }

        static GameObject FadingText(GameObject go)
        {
            // Unlike Fading, this fade uses the object's existing Text, lasts half a second and
            // starts disabled.
            FadeUIText fade = go.AddComponent<FadeUIText>();
            fade.sprite = go.GetComponent<Text>();
            fade.minimum = 1f;
            fade.maximum = 0f;
            fade.duration = 0.5f;
            fade.enabled = false;
            return go;
        }

        static Image AxeIcon(Transform parent, int i)
        {
            // Each icon gets three fades on its Image: FadeOut, enabled, over 0.3 seconds;
            // FadeOutAgain from 1 down to 0.3; and FadeOutMore from 1 to 0. The last two start
            // disabled.
            Image icon = Kit.Picture("AxeIcon" + i, parent, false);
            FadeOut fadeIn = icon.gameObject.AddComponent<FadeOut>();
            fadeIn.sprite = icon;
            fadeIn.duration = 0.3f;
            FadeOutAgain used = icon.gameObject.AddComponent<FadeOutAgain>();
            used.sprite = icon;
            used.minimum = 1f;
            used.maximum = 0.3f;
            used.duration = 0.3f;
            used.enabled = false;
            FadeOutMore gone = icon.gameObject.AddComponent<FadeOutMore>();
            gone.sprite = icon;
            gone.minimum = 1f;
            gone.maximum = 0f;
            gone.duration = 0.3f;
            gone.enabled = false;
            return icon;
        }

        static void Progression(Transform bar, int dots, out Image[] dotImages, out GameObject[] behind, out Image levelUp, out GameObject flash, out Text achieved, out Text next)
        {
            // Dot and DotBehind objects share indexes from 0 up to dots - 1, and the DotBehind
            // objects start inactive.
            dotImages = Kit.Many(dots, i => Kit.Picture("Dot" + i, bar));
            behind = Kit.Many(dots, i => Kit.Ui("DotBehind" + i, bar, false));
            levelUp = Kit.Picture("LevelUp", bar);
            flash = Kit.Ui("LevelUpFlash", bar, false);
            achieved = Kit.Label("LevelAchieved", bar);
            next = Kit.Label("LevelNext", bar);
        }

        /// <summary>
        /// The world rewards (under WorldBuilderMode) and skin rewards (under SkinsMode) offered
        /// after a boss, with their daily timers; a watched ad starts the timer and hides its button.
        /// </summary>
        static void Rewards(GameManager gm, Transform parent)
        {
            if (ABManager.WorldBuilderMode)
            {
                for (int i = 1; i <= 8; i++)
                {
                    // Kit.Set sets eight fields by name, matching GameManager members
                    // WorldRewardItem1 to WorldRewardItem8.
                    Kit.Set(gm, "WorldRewardItem" + i, Kit.Ui("WorldRewardItem" + i, parent, false));
                }
                // WorldRVButton is added after RewardButton returns. The callback that looks it up
                // runs only when an ad finishes, and by then the component exists.
                gm.WorldRVButton = RewardButton("WorldReward", parent, "RewardMeAnother", button => button.GetComponent<WorldRVButton>().AddTimeToNextWorldRV());
                gm.WorldRVButton.AddComponent<WorldRVButton>();
                Kit.Press("TakeWorldReward", parent, gm.TakeWorldReward);
            }

            if (ABManager.SkinsMode)
            {
                for (int i = 1; i <= 10; i++)
                {
                    // Ten skin reward fields, SkinsRewardItem1 to SkinsRewardItem10, are set the
                    // same way.
                    Kit.Set(gm, "SkinsRewardItem" + i, Kit.Ui("SkinsRewardItem" + i, parent, false));
                }
                // The skin button's callback calls AddTimeToNextWorldRV on its SkinsRVButton.
                gm.SkinsRVButton = RewardButton("SkinReward", parent, "RewardMeAnotherSkin", button => button.GetComponent<SkinsRVButton>().AddTimeToNextWorldRV());
                gm.SkinsRVButton.AddComponent<SkinsRVButton>();
                Kit.Press("TakeSkinReward", parent, gm.TakeSkinReward);
            }
        }

        /// <summary>A reward button: once its rewarded ad is watched, the daily timer starts and it hides.</summary>
        static GameObject RewardButton(string name, Transform parent, string placement, System.Action<GameObject> startTimer)
        {
            // Kit.Press gets no action here; the ad call is added below as a listener.
            GameObject button = Kit.Press(name, parent, null).gameObject;
            // The placement name selects the rewarded ad. Only a watched ad starts the timer and
            // hides the button; when watched is false, the button stays visible.
            button.GetComponent<Button>().onClick.AddListener(() => ZplayMediationAdManager.Instance.ShowRewardedAd(placement, watched =>
            {
                if (watched)
                {
                    startTimer(button);
                    button.SetActive(false);
                }
            }));
            return button;
        }

        /// <summary>
        /// A thrown weapon: a root body whose first child carries SwitchRigidbody and the collider
        /// tagged Axe. The collider is the handle, 1.3 below the point the weapon is aimed at.
        /// </summary>
        static GameObject Axe(string name)
        {
            return Kit.Prefab(name, root =>
            {
                // The root body has a mass of 0.1 and no gravity.
                Rigidbody body = root.AddComponent<Rigidbody>();
                body.mass = 0.1f;
                body.useGravity = false;
                // The blade child holds the mesh, the collider and the hit and skin components,
                // and its Axe tag marks it as the weapon.
                GameObject blade = Kit.Obj(name + "Blade", root.transform, true, typeof(MeshRenderer), typeof(BoxCollider), typeof(SwitchRigidbody), typeof(PerfectOnAxe), typeof(AxeSkin));
                blade.tag = "Axe";
                BoxCollider handle = blade.GetComponent<BoxCollider>();
                handle.center = new Vector3(0f, -1.3f, 0f);
                // The handle collider is a 0.2 cube.
                handle.size = new Vector3(0.2f, 0.2f, 0.2f);
                SwitchRigidbody axe = blade.GetComponent<SwitchRigidbody>();
                // SwitchRigidbody gets the root as Holder, and Part1 and Part2 both point at the
                // blade.
                axe.Holder = root;
                axe.SpawnFxPoint = Kit.Obj("FxPoint", blade.transform);
                axe.SuccessFullHitPrefab = Kit.Effect("HitFx");
                axe.BadAxeHitPrefab = Kit.Effect("BadHitFx");
                axe.WoodHitPrefab = Kit.Effect("WoodHitFx");
                axe.Part1 = blade;
                axe.Part2 = blade;
                // Each weapon makes its own ReturningAxe prefab, whose SpinReturn has Movespeed 12
                // and speed 720.
                blade.GetComponent<PerfectOnAxe>().ReturningAxeStandard = Kit.Prefab("ReturningAxe", back =>
                {
                    back.AddComponent<MeshRenderer>();
                    SpinReturn spin = back.AddComponent<SpinReturn>();
                    spin.Movespeed = 12f;
                    spin.speed = 720f;
                });
            });
        }

        /// <summary>
        /// A board of live targets in a row, with skulls among them on skull boards. Its index picks
        /// a variant of five; past the first boards, the fifth variant moves: it slides, spins back
        /// and forth or swings.
        /// </summary>
        static GameObject Board(string name, int index, int targets, int skulls)
        {
            // Board9 has variant 4 and an index of at least 5, so it moves with kind 9 / 5 % 3 =
            // 1; it holds 2 + 9 % 4 = 3 targets and, since 9 % 3 is 0, one skull. Board4 is also
            // variant 4 but stays still because its index is below 5, and Board14 swings because
            // 14 / 5 % 3 = 2.
            int variant = index % 5;
            return Kit.Prefab(name, root =>
            {
                root.tag = "TargetParent";
                // Boards sit at z 11.09, lower than the catch area at 12.5.
                root.transform.position = new Vector3(0f, 0f, 11.09f);
                if (variant == 1)
                {
                    // Variant 1 boards spin at SpinSpeed 3.
                    root.AddComponent<SpinTargetNormal>().SpinSpeed = 3f;
                }
                if (variant == 4 && index >= 5)
                {
                    Moving(root, index / 5 % 3);
                }
                // The backboard sits 0.5 behind the root, measures 12 by 8 and is tagged
                // BackBoard.
                GameObject back = Kit.Obj("BackBoard", root.transform, new Vector3(0f, 0f, 0.5f), typeof(BoxCollider));
                back.tag = "BackBoard";
                back.GetComponent<BoxCollider>().size = new Vector3(12f, 8f, 0.2f);
                int count = targets + skulls;
                for (int i = 0; i < count; i++)
                {
                    // Pieces are centred on x 0 and spaced 1.5 apart; with a count of 4 they land
                    // at x -2.25, -0.75, 0.75 and 2.25.
                    Vector3 at = new Vector3((i - (count - 1) / 2f) * 1.5f, 0f, -0.5f);
                    // Only slot count / 2 can hold a skull, so at most one is placed. Because
                    // count includes the skull, the board keeps its full number of targets; with a
                    // count of 3 the skull sits at x 0.
                    if (i == count / 2 && skulls > 0)
                    {
                        Skull(root, at);
                    }
                    else
                    {
                        Target(root, at, variant);
                    }
                }
            });
        }

        /// <summary>A moving board: it slides left and right (0), spins and turns back (1) or swings (2).</summary>
        static void Moving(GameObject root, int kind)
        {
            if (kind == 0)
            {
                MovingPlatform slide = root.AddComponent<MovingPlatform>();
                // The slide runs to the right, not forward, with a 4-second journey.
                slide.Forward = false;
                slide.Right = true;
                slide.SecondsForJourney = 4f;
            }
            else if (kind == 1)
            {
                // Kind 1 uses SpinTargetChanger at SpinSpeed 6.
                root.AddComponent<SpinTargetChanger>().SpinSpeed = 6f;
            }
            else
            {
                Swingers swing = root.AddComponent<Swingers>();
                swing.speed = 1f;
                // The swing runs between the vectors (0, 0, -10) and (0, 0, 10) at speed 1.
                swing.from = new Vector3(0f, 0f, -10f);
                swing.to = new Vector3(0f, 0f, 10f);
            }
        }

        static GameObject Piece(string name, Transform parent, Vector3 at)
        {
            GameObject piece = Kit.Obj(name, parent, at, typeof(MeshRenderer), typeof(BoxCollider));
            // Every target and skull piece is a trigger tagged PrepareHitAngle, 1.4 wide and 3
            // tall.
            piece.tag = "PrepareHitAngle";
            BoxCollider box = piece.GetComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(1.4f, 3f, 0.6f);
            return piece;
        }

        static void Target(GameObject board, Vector3 at, int variant)
        {
            // On falling boards each target hangs on its own stick that drops when hit.
            Transform parent = board.transform;
            if (variant == 3)
            {
                parent = Kit.Obj("Stick", parent, at, typeof(FallDown)).transform;
                // The stick already sits at the slot, so the target goes at the stick's origin;
                // keeping at would offset it a second time.
                at = Vector3.zero;
            }
            GameObject piece = Piece("Target", parent, at);
            if (variant == 2)
            {
                // Targets on variant 2 boards carry WoodShake.
                piece.AddComponent<WoodShake>();
            }
            CheckForAxe target = piece.AddComponent<CheckForAxe>();
            target.ActivationTarget = true;
            target.ActiveTarget = Kit.Blank<Material>("TargetActive");
            target.LinkedTargetImage = Kit.Obj("TargetImage", piece.transform, true, typeof(MeshRenderer));
            // Game.LiveTargets finds these images by their LiveTargets tag, so throw and show
            // number the images rather than the pieces.
            target.LinkedTargetImage.tag = "LiveTargets";
            target.LinkedTargetImage.GetComponent<MeshRenderer>().material = Kit.Blank<Material>("TargetMat");
            target.OverlayLines = Kit.Obj("Overlay", piece.transform, true, typeof(MeshRenderer));
            // StickParent is the stick on falling boards and the board itself otherwise.
            target.StickParent = parent.gameObject;
            target.ComboTextObj = Kit.Effect("ComboText");
            target.WhiteRings = Kit.Effect("WhiteRings");
            // Each target gets its own Smash prefab.
            target.SmashThis = Smash();
        }

        static void Skull(GameObject board, Vector3 at)
        {
            GameObject piece = Piece("Skull", board.transform, at);
            CheckForBadAxe skull = piece.AddComponent<CheckForBadAxe>();
            skull.ActivationTarget = true;
            skull.ActiveTarget = Kit.Blank<Material>("SkullActive");
            // The skull image is not tagged LiveTargets, so skulls never get a throw number; show
            // finds them by CheckForBadAxe instead.
            skull.LinkedTargetImage = Kit.Obj("SkullImage", piece.transform, true, typeof(MeshRenderer));
            skull.OverlayLines = Kit.Obj("SkullOverlay", piece.transform, true, typeof(MeshRenderer));
            // SkullOnlyImage (1) is an extra renderer that is not passed to the skull component.
            Kit.Obj("SkullOnlyImage (1)", piece.transform, true, typeof(MeshRenderer));
            skull.StickParent = board;
            skull.ComboTextObj = Kit.Effect("ComboText");
            skull.SmashThis = Smash();
        }

        /// <summary>The broken target: its slices are pushed apart, then it is gone.</summary>
        static GameObject Smash()
        {
            return Kit.Prefab("Smash", root =>
            {
                root.AddComponent<ExplodePlayer>();
                for (int i = 0; i < 2; i++)
                {
                    // Two slices sit at x -0.5 and 0.5. Each is a 0.5 trigger cube with a
                    // Rigidbody and is tagged Slice.
                    GameObject slice = Kit.Obj("Slice" + i, root.transform, new Vector3(i - 0.5f, 0f, 0f), typeof(BoxCollider), typeof(Rigidbody));
                    slice.tag = "Slice";
                    slice.GetComponent<BoxCollider>().isTrigger = true;
                    slice.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
                }
            });
        }

        /// <summary>
        /// A boss board: a score goal, its axes and rings Ring0 (the centre) to Ring4 around the
        /// point where the handle lands when the board's centre is aimed at. The rings lie in the
        /// face's depth and are made after it, so a weapon touches the face first. Every third
        /// boss has a skull beside its face, and every third from the fourth moves up and down.
        /// </summary>
        static GameObject Boss(string name, int goal, int axes, int index)
        {
            return Kit.Prefab(name, root =>
            {
                root.tag = "TargetParent";
                root.transform.position = new Vector3(0f, 0f, 11.09f);
                // The goal and the axe count live on components of the boss root.
                root.AddComponent<TargetScoreNeeded>().TargetScoreRequired = goal;
                root.AddComponent<AxesAllowed>().NumberOfAxesAllowed = axes;
                // The face sits 0.5 below the root centre and is resized to 4 by 5.
                GameObject face = Piece("BossTarget", root.transform, new Vector3(0f, -0.5f, -0.5f));
                face.GetComponent<BoxCollider>().size = new Vector3(4f, 5f, 0.6f);
                // MySizeChild is pointed at the face with a scale of 1 on each axis.
                MySizeChild size = root.AddComponent<MySizeChild>();
                size.MyChildSize = face;
                size.XSize = 1f;
                size.YSize = 1f;
                size.ZSize = 1f;
                for (int i = 0; i < 5; i++)
                {
                    GameObject ring = Kit.Obj("Ring" + i, root.transform, new Vector3(0f, -1.3f, -0.5f), typeof(BoxCollider));
                    ring.tag = "Ring" + i;
                    BoxCollider box = ring.GetComponent<BoxCollider>();
                    box.isTrigger = true;
                    // Each ring is 0.6 wider than the last, from 0.6 across for Ring0 to 3.0 for
                    // Ring4. All are centred on one point, so a handle inside Ring0 is also inside
                    // every larger ring.
                    box.size = new Vector3(0.6f * (i + 1), 0.6f * (i + 1), 0.6f);
                }
                // Boss2, Boss5, Boss8 and so on get a skull at (-2.8, 2, -0.5), beside the face.
                if (index % 3 == 2)
                {
                    Skull(root, new Vector3(-2.8f, 2f, -0.5f));
                }
                // Boss3, Boss6 and later multiples of 3 slide up a distance of 1 with a 4-second
                // journey, while Boss0 stays still.
                if (index % 3 == 0 && index > 0)
                {
                    MovingPlatformBoss slide = root.AddComponent<MovingPlatformBoss>();
                    slide.Forward = false;
                    slide.Up = true;
                    slide.Distance = 1f;
                    slide.SecondsForJourney = 4f;
                }
            });
        }
    }
}
