/*
 * Exercises the menu's side panels through the test session: buying and picking weapons, skin
 * rewards, world builder rewards after a boss, challenge levels, the marketing scene's options and
 * the remove-ads purchase. Most tests set preferences or ab switches before the menu wait of about
 * 4 s. They then press buttons and check preferences, colours, sprites, interactability and log
 * lines. Store outcomes come from static StoreTestAnswers flags; try/finally puts them back, so
 * other tests meet the default declined payment.
 */
using System;
using System.Linq;
using Assets.ZplayMediationSDK.Scripts;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The panels: weapons, skins, world builder, challenges, marketing, remove ads.</summary>
    public class PanelTests
    {
        /// <summary>
        /// Image colours the skin panel gives to locked skins (Off) and to the chosen skin (On).
        /// Unlocked skins that are not chosen stay white.
        /// </summary>
        static readonly Color Off = new Color(0.4f, 0.4f, 0.4f, 1f);
        static readonly Color On = new Color(1f, 0.85f, 0.2f, 1f);
        /// <summary>
        /// The eleven weapons besides the default Axe. With only Axe unlocked the counter reads
        /// 1/12.
        /// </summary>
        static readonly string[] Locked = { "NinjaStar", "WesternSword", "ButterflyKnife", "Pen", "Boomerang", "Crowbar", "Katana", "Machete", "KitchenKnife", "Scissor", "ChainsawBlade" };

        static bool Active(string name)
        {
            GameObject found = Session.Find(name);
            return found != null && found.activeInHierarchy;
        }

        static Color ImageColor(string name)
        {
            return Session.Find(name).GetComponent<Image>().color;
        }

        static string Material(GameObject go)
        {
            return go.GetComponent<MeshRenderer>().material.name;
        }

        /// <summary>Hours until a daily timer saved as DateTime.ToBinary.</summary>
        static double HoursUntil(string key)
        {
            // long.Parse throws unless the key holds a number. DateTime.FromBinary restores the
            // saved time, so a timer set 24 hours ahead reads just under 24.
            return (DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(key))) - DateTime.Now).TotalHours;
        }

        /// <summary>From the menu: a boss round, hit at its centre until it is passed.</summary>
        static void PassBoss()
        {
            // RoundCounter 9 is set before Play so the round that starts is a boss round. Up to 12
            // taps at the boss centre, 0.6 s apart, run until no TargetParent is left.
            GameManager.RoundCounter = 9;
            Session.Do("press Play", "wait 3");
            for (int i = 0; i < 12 && GameObject.FindGameObjectWithTag("TargetParent") != null; i++)
            {
                Vector3 p = Play.Game.ScreenPoint(GameObject.FindGameObjectWithTag("TargetParent").transform.position);
                Session.Do("tap " + p.x + " " + p.y, "wait 0.6");
            }
            Session.Do("wait 2");
        }

        // ---- weapons -----------------------------------------------------------------------

        [Fact]
        public void RandomUnlockTakes250CoinsAndTheRouletteLandsOnTheNewWeapon()
        {
            Session.Start();
            // 249 coins is one short of the 250 price, so GetRandom is refused and the exclamation
            // stays hidden. At 300 the button works, and one buy leaves 50.
            PlayerPrefs.SetInt("Coins", 249);
            Session.Do("wait 4", "press Axes", "wait 0.1");
            Assert.Equal("1/12", Session.Find("UnlockedCount").GetComponent<Text>().text);
            Assert.Equal("GetRandom is not interactable", Session.Do("press GetRandom"));
            Assert.False(Active("AxesExclaim"));

            PlayerPrefs.SetInt("Coins", 300);
            Session.Do("wait 0.1");
            Assert.True(Active("AxesExclaim"));
            Session.Do("press GetRandom");
            Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
            // Exactly one weapon must gain its Unlocked key, and closing the panel is blocked
            // while the roulette runs.
            string[] unlocked = Locked.Where(w => PlayerPrefs.GetInt(w + "Unlocked") == 1).ToArray();
            Assert.Single(unlocked);
            Assert.False(Session.Find("CloseWeapons").GetComponent<Button>().interactable);

            string lastLit = null;
            // Steps at about 60 frames per second, for up to 12 s, while GettingRandom is true. It
            // remembers the last weapon drawn with the selected sprite; the roulette must stop on
            // the unlocked weapon.
            for (int frame = 0; frame < 60 * 12 && SelectedWeaponGlobal.GettingRandom; frame++)
            {
                Session.Do("wait 0.0167");
                lastLit = Locked.FirstOrDefault(w => Session.Find(w).GetComponent<Image>().sprite.name == "WeaponButtonSelected") ?? lastLit;
            }
            Assert.False(SelectedWeaponGlobal.GettingRandom);
            Assert.Equal(unlocked[0], lastLit);
            Session.Do("wait 0.1");
            Assert.True(Session.Find("CloseWeapons").GetComponent<Button>().interactable);
            Assert.Equal("2/12", Session.Find("UnlockedCount").GetComponent<Text>().text);
            Assert.Equal("50", Session.Find("WeaponCoins").GetComponent<Text>().text);
        }

        [Fact]
        public void RewardedAdGives35CoinsUnlessClosedEarly()
        {
            Session.Start();
            Session.Do("wait 4", "press Axes", "press Get35Coins", "wait 0.1");
            Assert.Equal(35, PlayerPrefs.GetInt("Coins"));
            Assert.Equal("35", Session.Find("Coins").GetComponent<Text>().text);
            Assert.True(Session.Find("Get35Coins").GetComponent<Button>().interactable);

            // With ads skip the ad closes early, so the second press must leave Coins at 35.
            Session.Do("ads skip", "press Get35Coins", "wait 0.1");
            Assert.Equal(35, PlayerPrefs.GetInt("Coins"));
        }

        [Fact]
        public void SelectingTakesTwoTapsAndTheNextGameThrowsThatWeapon()
        {
            Session.Start();
            // An unlocked but unused weapon raises the exclamation both on the Axes button and on
            // its own button.
            PlayerPrefs.SetInt("NinjaStarUnlocked", 1);
            Session.Do("wait 4");
            Assert.True(Active("AxesExclaim"));
            Session.Do("press Axes", "wait 0.1");
            Assert.True(Session.Find("NinjaStar").transform.Find("ExclaimImage").gameObject.activeSelf);

            // The first press makes NinjaStar current but keeps the panel open. The second press
            // closes it and marks the weapon used, which clears the exclamation.
            Session.Do("press NinjaStar", "wait 0.1");
            Assert.Equal("NinjaStar", PlayerPrefs.GetString("CurrentAxeName"));
            Assert.True(Active("WeaponPanel"));
            Session.Do("press NinjaStar", "wait 0.1");
            Assert.False(Active("WeaponPanel"));
            Assert.Equal(1, PlayerPrefs.GetInt("NinjaStarUsed"));
            Assert.False(Active("AxesExclaim"));

            // throw 1 in the next game must spawn the chosen weapon's clone and no Axe clone.
            Session.Do("press Play", "wait 2", "throw 1");
            Assert.NotNull(Session.Find("NinjaStar(Clone)"));
            Assert.Null(Session.Find("Axe(Clone)"));
        }

        // ---- skins -------------------------------------------------------------------------

        [Fact]
        public void SkinButtonsFollowRewardsAndTheChosenSkinsDressTheGame()
        {
            Session.Start();
            // Three rewards leave TargetSkin0 chosen, TargetSkin2 unlocked and TargetSkin3 locked.
            // AxeSkin1 is open while AxeSkin2 is not interactable.
            PlayerPrefs.SetInt("SkinsRewards", 3);
            Session.Do("ab SkinsMode on", "wait 4", "press Skins", "wait 0.1");
            Assert.Equal(On, ImageColor("TargetSkin0"));
            Assert.Equal(Color.white, ImageColor("TargetSkin2"));
            Assert.Equal(Off, ImageColor("TargetSkin3"));
            Assert.Equal(Color.white, ImageColor("AxeSkin1"));
            Assert.Equal("AxeSkin2 is not interactable", Session.Do("press AxeSkin2"));

            // Choosing moves the On colour from the old target skin to the new one. The game then
            // dresses every live target and the thrown axe's blade in the chosen materials.
            Session.Do("press TargetSkin2", "press AxeSkin1", "wait 0.1");
            Assert.Equal(On, ImageColor("TargetSkin2"));
            Assert.Equal(Color.white, ImageColor("TargetSkin0"));

            Session.Do("press CloseSkins", "press Play", "wait 2");
            Assert.All(Play.Game.LiveTargets(), t => Assert.Equal("TargetSkin2", Material(t)));
            Session.Do("throw 1", "wait 0.1");
            Assert.Equal("AxeSkin1", Material(Session.Find("AxeBlade")));
        }

        [Fact]
        public void SkinRewardGrantsTheNextSkinOncePerDay()
        {
            Session.Start();
            Session.Do("ab SkinsMode on", "wait 4", "press Skins", "wait 0.1");
            Assert.Equal(Off, ImageColor("TargetSkin1"));
            // A skipped ad grants nothing and leaves the button up. A full ad raises SkinsRewards
            // to 1, chooses TargetSkin 1, shows SkinReward1, and starts a 24 hour wait that hides
            // the button.
            Session.Do("ads skip", "press SkinsReward", "wait 0.1");
            Assert.Equal(0, PlayerPrefs.GetInt("SkinsRewards"));
            Assert.True(Active("SkinsReward"));
            Session.Do("press SkinsReward", "wait 0.1");
            Assert.True(Session.Logged("[Ads] rewarded ad RewardMeAnotherSkin played to its end"));
            Assert.Equal(1, PlayerPrefs.GetInt("SkinsRewards"));
            Assert.Equal(1, PlayerPrefs.GetInt("TargetSkin"));
            Assert.Equal(On, ImageColor("TargetSkin1"));
            Assert.True(Active("SkinReward1"));
            Assert.False(Active("SkinsReward"));
            Assert.InRange(HoursUntil("NextGiftTimeSkins"), 23.9, 24);

            Session.Do("press TakeSkin");
            Assert.False(Active("SkinReward1"));
            // Reloading the menu keeps the button hidden while the saved time still lies ahead.
            Session.Do("scene Menu", "wait 2.5", "press Skins", "wait 0.1");
            Assert.False(Active("SkinsReward"));

            // The wait ends while the panel is open: the button comes back.
            PlayerPrefs.SetString("NextGiftTimeSkins", DateTime.Now.AddSeconds(2).ToBinary().ToString());
            Session.Do("scene Menu", "wait 2.5", "press Skins", "wait 0.1");
            Assert.False(Active("SkinsReward"));
            // A real two-second sleep lets the wall clock pass the saved time. One more update
            // then brings the button back without reopening the panel.
            System.Threading.Thread.Sleep(2100);
            Session.Do("wait 0.1");
            Assert.True(Active("SkinsReward"));
        }

        // ---- world builder -----------------------------------------------------------------

        [Fact]
        public void WorldRewardUnlocksTheNextItemShownInLaterGames()
        {
            Session.Start();
            // WorldBuilderMode is switched on before the menu wait. Once the boss is passed, the
            // WorldReward button shows.
            Session.Do("ab WorldBuilderMode on", "wait 4");
            PassBoss();
            Assert.True(Active("WorldReward"));
            Session.Do("press WorldReward");
            Assert.True(Session.Logged("[Ads] rewarded ad RewardMeAnother played to its end"));
            Assert.Equal(1, PlayerPrefs.GetInt("WorldRewards"));
            Assert.InRange(HoursUntil("NextGiftTimeWorld"), 23.9, 24);
            // After the reward, CanShowButton is false and WorldItem1 stays hidden until the next
            // game.
            Assert.False(Session.Find("WorldReward").GetComponent<WorldRVButton>().CanShowButton);
            Assert.False(Active("WorldItem1"));

            // Counting TheGame load lines before and after shows that TakeWorldReward loads the
            // scene exactly once. It is a round with no boss, WorldItem1 now shows, WorldItem2
            // does not, and Level1Back's renderer is off.
            int loads = EngineHost.Log.Count(l => l == "[Scene] TheGame loaded");
            Session.Do("press TakeWorldReward", "wait 4");
            Assert.Equal(loads + 1, EngineHost.Log.Count(l => l == "[Scene] TheGame loaded"));
            Assert.False(GameManager.BossGenerated);
            Assert.True(Active("WorldItem1"));
            Assert.False(Active("WorldItem2"));
            Assert.False(Session.Find("Level1Back").GetComponent<MeshRenderer>().enabled);
        }

        // ---- challenges --------------------------------------------------------------------

        [Fact]
        public void ChallengePanelMarksPassedLevelsAndOpensOneLevelOnce()
        {
            Session.Start();
            // Saved level keys decide the colours: DontMissLevel2 and SpeedLevel1 mark DontMiss2
            // and Speedy1 as passed, and DontMiss1, with no key, stays white.
            PlayerPrefs.SetInt("DontMissLevel2", 1);
            PlayerPrefs.SetInt("SpeedLevel1", 1);
            Session.Do("ab ChallengeMode on", "wait 4", "press Challenges");
            Color passed = new Color(0.3f, 0.9f, 0.3f, 1f);
            Assert.Equal(passed, ImageColor("DontMiss2"));
            Assert.Equal(passed, ImageColor("Speedy1"));
            Assert.Equal(Color.white, ImageColor("DontMiss1"));

            Button perfect3 = Session.Find("Perfect3").GetComponent<Button>();
            Button exact1 = Session.Find("Exact1").GetComponent<Button>();
            // Both clicks run inside one Interact call. Only Perfect3's level may load, and
            // ExactScoreLevel1 must never appear in the log.
            EngineHost.Interact(() =>
            {
                perfect3.onClick.Invoke();
                exact1.onClick.Invoke();
            });
            Session.Do("wait 0.1");
            Assert.Equal("PerfectLevel3", SceneManager.GetActiveScene().name);
            Assert.False(Session.Logged("ExactScoreLevel1"));
        }

        [Fact]
        public void PerfectHitsCountInThePerfectChallenge()
        {
            Session.Start();
            Session.Do("wait 4", "press Play", "wait 2");
            // The flags are switched on after the game scene has started, and the challenge is
            // handed GameManager's perfect message. One throw must count one perfect and spawn
            // that message.
            ChallengeSettings.PerfectHittingChallenge = true;
            ChallengeSettings.PerfectHitMessageGlobal = GameManager.PerfectHitMessageGlobal;
            Session.Do("throw 1", "wait 0.5");
            Assert.Equal(1, ChallengeSettings.PerfectsGot);
            Assert.False(ChallengeSettings.PerfectNotHit);
            Assert.NotNull(Session.Find("PerfectHitMessage(Clone)"));
        }

        [Fact]
        public void BossCentreHitAdds50ToTheExactScore()
        {
            Session.Start();
            Session.Do("wait 4");
            GameManager.RoundCounter = 9;
            Session.Do("press Play", "wait 3");
            // Exact score mode is turned on only after the boss round has loaded. One tap at the
            // boss's screen centre must yield 50 challenge points.
            ChallengeSettings.ExactScoreModeGlobal = true;
            Vector3 p = Play.Game.ScreenPoint(GameObject.FindGameObjectWithTag("TargetParent").transform.position);
            Session.Do("tap " + p.x + " " + p.y, "wait 0.6");
            Assert.Equal(50, ChallengeSettings.ChallengeScore);
        }

        // ---- marketing ---------------------------------------------------------------------

        [Fact]
        public void MarketingPicksCaptionsAndColoursAndIgnoresBadHex()
        {
            Session.Start();
            // After Knife then Spoon the weapon type reads 2. Pizza sets target look 4 along with
            // the TargetType4 sprite.
            Session.Do("scene Marketing", "wait 0.1", "type WeaponCaption Knife", "type WeaponCaption Spoon", "type TargetCaption Pizza");
            Assert.Equal(2, MarketingManager.WeaponType);
            Assert.Equal(4, MarketingManager.TargetTypeLook);
            Assert.Equal("TargetType4", Session.Find("TargetLookImage").GetComponent<Image>().sprite.name);

            // Colours are typed as hex without #. Unreadable input such as nothex or #12 is
            // ignored, so the red and green typed before it stay.
            Session.Do("type BackColor FF0000", "type BackColor nothex", "type TargetColor 00FF00", "type TargetColor #12");
            Assert.Equal(Color.red, Session.Find("ColorBack(Clone)").GetComponent<SpriteRenderer>().color);
            Assert.Equal(Color.green, MarketingManager.ChangedTargetColorGlobal);
            Assert.Equal(Color.green, ImageColor("ShowTargetCol"));
        }

        [Fact]
        public void MarketingTogglesHideScoreAxesProgressionAndBannerInTheGame()
        {
            Session.Start();
            // The toggles act only in the game: the banner is still up right after toggling.
            // TheGame then hides the score, the axes left, both progression bars and the banner.
            Session.Do("scene Marketing", "wait 0.1", "toggle ScoreToggle", "toggle AxeToggle", "toggle ProgressionToggle", "toggle AdsToggle");
            Assert.True(ZplayMediationAdManager.Instance.BannerShown);
            Session.Do("press Play", "wait 2");
            Assert.Equal("TheGame", SceneManager.GetActiveScene().name);
            Assert.False(Active("Score"));
            Assert.False(Active("AxesLeft"));
            Assert.False(Active("ProgressionBar") || Active("ProgressionBarShort"));
            Assert.False(ZplayMediationAdManager.Instance.BannerShown);
        }

        // ---- remove ads --------------------------------------------------------------------

        [Fact]
        public void BuyingWithoutPaymentChangesNothing()
        {
            Session.Start();
            // With no StoreTestAnswers flag set the store declines payment. NoAds stays 0, and
            // both the button and the banner remain.
            Session.Do("wait 4", "press NoAds");
            Assert.True(Session.Logged("failed: PaymentDeclined"));
            Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
            Assert.True(Active("NoAds"));
            Assert.True(ZplayMediationAdManager.Instance.BannerShown);
        }

        [Fact]
        public void PaidPurchaseTurnsAdsOff()
        {
            Session.Start();
            Session.Do("wait 4");
            try
            {
                // finally restores the static flag even if the press throws, so a paid store
                // cannot carry into other tests.
                StoreTestAnswers.Paid = true;
                Session.Do("press NoAds");
            }
            finally
            {
                StoreTestAnswers.Paid = false;
            }
            Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
            Assert.False(ZplayMediationAdManager.Instance.BannerShown);
            // A paid purchase stores NoAds 1, hides the banner and the button, and logs the
            // BuyNoads event.
            Assert.True(Session.Logged("[Facebook] event BuyNoads"));
            Assert.False(Active("NoAds"));
        }

        [Fact]
        public void DuplicatePurchaseShowsTheTip()
        {
            Session.Start();
            Session.Do("wait 4");
            try
            {
                StoreTestAnswers.Duplicate = true;
                Session.Do("press NoAds");
            }
            finally
            {
                StoreTestAnswers.Duplicate = false;
            }
            // A duplicate answer only shows the tip; NoAds stays 0.
            Assert.True(Active("NoAdsTip"));
            Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
        }

        [Fact]
        public void StoreThatFailedToStartIsRetriedBySignInAndByRestore()
        {
            Session.Start();
            try
            {
                // While initialization fails, one press logs Not initialized and a failed sign-in.
                // By the time it returns, two initialize failure lines have been logged.
                StoreTestAnswers.FailInitialize = true;
                Session.Do("wait 4", "press NoAds");
                Assert.True(Session.Logged("Not initialized"));
                Assert.True(Session.Logged("[Client] sign-in failed"));
                Assert.Equal(2, EngineHost.Log.Count(l => l.StartsWith("[Store] initialize failed")));

                StoreTestAnswers.FailInitialize = false;
                // Clearing the flag and clicking Restore starts the store again. The next press
                // then finds one product and begins the remove_ads_axechamp purchase.
                EngineHost.Interact(Session.Find("Restore").GetComponent<Button>().onClick.Invoke);
                Session.Do("wait 0.1", "press NoAds");
                Assert.True(Session.Logged("[Store] initialized with 1 product(s)"));
                Assert.True(Session.Logged("[Store] purchase of remove_ads_axechamp started"));
            }
            finally
            {
                StoreTestAnswers.FailInitialize = false;
            }
        }
    }
}
