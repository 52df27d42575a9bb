/*
 * Keeps one table from text keys to translated strings, filled for a single language from the
 * AxeChampLocalTexts XML resource. Awake keeps the component across scenes, registers it as
 * Instance and picks the language from the device setting. CreateContent then parses the file, and
 * AddContent copies each key's entry for that language. GetText reads the table, and
 * LanguageOnChanged switches the language and reloads it.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityEngine;

public class LocalizationText : MonoBehaviour
{
    public static LocalizationText Instance;

    readonly IDictionary<string, string> _content = new Dictionary<string, string>();
    string languageName = "English";


    void Awake ()
    {
        DontDestroyOnLoad (this.gameObject);
        // A reloaded scene brings a new copy, which reads the device language again; the old one
        // goes, so copies don't pile up.
        if (Instance != null && Instance != this)
            Destroy (Instance.gameObject);
        Instance = this;
        Initialize ();
    }


    void Initialize ()
    {
        // Languages listed here keep their enum name, plain Chinese reads ChineseSimplified, and
        // any other language falls back to English. The name must match the per-key element names
        // in the XML.
        switch (Application.systemLanguage) {

        case SystemLanguage.Italian:
        case SystemLanguage.Japanese:
        case SystemLanguage.Korean:
        case SystemLanguage.Portuguese:
        case SystemLanguage.Russian:
        case SystemLanguage.French:
        case SystemLanguage.German:
        case SystemLanguage.ChineseSimplified:
        case SystemLanguage.ChineseTraditional:
        case SystemLanguage.English:
        case SystemLanguage.Spanish:
            languageName = Application.systemLanguage.ToString ();
            break;

        case SystemLanguage.Chinese:
            languageName = SystemLanguage.ChineseSimplified.ToString ();
            break;


        default:
            languageName = SystemLanguage.English.ToString (); ;
            break;
        }
        CreateContent ();
    }


    /// <summary>
    /// Changes the language and rebuilds the whole table straight away; texts already on screen
    /// keep their old value until they are set again. Plain Chinese reads the ChineseSimplified
    /// entries, as in Initialize.
    /// </summary>
    public void LanguageOnChanged (SystemLanguage language)
    {
        languageName = (language == SystemLanguage.Chinese ? SystemLanguage.ChineseSimplified : language).ToString ();
        CreateContent ();
    }


    public string GetText (string key)
    {
        string result;
        Content.TryGetValue (key, out result);
        // A missing key, or one whose text is empty, returns the key itself, so GetText("Play")
        // with no entry shows "Play".
        return string.IsNullOrEmpty (result) ? key : result;
    }


    IDictionary<string, string> Content
    {
        get {
            // An empty table triggers a full reload of the XML on each access.
            if (_content == null || _content.Count == 0)
                CreateContent ();
            return _content;
        }
    }


    void AddContent (XmlNode xNode)
    {
        // Only TextKey children are read, and each needs a name attribute. Within a TextKey, the
        // first child named after languageName is taken. A repeated key has its text replaced by a
        // warning, and an empty entry reads as "Not found: " plus the key.
        foreach (XmlNode xWord in xNode.ChildNodes) {
            if (xWord.LocalName == "TextKey") {
                string key = xWord.Attributes.GetNamedItem ("name").Value;
                foreach (XmlNode xLang in xWord) {
                    if (xLang.LocalName == languageName) {
                        string text = xLang.InnerText;
                        if (_content.ContainsKey (key)) {
                            _content.Remove (key);
                            _content.Add (key, key + " has been found multiple times in the XML allowed only once!");
                        }
                        else {
                            _content.Add (key, string.IsNullOrEmpty (text) ? "Not found: " + key : text.UnescapeCharacters ());
                        }
                        break;
                    }
                }
            }
        }

    }


    void CreateContent ()
    {
        XmlDocument document = new XmlDocument ();
        // With no resolver, external DTDs and entities named in the file are not fetched.
        document.XmlResolver = null;
        document.LoadXml ((new StringReader (Resources.Load<TextAsset> ("AxeChampLocalTexts").text).ReadToEnd ()));

        if (_content != null)
            _content.Clear ();

        // Item(1) is the second top-level node, which is the root element when the file starts
        // with an XML declaration.
        XmlNode xRoot = document.ChildNodes.Item (1);
        AddContent (xRoot);
        // A language with no entries in the word list reads the English ones.
        if (_content.Count == 0) {
            languageName = SystemLanguage.English.ToString ();
            AddContent (xRoot);
        }
    }

}
