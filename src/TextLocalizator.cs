/*
 * Sets the Text on its own GameObject once, in Start, to the translation of the key chosen in
 * textKey, then may lower its font size for some device languages, depending on which label flag
 * is set. LocalizationText.Instance must exist by then; Unity runs Awake on the objects loaded
 * with a scene before any Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TextLocalizator : MonoBehaviour {


	void Start() {

        Text gameText = gameObject.GetComponent<Text>();
        SetText(gameText);

        
	}


    void SetText(Text textComponent)
    {
        if (textComponent != null)
        {        
            // The enum member's name is the key passed to GetText.
            if(!string.IsNullOrEmpty (textKey.ToString()))
                textComponent.text = LocalizationText.Instance.GetText(textKey.ToString());

            SetTextSize(textComponent);
        }

    }

    void SetTextSize(Text textComponent)
    {

        // Sizes follow the device language, not the language chosen in LocalizationText, so
        // LanguageOnChanged does not resize text.
        SystemLanguage lang = Application.systemLanguage;

        // Both sizes must be non-zero for any change; languages not matched below keep the font
        // size set on the component.
        if (SmallSize !=0 && SmallSize2 !=0)
        {
            // The flags are checked in the order PlayButton, TryAgain, FinalScore, so the first
            // one set wins. The last branch takes labels with none of them set, where every
            // language except English, Chinese, Japanese and Korean gets SmallSize.
            if (PlayButton == true)
            {
                if (lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.Korean)
                {
                    textComponent.fontSize = SmallSize;
                }
            }

            else if (TryAgain == true)
            {
                if(lang == SystemLanguage.German || lang == SystemLanguage.Japanese || lang == SystemLanguage.Korean)
                { 
                textComponent.fontSize = SmallSize2;
                }
                else if (lang == SystemLanguage.Spanish || lang == SystemLanguage.Portuguese || lang == SystemLanguage.Chinese || lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.ChineseTraditional)
                {
                    textComponent.fontSize = SmallSize;
                }
            }
            else if (FinalScore == true)
            {
                if (lang == SystemLanguage.Russian)
                {
                    textComponent.fontSize = SmallSize2;
                }

                else if (lang == SystemLanguage.German || lang == SystemLanguage.French || lang == SystemLanguage.Spanish || lang == SystemLanguage.Portuguese || lang == SystemLanguage.Japanese || lang == SystemLanguage.Italian || lang == SystemLanguage.Korean)
                {
                    textComponent.fontSize = SmallSize;
                }

            }

            else if (PlayButton == false)
            {
                if (lang != SystemLanguage.English && lang != SystemLanguage.Chinese && lang != SystemLanguage.ChineseSimplified && lang != SystemLanguage.ChineseTraditional && lang != SystemLanguage.Japanese && lang != SystemLanguage.Korean)
                { 

                    textComponent.fontSize = SmallSize;
                }
            }
        }
     }

    [SerializeField]
    private TextLocalizatorEnum.TextState textKey;

    [SerializeField]
    private int SmallSize;

    [SerializeField]
    private int SmallSize2;

    [SerializeField]
    private bool PlayButton;

    [SerializeField]
    public bool TryAgain;

    [SerializeField]
    public bool FinalScore;
}
