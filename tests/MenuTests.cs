/*
 * Drives the splash scene, the menu and the promotion video through the test session's text
 * commands. It checks scene changes, saved preferences, which menu objects are active, and what
 * the ad and promotion managers record. Active treats a missing object the same as an inactive
 * one. Count tallies engine log lines that contain a fragment, so a test can require an event to
 * happen exactly once.
 */
using System.Linq;
using Assets.ZplayMediationSDK.Scripts;
using Assets.ZplayPromoSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using ZplayPromoUnityAPI;
using Xunit;

namespace Tests
{
    /// <summary>The splash, the menu and the cross-promotion.</summary>
    public class MenuTests
    {
        static bool Active(string name)
        {
            GameObject found = Session.Find(name);
            return found != null && found.activeInHierarchy;
        }

        static int Count(string text)
        {
            return EngineHost.Log.Count(l => l.Contains(text));
        }

        [Fact]
        public void SplashOpensTheMenuAfterOneAndAHalfSeconds()
        {
            Session.Start();
            // Malformed commands only return a bad arguments message. The splash keeps its timing:
            // Splash still shows at 1.45 s, and Menu has taken over by 1.55 s.
            Assert.Equal("bad arguments: wait 0.3x", Session.Do("wait 0.3x"));
            Assert.Equal("bad arguments: lang Klingon", Session.Do("lang Klingon"));
            Assert.Equal("bad arguments: screen 640", Session.Do("screen 640"));
            Session.Do("wait 1.45");
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            Session.Do("wait 0.1");
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void FirstLaunchSetsDefaultsAndRevealsTheMenuInStages()
        {
            Session.Start(SystemLanguage.German);
            // First launch writes Progress 1, ColorChosen 1 and Axe as the current weapon. At 2.5
            // s only ChampUI is up; Play, NoAds and Axes appear by 4 s.
            Session.Do("wait 2.5");
            Assert.Equal(1, PlayerPrefs.GetInt("Progress"));
            Assert.Equal(1, PlayerPrefs.GetInt("ColorChosen"));
            Assert.Equal("Axe", PlayerPrefs.GetString("CurrentAxeName"));
            Assert.Equal("Beste Punktzahl: 0", Session.Find("BestScore").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(Active("ChampUI"));
            Assert.False(Active("Play"));

            Session.Do("wait 1.5");
            Assert.True(Active("Play") && Active("NoAds") && Active("Axes"));
            Assert.Equal("Spielen", Session.Find("PlayText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal(50, Session.Find("PlayText").GetComponent<UnityEngine.UI.Text>().fontSize);
            // With Progress 1 no level label shows, and without ab switches the Skins and
            // Challenges buttons stay off.
            Assert.False(Active("LevelShow"));
            Assert.False(Active("Skins") || Active("Challenges") || Active("Restore") || Active("ProgressMenu"));
            Assert.True(ZplayMediationAdManager.Instance.BannerShown);
            Assert.Equal(1, Count("[Promo] video shown"));
        }

        [Fact]
        public void ReturningBuyerSeesLevelAndSwitchedButtonsWithoutBannerOrNoAds()
        {
            Session.Start();
            // Preferences set after Start but before the menu wait are read as a returning buyer.
            // Progress 3 gives Lv.3, and NoAds 1 hides both the banner and the NoAds button.
            PlayerPrefs.SetInt("Progress", 3);
            PlayerPrefs.SetInt("NoAds", 1);
            Session.Do("ab SkinsMode on", "ab ChallengeMode on", "wait 4");
            Assert.Equal("Lv.3", Session.Find("LevelShow").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(Active("LevelShow") && Active("Skins") && Active("Challenges"));
            Assert.False(Active("NoAds"));
            Assert.False(ZplayMediationAdManager.Instance.BannerShown);
            Assert.True(Session.Logged("[Ads] banner hidden"));
        }

        [Fact]
        public void PlayHidesThePromotionAndOpensTheGameHalfASecondLater()
        {
            Session.Start();
            // Two presses of Play still give one scene change and one video removal. The switch
            // lands between 0.4 and 0.6 s after the press, and the video is not shown again in the
            // game.
            Session.Do("wait 4", "press Play", "press Play", "wait 0.4");
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
            Assert.False(ZplayPromotionManager.Instance.VideoShown);
            Session.Do("wait 0.2");
            Assert.Equal("TheGame", SceneManager.GetActiveScene().name);
            Assert.Equal(1, Count("[Promo] video removed"));
            Session.Do("wait 1");
            Assert.False(ZplayPromotionManager.Instance.VideoShown);
            Assert.Equal(1, Count("[Promo] video shown"));
        }

        [Fact]
        public void DebugProgressFieldSetsProgressAndIgnoresEmptyInput()
        {
            Session.Start();
            Session.Do("debug on", "wait 4", "type ProgressInput 7", "press EnterProgress");
            Assert.Equal(7, PlayerPrefs.GetInt("Progress"));
            // This pair types nothing into ProgressInput, so Progress must keep the 7 from the
            // first pair and no Exception may appear in the log.
            Session.Do("type ProgressInput", "press EnterProgress");
            Assert.Equal(7, PlayerPrefs.GetInt("Progress"));
            Assert.False(Session.Logged("Exception"));
        }

        [Fact]
        public void ResetPlayerPrefsForgetsEverySavedKey()
        {
            Session.Start();
            PlayerPrefs.SetInt("Coins", 300);
            Session.Do("debug on", "wait 4", "press ResetPlayerPrefs");
            // All must be empty, so the reset also clears Coins as well as the defaults written on
            // first launch.
            Assert.Empty(PlayerPrefs.All);
        }

        [Theory]
        [InlineData(640, 1136, "Console", 160, 244)]
        [InlineData(1000, 2000, "Console", 230, 430)]
        [InlineData(640, 1136, "iPhone8,2", 187, 293)]
        public void PromotionIsPlacedByScreenSizeAndDevice(int width, int height, string device, int x, int y)
        {
            Session.Start();
            // Each case sets the device model and screen size before Splash reloads, then reads
            // the last position given to the promotion manager. The same 640x1136 screen gives
            // another position for iPhone8,2.
            SystemInfo.deviceModel = device;
            Session.Do("screen " + width + " " + height, "scene Splash", "wait 4");
            Assert.True(ZplayPromotionManager.Instance.VideoShown);
            Assert.Equal(x, ZplayPromotionManager.Instance.LastX);
            Assert.Equal(y, ZplayPromotionManager.Instance.LastY);
        }

        [Fact]
        public void PluginDemoWindowShowsOnTheMenuUntilClosed()
        {
            Session.Start();
            Session.Do("wait 2");
            Assert.True(ZplayPromoUnity.Window.Initialized && ZplayPromoUnity.Window.Shown);
            Assert.Equal(150, ZplayPromoUnity.Window.X);
            Assert.Equal(280, ZplayPromoUnity.Window.Y);
            // The demo reads this static flag on its next update and hides the plugin window.
            ZplayPromoUnity3dPluginsDemo.CloseWindow = true;
            Session.Do("wait 0.1");
            Assert.False(ZplayPromoUnity.Window.Shown);
        }
    }
}
