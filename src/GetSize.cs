/*
 * Picks the font size of the Text component on the same GameObject every frame, from three role
 * flags and the current Localise language values. Each block below that applies overwrites the
 * size set by earlier ones, so the last matching block wins. For example, with PlayButton false,
 * TryAgain true and Language "de", the first block sets SmallSize and the TryAgain block then sets
 * SmallSize2. The three sizes are public, so each label can be tuned on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetSize : MonoBehaviour
{
    public bool PlayButton;
    public bool TryAgain;
    public bool FinalScore;

    /// <summary>
    /// Font sizes to choose from; SmallSize2 is a second small size used only for some languages in
    /// the TryAgain and FinalScore blocks.
    /// </summary>
    public int Regular = 50;
    public int SmallSize = 40;
    public int SmallSize2 = 40;

    // Update is called once per frame
    void Update ()
    {
        if (PlayButton == false)
        {
            // This test and the next one are exact opposites, so exactly one of the two sizes is
            // applied; for Language "fr" the size becomes SmallSize.
            if (Localise.Language != "en" && Localise.LanguageID != "zh_Hans" && Localise.LanguageID != "zh_Hant" && Localise.Language != "ko" && Localise.Language != "ja")
            {
                gameObject.GetComponent<Text>().fontSize = SmallSize;
            }

            if (Localise.Language == "en" || Localise.LanguageID == "zh_Hans" || Localise.LanguageID == "zh_Hant" || Localise.Language == "ko" || Localise.Language == "ja")
            {
                gameObject.GetComponent<Text>().fontSize = Regular;
            }
        }

        // For the play label only LanguageID "zh_Hans" gets SmallSize; every other language,
        // including "zh_Hant", gets Regular.
        if (PlayButton == true && Localise.LanguageID == "zh_Hans")
        {
            gameObject.GetComponent<Text>().fontSize = SmallSize;
        }

        if (PlayButton == true && Localise.LanguageID != "zh_Hans")
        {
            gameObject.GetComponent<Text>().fontSize = Regular;
        }

        if (TryAgain == true)
        {
            if (Localise.Language == "es" || Localise.LanguageID == "pt_PT" || Localise.LanguageID == "zh_Hans" || Localise.LanguageID == "zh_Hant")
            {
                gameObject.GetComponent<Text>().fontSize = SmallSize;
            }               
            else if(Localise.Language == "de" || Localise.Language == "ja")
            {
                gameObject.GetComponent<Text>().fontSize = SmallSize2;
            }
            else
            {
                gameObject.GetComponent<Text>().fontSize = Regular;
            }
        }

        if (FinalScore == true)
        {
            if (Localise.Language == "de" || Localise.Language == "fr" || Localise.Language == "es" || Localise.LanguageID == "pt_PT" || Localise.Language == "ja" || Localise.Language == "it")
            {
                gameObject.GetComponent<Text>().fontSize = SmallSize;
            }
            else if (Localise.Language == "ru")
            {
                gameObject.GetComponent<Text>().fontSize = SmallSize2;
            }
            else
            {
                gameObject.GetComponent<Text>().fontSize = Regular;
            }
        }
    }


}
