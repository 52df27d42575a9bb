/*
 * Checks how the game picks its shown words from the device language. Three parts are involved:
 * the word list singleton that looks keys up, the Localise component that fills a static language
 * code and strings, and the GetSize label component that sets a font size per language. Each test
 * calls Session.Start with a system language. Waits of a tenth of a second let components run an
 * update before the shared values are read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LocalisationTests
    {
        [Fact]
        public void WordListFollowsTheDeviceLanguage()
        {
            Session.Start(SystemLanguage.German);
            Assert.Equal("Beste Punktzahl", LocalizationText.Instance.GetText("BestScore"));
            Assert.Equal("Toll!", LocalizationText.Instance.GetText("Awesome"));

            // Switching language on the live instance reloads its list. A key missing from the
            // list comes back unchanged as the key itself.
            LocalizationText.Instance.LanguageOnChanged(SystemLanguage.Japanese);
            Assert.Equal("ベストスコア", LocalizationText.Instance.GetText("BestScore"));
            Assert.Equal("NoSuchKey", LocalizationText.Instance.GetText("NoSuchKey"));

            // Plain Chinese reads the simplified list; a language with no list reads English.
            LocalizationText.Instance.LanguageOnChanged(SystemLanguage.Chinese);
            Assert.Equal("最高分", LocalizationText.Instance.GetText("BestScore"));
            LocalizationText.Instance.LanguageOnChanged(SystemLanguage.Dutch);
            Assert.Equal("Best Score", LocalizationText.Instance.GetText("BestScore"));
        }

        [Fact]
        public void UnlistedLanguageReadsEnglish()
        {
            // Dutch and Korean both fall back to the English words. The wait lets Localise update
            // before its static code is read as en.
            Session.Start(SystemLanguage.Dutch);
            Assert.Equal("Best Score", LocalizationText.Instance.GetText("BestScore"));
            Session.Start(SystemLanguage.Korean);
            Assert.Equal("Best Score", LocalizationText.Instance.GetText("BestScore"));
            Session.Do("wait 0.1");
            Assert.Equal("en", Localise.Language);
        }

        [Fact]
        public void LocaliseSetsStringsByLanguageAndTestOverride()
        {
            Session.Start(SystemLanguage.French);
            Session.Do("wait 0.1");
            Assert.Equal("fr", Localise.Language);
            Assert.Equal("Meilleur score", Localise.BestScore);

            // A second Localise with Testing set overrides the device language. After one update
            // its TestLanguage of ja replaces fr in the shared static Language and BestScore
            // fields.
            Localise testing = null;
            EngineHost.Build(() => testing = new GameObject("Localise", typeof(Localise)).GetComponent<Localise>());
            testing.Testing = true;
            testing.TestLanguage = Localise.State.ja;
            Session.Do("wait 0.1");
            Assert.Equal("ja", Localise.Language);
            Assert.Equal("ベストスコア", Localise.BestScore);
        }

        [Fact]
        public void LabelsTakeTextAndSizeForTheLanguage()
        {
            Session.Start(SystemLanguage.German);
            Session.Do("wait 0.1");
            Text sized = null;
            EngineHost.Build(() =>
            {
                // With TryAgain set, GetSize gives the label the value of SmallSize2, so the
                // German label ends at size 33.
                sized = new GameObject("TryAgain", typeof(Text), typeof(GetSize)).GetComponent<Text>();
                GetSize size = sized.GetComponent<GetSize>();
                size.TryAgain = true;
                size.SmallSize2 = 33;
            });
            Session.Do("wait 0.1");
            Assert.Equal(33, sized.fontSize);

            // The game over's best-score caption, keyed through the word list.
            Session.Do("wait 2", "ads off", "scene TheGame", "wait 0.3");
            GameTests.Hit();
            GameTests.MissAll();
            Session.Do("wait 3.7");
            Text keyed = Session.Find("BestScoreLabel").GetComponent<Text>();
            Assert.Equal("Beste Punktzahl", keyed.text);
            Assert.Equal(40, keyed.fontSize);
        }
    }
}
