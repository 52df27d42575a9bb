using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The game's flows, each played through the scenes as a player would.</summary>
    public class GameTests
    {
        // ---- helpers: open a board, aim, throw, read the round ----

        /// <summary>A fresh session at the menu, switches on, Progress set, then the game scene as after <paramref name="round"/> boards.</summary>
        internal static void Open(int progress = 1, int round = 0, int seed = 7, params string[] switches)
        {
            Session.Start();
            Session.Do("seed " + seed, "wait 2");
            foreach (string name in switches)
            {
                // A name with a leading "-" switches that test off, and any other name switches it
                // on.
                Session.Do(name.StartsWith("-") ? "ab " + name.Substring(1) + " off" : "ab " + name + " on");
            }
            // Progress is written before the game scene loads, so the board is dealt for that
            // level.
            PlayerPrefs.SetInt("Progress", progress);
            // Loading the game scene counts one more board, so round 3 reads back as RoundCounter
            // 4.
            GameManager.RoundCounter = round;
            // From round 9 the boss board is built later: it is still missing at 0.2 s and present
            // by 1.6 s, so boss boards get the longer wait.
            Session.Do("scene TheGame", round >= 9 ? "wait 1.6" : "wait 0.3");
        }

        /// <summary>A tap at the screen point of a world position.</summary>
        internal static void Aim(Vector3 world, float wait = 0.4f)
        {
            Vector3 p = Play.Game.ScreenPoint(world);
            // Invariant formatting keeps a '.' decimal point under any culture, which the tap and
            // wait commands need in order to parse.
            Session.Do(FormattableString.Invariant($"tap {p.x} {p.y}"), FormattableString.Invariant($"wait {wait}"));
        }

        internal static Vector3 Target(int n = 1)
        {
            // n counts from 1, and an n above the number of live targets throws.
            return Play.Game.LiveTargets()[n - 1].transform.position;
        }

        internal static void Hit(int n = 1)
        {
            // A scripted throw at the nth live target. The flows treat it as a centre hit: one
            // such hit already sets PerfectHit1.
            Session.Do("throw " + n, "wait 0.4");
        }

        /// <summary>Half a unit to the side of a target's centre: a hit, never a perfect one.</summary>
        internal static void Edge(int n = 1)
        {
            // 0.5 units off centre still hits the target but never counts as perfect.
            Aim(Target(n) + new Vector3(0.5f, 0f, 0f));
        }

        /// <summary>Above every target: the axe strikes the back board.</summary>
        internal static void Miss()
        {
            // 3.5 units up clears every target. The shorter wait is enough because nothing sticks.
            Aim(Target() + new Vector3(0f, 3.5f, 0f), 0.2f);
        }

        internal static void MissAll()
        {
            // The budget is read once, so exactly that many misses are thrown while AxesThisRound
            // counts down.
            for (int i = AxeManager.AxesThisRound; i > 0; i--)
            {
                Miss();
            }
        }

        /// <summary>Throws at the first live target until the board is clear.</summary>
        internal static void Clear()
        {
            // The cap of 12 throws stops a board that never clears from looping forever; the
            // assert below then fails instead.
            for (int i = 0; i < 12 && Play.Game.LiveTargets().Length > 0; i++)
            {
                Hit();
            }
            Assert.Empty(Play.Game.LiveTargets());
        }

        internal static Vector3 BossCentre()
        {
            // The boss board's root carries the TargetParent tag, and its centre is the inner
            // ring.
            return GameObject.FindGameObjectWithTag("TargetParent").transform.position;
        }

        internal static GameObject Active(string name)
        {
            return EngineHost.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal static string Label(string name)
        {
            return Session.Find(name).GetComponent<Text>().text;
        }

        internal static int Loads()
        {
            // This counts every load since the session started: 1 after Open, 2 after one reload
            // or next board.
            return EngineHost.Log.Count(l => l == "[Scene] TheGame loaded");
        }

        /// <summary>The run ended in one game over: one failure logged and no second-chance offer left.</summary>
        internal static void FailedOnce()
        {
            Assert.NotNull(Active("GameOverPanel"));
            Assert.Null(Active("ContinuePanel"));
            // Exactly one failure event is allowed; a second one means the board failed twice.
            Assert.Equal(1, EngineHost.Log.Count(l => l == "[Analytics] Flurry event Fails"));
        }

        internal static int IconsLit()
        {
            // Only icons above 0.9 alpha count, so spent, dimmed icons are left out.
            return EngineHost.SceneObjects.Count(o => o.name.StartsWith("AxeIcon") && o.activeInHierarchy && o.GetComponent<Image>().color.a > 0.9f);
        }

        // ---- the flows ----

        [Fact]
        public void ATapThrowsTheChosenWeaponThatSticksAndScoresWithCombo()
        {
            Session.Start();
            Session.Do("seed 7", "wait 4");
            // The weapon is chosen before Play, and its thrown object is then found as
            // "KatanaBlade".
            PlayerPrefs.SetString("CurrentAxeName", "Katana");
            Session.Do("press Play", "wait 1");

            int targets = Play.Game.LiveTargets().Length;
            Assert.Equal("TheGame", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.True(targets >= 3);
            Assert.Equal(targets, GameManager.TargetsThisLevel);
            // At progress 1 the budget is the live targets plus 3.
            Assert.Equal(targets + 3, AxeManager.AxesThisRound);
            // At most 11 icons show, so a budget of 12 or more still lights 11.
            Assert.Equal(Math.Min(targets + 3, 11), IconsLit());

            Hit();
            GameObject blade = Session.Find("KatanaBlade");
            Assert.True(blade.GetComponent<SwitchRigidbody>().Secured);
            Assert.Equal("TargetParent", blade.transform.root.tag);
            // The first hit of a combo scores 5.
            Assert.Equal(5, GameManager.Score);
            Assert.Equal(targets - 1, GameManager.TargetsThisLevel);
            Assert.Equal(targets + 2, AxeManager.AxesThisRound);

            Hit();
            // The second hit in a row scores 10 more, so the total is 5 + 10 = 15.
            Assert.Equal(15, GameManager.Score);
            Assert.Equal("15", Label("Score"));
            // Exactly one of the two cheer labels is shown; Single throws if both or neither are.
            string cheer = new[] { Active("Cheer1"), Active("Cheer2") }.Where(o => o != null).Select(o => o.GetComponent<Text>().text).Single();
            Assert.Contains(cheer, GameManager.Instance.PosWords);
            Assert.False(string.IsNullOrEmpty(cheer));
            Assert.Equal(Math.Min(targets + 1, 11), IconsLit());
        }

        [Fact]
        public void AClearedBoardIsTalliedAndTheNextRoundDealt_WithTheAdAfterRoundFive()
        {
            // Round 3 loads as board 4, so clearing it leads to board 5 with no ad yet.
            Open(round: 3);
            Assert.Equal(4, GameManager.RoundCounter);
            Clear();
            Assert.True(GameManager.LevelPassed);
            int score = GameManager.Score;
            Assert.Equal(score.ToString(), Label("RoundScore"));
            // The next board is loaded 1.5 s after the clear.
            Session.Do("wait 1.5");
            Assert.Equal(2, Loads());
            Assert.Equal(5, GameManager.RoundCounter);
            Assert.False(GameManager.LevelPassed);
            Assert.Equal(Play.Game.LiveTargets().Length, GameManager.TargetsThisLevel);
            Assert.False(Session.Logged("[Ads] interstitial shown"));

            Clear();
            Session.Do("wait 1.5");
            // The interstitial first shows when board 5 is cleared.
            Assert.True(Session.Logged("[Ads] interstitial shown"));
            Assert.Equal(3, Loads());
            Assert.Equal(6, GameManager.RoundCounter);
        }

        [Fact]
        public void OutOfAxesOffersASecondChanceWhoseCountdownEndsTheRun()
        {
            Open();
            Hit();
            MissAll();
            // The offer is not open 2.2 s after the last miss, but it is open by 2.5 s.
            Session.Do("wait 2.2");
            Assert.Null(Active("ContinuePanel"));
            Session.Do("wait 0.3");
            Assert.NotNull(Active("ContinuePanel"));
            Session.Do("wait 3");
            float fill = Session.Find("ContinueFill").GetComponent<Image>().fillAmount;
            // Three seconds into the countdown the fill sits between 0.3 and 0.6. By six seconds
            // the run has ended.
            Assert.InRange(fill, 0.3f, 0.6f);
            Assert.Null(Active("GameOverPanel"));
            Session.Do("wait 3");
            Assert.Null(Active("ContinuePanel"));
            Assert.NotNull(Active("GameOverPanel"));
            Assert.True(GameManager.LevelFailed);
            // The best score is the 5 from the single hit.
            Assert.Equal(5, PlayerPrefs.GetInt("BestScore"));
            Assert.True(Session.Logged("[Ads] interstitial shown"));
        }

        [Fact]
        public void ContinueWatchesTheAdThenReplaysTheSameBoardOnce()
        {
            Open(round: 2);
            string board = GameManager.Instance.CurrentTargetBoard.name;
            int targets = GameManager.TargetsThisLevel;
            int axes = AxeManager.AxesThisRound;
            Hit();
            MissAll();
            // The 2.7 s wait lets the offer open (it appears by 2.5 s) before Continue is pressed.
            Session.Do("wait 2.7", "press Continue", "wait 0.3");
            Assert.True(Session.Logged("[Ads] rewarded ad WatchToContinue played to its end"));
            Assert.Equal(2, Loads());
            Assert.Equal(board, GameManager.Instance.CurrentTargetBoard.name);
            // The replay reloads the same board without counting another one, so the counter stays
            // at 3.
            Assert.Equal(3, GameManager.RoundCounter);
            Assert.Equal(targets, GameManager.TargetsThisLevel);
            Assert.Equal(axes, AxeManager.AxesThisRound);
            // The score from before the failure is kept.
            Assert.Equal(5, GameManager.Score);

            MissAll();
            // A second run-out on the replayed board gets no offer and goes straight to game over.
            Session.Do("wait 3.8");
            Assert.Null(Active("ContinuePanel"));
            Assert.NotNull(Active("GameOverPanel"));
        }

        [Fact]
        public void UnderSkullsAreObstaclesASkullHitBreaksOnlyTheCombo()
        {
            Open(switches: "SkullsAreObstaclesMode");
            GameObject skull = Session.Find("Skull");
            Assert.NotNull(skull);
            Hit();
            Assert.Equal(1, GameManager.ComboCount);
            int axes = AxeManager.AxesThisRound;
            // A skull hit costs one axe and the combo, but it neither stops throwing nor hides the
            // skull.
            Aim(skull.transform.position);
            Assert.Equal(0, GameManager.ComboCount);
            Assert.Equal(axes - 1, AxeManager.AxesThisRound);
            Assert.False(GameManager.AxeStop);
            Assert.True(Session.Find("SkullImage").GetComponent<MeshRenderer>().enabled);
            int score = GameManager.Score;
            Hit();
            // After the skull the combo starts over, so the next hit scores the base 5.
            Assert.Equal(score + 5, GameManager.Score);
        }

        [Fact]
        public void TheBossAfterNineBoardsIsPassedAndRaisesTheLevel()
        {
            Session.Start();
            Session.Do("seed 7", "wait 2");
            GameManager.RoundCounter = 9;
            // Straight after the load the boss caption is showing but the boss board is not built
            // yet.
            Session.Do("scene TheGame", "wait 0.2");
            Assert.NotNull(Active("BossText"));
            Assert.False(GameManager.BossGenerated);
            Session.Do("wait 1.4");
            Assert.True(GameManager.BossGenerated);
            GameObject board = GameManager.Instance.CurrentTargetBoard;
            int goal = board.GetComponent<TargetScoreNeeded>().TargetScoreRequired;
            Assert.Equal(goal, GameManager.Instance.TargetScoreToGet);
            Assert.Equal(board.GetComponent<AxesAllowed>().NumberOfAxesAllowed, AxeManager.AxesThisRound);
            Assert.NotNull(Active("BossGoal"));

            // The loop also stops when the axes run out, so a boss that is never passed cannot
            // spin forever.
            while (!GameManager.LevelPassed && AxeManager.AxesThisRound > 0)
            {
                Aim(BossCentre());
            }
            Assert.True(GameManager.FreshTargetScore >= goal);
            Assert.Equal(2, PlayerPrefs.GetInt("Progress"));
            // The colour choice rises together with Progress.
            Assert.Equal(2, PlayerPrefs.GetInt("ColorChosen"));
            Session.Do("wait 2.6");
            Assert.NotNull(Active("LevelUpMessage"));
            int coins = PlayerPrefs.GetInt("Coins");
            // A boss pass pays between 20 and 25 coins.
            Assert.InRange(coins, 20, 25);
            Assert.Equal("+" + coins, Label("GiveCoinsText"));
            Assert.Equal(GameManager.Score, PlayerPrefs.GetInt("BestScore"));
            // Passing into level 2 opens no rate panel; that panel belongs to levels 3 and 9.
            Assert.Null(Active("RatePanel"));
            Session.Do("wait 2.5");
            Assert.Equal(2, Loads());
            Assert.False(GameManager.BossGenerated);
            // After a level-up the board counter starts again at 1.
            Assert.Equal(1, GameManager.RoundCounter);
            Assert.Equal(2, PlayerPrefs.GetInt("Progress"));
        }

        [Fact]
        public void TwoPerfectHitsStartFrenzyThatTurnsSkullsAndEndsAfter5_3s()
        {
            Open(switches: new[] { "PerfectFrenzyMode", "SkullsAreObstaclesMode" });
            int score = GameManager.Score;
            Hit();
            Assert.True(GameManager.PerfectHit1);
            Assert.False(GameManager.FrenzyMode);
            Hit();
            Assert.True(GameManager.FrenzyMode);
            Assert.Equal("HitAlready", Session.Find("SkullImage").tag);
            Assert.Null(Session.Find("SkullOnlyImage (1)"));
            // Two hits add 25 here, against 15 for the same two hits without frenzy in the first
            // flow.
            Assert.Equal(score + 5 + 10 + 10, GameManager.Score);
            // Frenzy is still on at 4.6 s and off by 5.6 s, which brackets its 5.3 s length.
            Session.Do("wait 4.6");
            Assert.True(GameManager.FrenzyMode);
            Session.Do("wait 1");
            Assert.False(GameManager.FrenzyMode);
            // When frenzy ends, the perfect-hit streak is reset too.
            Assert.False(GameManager.PerfectHit1);
        }

        [Fact]
        public void TheTimerFromLevelTwoDrainsAndItsEndFailsTheBoard()
        {
            Open(progress: 1, switches: "TimerMode");
            // At level 1 no timer shows even with its switch on.
            Assert.Null(Active("Timer"));

            Open(progress: 2, switches: "TimerMode");
            // With ads off there is no second-chance offer, so the timer's end fails the board
            // directly.
            Session.Do("ads off");
            Image timer = Active("Timer").GetComponent<Image>();
            // A board with fewer than 5 targets drains 0.01 per tick, and a larger one 0.006.
            float perTick = GameManager.TargetsThisLevel < 5 ? 0.01f : 0.006f;
            float full = timer.fillAmount;
            Session.Do("wait 5");
            // Five seconds is 50 ticks, give or take one. At 0.01 per tick that is a drain of 0.49
            // to 0.51.
            Assert.InRange(full - timer.fillAmount, 49 * perTick, 51 * perTick);
            Assert.False(GameManager.LevelFailed);
            Session.Do("wait 17");
            // The timer's end zeroes the axes and fails the board once.
            Assert.Equal(0, AxeManager.AxesThisRound);
            Assert.True(GameManager.LevelFailed);
            FailedOnce();

            Open(progress: 2, switches: "TimerMode");
            // With ads on, the end of the timer opens the offer instead.
            Session.Do("wait 14");
            Assert.NotNull(Active("ContinuePanel"));
            Session.Do("press NoThanks", "wait 9");
            FailedOnce();

            Open(progress: 2, switches: "TimerMode");
            MissAll();
            // A run-out that was declined must not be failed again when the timer later runs out.
            Session.Do("wait 3", "press NoThanks", "wait 17");
            FailedOnce();
        }

        [Fact]
        public void GameOverPostsTheBestScoreAndHomeResetsTheRun()
        {
            Open(round: 4, switches: "SkinsMode");
            Session.Do("ads off");
            Hit();
            MissAll();
            Session.Do("wait 3.7");
            Assert.NotNull(Active("GameOverPanel"));
            Assert.Equal(5, PlayerPrefs.GetInt("BestScore"));
            Assert.Equal(5, Client.Instance.BestPosted);
            Assert.Equal("5", Label("FinalScore"));
            Assert.Equal("5", Label("BestScore"));
            Session.Do("press Leaderboard");
            Assert.True(Session.Logged("[Client] leaderboard shown, best 5"));

            Assert.NotNull(Active("GameOverAxes"));
            Session.Do("press Home", "wait 0.1");
            Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // Home clears the score and sets the counter to 0, whereas Try Again restarts at 1.
            Assert.Equal(0, GameManager.Score);
            Assert.Equal(0, GameManager.RoundCounter);
        }
    }

    /// <summary>The rules the jobs rest on, related cases in sequence.</summary>
    public class GameRuleTests
    {
        static void Open(int progress = 1, int round = 0, int seed = 7, params string[] switches)
        {
            GameTests.Open(progress, round, seed, switches);
        }

        static GameObject Active(string name)
        {
            return GameTests.Active(name);
        }

        /// <summary>Out of axes on a board with one target hit, waiting for the board to fail.</summary>
        static void RunOut()
        {
            GameTests.Hit();
            GameTests.MissAll();
            Session.Do("wait 2.7");
        }

        /// <summary>Off the boss's face: no ring, no points.</summary>
        static void BossMiss()
        {
            GameTests.Aim(GameTests.BossCentre() + new Vector3(3f, 0f, 0f), 0.2f);
        }

        static void BossPass()
        {
            while (!GameManager.LevelPassed && AxeManager.AxesThisRound > 0)
            {
                GameTests.Aim(GameTests.BossCentre());
            }
            Assert.True(GameManager.LevelPassed);
        }

        [Fact]
        public void AxeBudgetIsLiveTargetsPlusAMarginByProgressBandAndAxeReduction()
        {
            // Each case is (progress, switch, margin). The margin steps 3, 2, 1, 0 across progress
            // 1, 5, 12 and 40. With AxeReductionMode off it only falls to 2 at progress 40.
            var cases = new[] { (1, "", 3), (5, "", 2), (12, "", 1), (40, "", 0), (1, "-AxeReductionMode", 3), (40, "-AxeReductionMode", 2) };
            foreach (var (progress, reduction, margin) in cases)
            {
                Open(progress, switches: reduction == "" ? new string[0] : new[] { reduction });
                Assert.Equal(Play.Game.LiveTargets().Length, GameManager.TargetsThisLevel);
                Assert.Equal(GameManager.TargetsThisLevel + margin, AxeManager.AxesThisRound);
            }
        }

        [Fact]
        public void ComboPointsResetOnAMiss_AndTheLastAxeEarnsABonusWhileTargetsRemain()
        {
            // Seed 9 deals at least four targets, which the sequence below needs.
            Open(seed: 9);
            Assert.True(GameManager.TargetsThisLevel >= 4);
            GameTests.Hit();
            Assert.Equal(5, GameManager.Score);
            GameTests.Miss();
            Assert.Equal(0, GameManager.ComboCount);
            GameTests.Hit();
            Assert.Equal(10, GameManager.Score);
            // A tap at this screen point also breaks the combo.
            Session.Do("tap 540 200", "wait 0.4");
            Assert.Equal(0, GameManager.ComboCount);
            // All but one axe is spent so that the next throw is the last one.
            while (AxeManager.AxesThisRound > 1)
            {
                GameTests.Miss();
            }
            int left = GameManager.TargetsThisLevel;
            GameTests.Hit();
            Assert.Equal(left - 1, GameManager.TargetsThisLevel);
            Assert.Equal(1, AxeManager.AxesThisRound);
            // A last axe that hits while targets remain gives one axe back, so one is still left
            // and the board does not fail.
            Assert.NotNull(Session.Find("PlusOneAxe(Clone)"));
            Session.Do("wait 0.3");
            Assert.Equal(1, GameTests.IconsLit());
            Session.Do("wait 2.5");
            Assert.False(GameManager.LevelFailed);
            Assert.Null(Active("ContinuePanel"));

            GameTests.Clear();
            // The axe given back is spent by the clearing throws, so the budget ends at 0.
            Assert.Equal(0, AxeManager.AxesThisRound);
            Assert.True(GameManager.LevelPassed);
        }

        [Fact]
        public void SkullHitWithObstaclesOffZeroesAxesAndComboAndFailsTheBoard()
        {
            Open(switches: "SkullsAreObstaclesMode");
            // The switch is turned off after the board is built, so the skull is there but a hit
            // on it now ends the round.
            Session.Do("ab SkullsAreObstaclesMode off", "ads off");
            GameTests.Hit();
            Assert.Equal(1, GameManager.ComboCount);
            GameTests.Aim(Session.Find("Skull").transform.position);
            Assert.Equal(0, AxeManager.AxesThisRound);
            Assert.Equal(0, GameManager.ComboCount);
            Assert.False(Session.Find("SkullImage").GetComponent<MeshRenderer>().enabled);
            int score = GameManager.Score;
            // A throw after the skull scores nothing.
            Session.Do("throw 1", "wait 2.5");
            Assert.Equal(score, GameManager.Score);
            Assert.Equal(0, AxeManager.AxesThisRound);
            Session.Do("wait 1");
            Assert.True(GameManager.LevelFailed);
            Assert.NotNull(Active("GameOverPanel"));

            // An axe already in flight that lands after the skull earns no extra axe: the board fails once.
            foreach (string ads in new[] { "ads off", "ads on" })
            {
                Open(switches: "SkullsAreObstaclesMode");
                Session.Do("ab SkullsAreObstaclesMode off", ads);
                GameTests.Hit();
                Vector3 p = Play.Game.ScreenPoint(Session.Find("Skull").transform.position);
                // The second throw is already in flight when the skull is hit.
                Session.Do(FormattableString.Invariant($"tap {p.x} {p.y}"), "throw 2", "wait 3", "press NoThanks", "wait 9");
                GameTests.FailedOnce();
            }
        }

        [Fact]
        public void APerfectHitIsACentreHitNotAnEdgeHit_ForAxeBackAndForTheFrenzyStreak()
        {
            Open(switches: "PerfectAxeBackMode");
            int axes = AxeManager.AxesThisRound;
            GameTests.Edge();
            Assert.Equal(axes - 1, AxeManager.AxesThisRound);
            Assert.False(GameManager.AxeStop);
            GameTests.Hit();
            // The count stays at axes - 1 because the centre hit's axe is given back. AxeStop
            // holds throws until the returning axe arrives.
            Assert.Equal(axes - 1, AxeManager.AxesThisRound);
            Assert.True(GameManager.AxeStop);
            Session.Do("wait 1.1");
            Assert.NotNull(Session.Find("ReturningAxe(Clone)"));
            Session.Do("wait 0.4");
            // Throwing resumes by 1.5 s after the hit.
            Assert.False(GameManager.AxeStop);

            Open(seed: 9, switches: "PerfectFrenzyMode");
            Assert.True(GameManager.TargetsThisLevel >= 4);
            GameTests.Hit();
            Assert.True(GameManager.PerfectHit1);
            GameTests.Edge();
            // An edge hit breaks the perfect streak.
            Assert.False(GameManager.PerfectHit1);
            GameTests.Hit();
            Assert.False(GameManager.FrenzyMode);
            // It then takes two fresh centre hits to start frenzy.
            GameTests.Hit();
            Assert.True(GameManager.FrenzyMode);
        }

        [Fact]
        public void BossRingsScoreTenWithADoubleCentre_AndTimeSlowsNearTheGoal()
        {
            // With double damage off the goal is 40 and every ring scores 10.
            Open(round: 9, switches: "-BossDoubleDamageMode");
            Assert.Equal(40, GameManager.Instance.TargetScoreToGet);
            GameTests.Aim(GameTests.BossCentre());
            Assert.Equal(10, GameManager.FreshTargetScore);
            Assert.Equal(1f, Time.timeScale);
            // 1.35 units off centre is still a ring: 10 + 10 = 20.
            GameTests.Aim(GameTests.BossCentre() + new Vector3(1.35f, 0f, 0f));
            Assert.Equal(20, GameManager.FreshTargetScore);
            Assert.Equal(1f, Time.timeScale);
            Session.Do("ab BossDoubleDamageMode on");
            GameTests.Aim(GameTests.BossCentre());
            // With double damage on, the centre scores 20 and takes the total from 20 to the goal
            // of 40. Time then runs at half speed.
            Assert.Equal(0.5f, Time.timeScale);
            Assert.Equal(40, GameManager.FreshTargetScore);
            Assert.Equal(40, GameManager.Score);
            Assert.True(GameManager.LevelPassed);
            // Three throws are spent, and 5 axes remain.
            Assert.Equal(5, AxeManager.AxesThisRound);
        }

        [Fact]
        public void ABossPassRaisesProgressAndColourByOne_AtTheLastAxeAndUnderWorldAndSkins()
        {
            Open(round: 9);
            GameTests.Aim(GameTests.BossCentre());
            while (AxeManager.AxesThisRound > 1)
            {
                BossMiss();
            }
            // The pass still counts when it is made with the last axe.
            GameTests.Aim(GameTests.BossCentre());
            Session.Do("wait 2");
            Assert.True(GameManager.LevelPassed);
            Assert.Equal(2, PlayerPrefs.GetInt("Progress"));
            Assert.Equal(2, PlayerPrefs.GetInt("ColorChosen"));
            Assert.NotNull(Active("LevelUpFlash"));
            // Without their switches, neither reward shows.
            Assert.Null(Active("WorldReward"));
            Assert.Null(Active("SkinReward"));
            Session.Do("wait 1");
            Assert.Equal(GameManager.Score, PlayerPrefs.GetInt("BestScore"));

            Open(round: 9, switches: new[] { "WorldBuilderMode", "SkinsMode" });
            BossPass();
            Session.Do("wait 3");
            // Under WorldBuilderMode and SkinsMode, Progress and colour still rise by exactly one.
            Assert.Equal(2, PlayerPrefs.GetInt("Progress"));
            Assert.Equal(2, PlayerPrefs.GetInt("ColorChosen"));

            Open(round: 9, switches: new[] { "FourBoardstoBossMode", "WorldBuilderMode" });
            BossPass();
            // Under FourBoardstoBossMode the world reward has to be taken before the next board
            // loads.
            Session.Do("wait 3", "press TakeWorldReward", "wait 4");
            Assert.Equal(2, GameTests.Loads());
            Assert.False(GameManager.BossGenerated);
        }

        [Fact]
        public void TheRatePanelOpensAtLevelsThreeAndNine_RateOpensTheStore()
        {
            // Passing from level 2 into 3 opens the rate panel, and it opens ahead of the level-up
            // message.
            Open(progress: 2, round: 9);
            BossPass();
            Session.Do("wait 3.8");
            Assert.NotNull(Active("RatePanel"));
            Assert.Null(Active("LevelUpMessage"));
            Session.Do("press Rate", "wait 1");
            // Rate logs a store link.
            Assert.True(Session.Logged("[OpenURL] https://play.google.com/store/apps/details?id="));
            Assert.Null(Active("RatePanel"));
            Assert.NotNull(Active("LevelUpMessage"));

            // Passing from level 8 into 9 opens the panel again.
            Open(progress: 8, round: 9);
            BossPass();
            Session.Do("wait 3.8", "press NotNow", "wait 1");
            Assert.Null(Active("RatePanel"));
            Assert.NotNull(Active("LevelUpMessage"));
            // Not Now opens no link.
            Assert.False(Session.Logged("[OpenURL]"));
            Assert.Equal(9, PlayerPrefs.GetInt("Progress"));

            // Without the full-page ad test no rate panel opens, and the level-up goes on.
            Open(progress: 2, round: 9, switches: new[] { "-FullPageAdAfterBossMode" });
            BossPass();
            Session.Do("wait 3.8");
            Assert.Null(Active("RatePanel"));
            Assert.NotNull(Active("LevelUpMessage"));
        }

        [Fact]
        public void ABossFailsWhenAxesRunOutBelowTheGoal_AndAContinueBringsItBackOnce()
        {
            Open(round: 9);
            GameTests.Aim(GameTests.BossCentre());
            while (AxeManager.AxesThisRound > 0)
            {
                BossMiss();
            }
            Session.Do("wait 1.7");
            Assert.NotNull(Active("ContinuePanel"));
            // Continue rebuilds the boss with its full axe budget and a boss score of 0.
            Session.Do("press Continue", "wait 1.7");
            Assert.True(GameManager.BossGenerated);
            Assert.Equal(GameManager.Instance.CurrentTargetBoard.GetComponent<AxesAllowed>().NumberOfAxesAllowed, AxeManager.AxesThisRound);
            Assert.Equal(0, GameManager.FreshTargetScore);

            while (AxeManager.AxesThisRound > 0)
            {
                BossMiss();
            }
            // A second boss failure gets no offer, and Progress stays at 1.
            Session.Do("wait 2.7");
            Assert.Null(Active("ContinuePanel"));
            Assert.NotNull(Active("GameOverPanel"));
            Assert.False(GameManager.LevelPassed);
            Assert.Equal(1, PlayerPrefs.GetInt("Progress"));

            Open(progress: 3, round: 9);
            Session.Do("ads off");
            // At progress 3 the boss carries a skull. Hitting it fails the boss while axes remain.
            GameTests.Aim(Session.Find("Skull").transform.position, 3.5f);
            Assert.True(GameManager.BossFailed);
            Assert.True(AxeManager.AxesThisRound > 0);
            Assert.NotNull(Active("GameOverPanel"));
        }

        [Fact]
        public void TheRunEndsWhenTheSecondChanceIsDeclinedSkippedOrUnavailable_OrRestartsUnderItsSwitch()
        {
            Open(round: 2);
            // A player with NoAds set who declines the offer gets no interstitial.
            PlayerPrefs.SetInt("NoAds", 1);
            RunOut();
            Session.Do("press NoThanks");
            Assert.NotNull(Active("GameOverPanel"));
            Assert.False(Session.Logged("[Ads] interstitial"));

            Open(round: 2);
            // An ad closed early grants nothing: no reload, and the run ends.
            Session.Do("ads skip");
            RunOut();
            Session.Do("press Continue", "wait 0.5");
            Assert.True(Session.Logged("[Ads] rewarded ad WatchToContinue closed early"));
            Assert.Equal(1, GameTests.Loads());
            Assert.NotNull(Active("GameOverPanel"));

            Open(round: 2);
            // With no ad available, no offer opens and game over follows within 1 s.
            Session.Do("ads off");
            RunOut();
            Assert.Null(Active("ContinuePanel"));
            Session.Do("wait 1");
            Assert.NotNull(Active("GameOverPanel"));

            // Under this switch, declining restarts the run at board 1 with a score of 0.
            Open(round: 2, switches: "RestartAfter2ndChanceMode");
            RunOut();
            Session.Do("press NoThanks", "wait 0.2");
            Assert.Equal(2, GameTests.Loads());
            Assert.Equal(1, GameManager.RoundCounter);
            Assert.Equal(0, GameManager.Score);
            Assert.Null(Active("GameOverPanel"));
        }

        [Fact]
        public void GameOverKeepsAHigherBestScore_ShowsConfettiUnderItsSwitch_AndTryAgainRestarts()
        {
            Open(round: 4, switches: "PositiveLossCelebrationMode");
            // A stored best of 500 outranks this run's score and is what gets posted.
            PlayerPrefs.SetInt("BestScore", 500);
            Session.Do("ads off");
            RunOut();
            Session.Do("wait 1");
            Assert.NotNull(Active("GameOverPanel"));
            Assert.NotNull(Active("DeathConfetti"));
            // Under this switch the Home button is hidden.
            Assert.Null(Active("Home"));
            Assert.Equal(500, PlayerPrefs.GetInt("BestScore"));
            Assert.Equal(500, Client.Instance.BestPosted);

            Session.Do("press TryAgain", "wait 0.2");
            Assert.Equal(2, GameTests.Loads());
            Assert.Equal(0, GameManager.Score);
            Assert.Equal(1, GameManager.RoundCounter);
            Assert.Null(Active("GameOverPanel"));
            // Try Again deals a fresh board with the level 1 margin of 3.
            Assert.Equal(GameManager.TargetsThisLevel + 3, AxeManager.AxesThisRound);
        }

        [Fact]
        public void ProgressDotsFollowTheRound_AndTheCoinLabelShortensThousands()
        {
            Open(round: 2);
            Image[] dots = Enumerable.Range(0, 3).Select(i => Session.Find("Dot" + i).GetComponent<Image>()).ToArray();
            // Round 2 loads as board 3: two dots are done and the third is still gray.
            Assert.Equal(new[] { Color.green, Color.green, Color.gray }, dots.Select(d => d.color));
            Assert.Null(Active("DotBehind2"));
            GameTests.Clear();
            Assert.Equal(Color.green, dots[2].color);
            Assert.NotNull(Active("DotBehind2"));

            // Thousands are cut to two decimals, not rounded (4567 shows as "4,56k"), with a comma
            // as separator. Values under 1000 stay plain.
            foreach (var (coins, label) in new[] { (12345, "12,34k"), (4567, "4,56k"), (999, "999") })
            {
                PlayerPrefs.SetInt("Coins", coins);
                Session.Do("wait 0.1");
                Assert.Equal(label, GameTests.Label("Cash"));
            }
        }
    }
}
