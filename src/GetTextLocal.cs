/*
 * Shows one localised string in the Text component on the same GameObject, chosen by the
 * WhichMessage setting. OnEnable writes the string as soon as the object becomes active, and
 * Update writes it again every frame. A change to the Localise values or to WhichMessage therefore
 * appears on the next frame without any call from other scripts. Both methods use the same
 * mapping, where each State value reads the Localise member of the same name, so a new message
 * needs a value here and a matching branch in both methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetTextLocal : MonoBehaviour
{
    /// <summary>
    /// Unity stores an enum field by its integer value, so inserting or reordering values here
    /// shifts which message already configured objects show; new values belong at the end.
    /// </summary>
    public enum State
    {
        BossBattle,
        TryAgain,
        Play,
        BestScore,
        FinalScore,
        Combo,
        LevelUp,
        SecondChance,
        NoThanks,
        ExitGame,
        ExitMessage,
        QuitGame,
        QuitMessage,
        YesButt,
        NoButt

    }

    /// <summary>
    /// Holds a single value, so exactly one branch matches in each method below.
    /// </summary>
    public State WhichMessage;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // If the GameObject has no Text component, GetComponent returns null and setting text
        // throws a NullReferenceException.
        if (WhichMessage == State.BossBattle)
        {
            gameObject.GetComponent<Text>().text = Localise.BossBattle;
        }

        if (WhichMessage == State.TryAgain)
        {
            gameObject.GetComponent<Text>().text = Localise.TryAgain;
        }

        if (WhichMessage == State.Play)
        {
            gameObject.GetComponent<Text>().text = Localise.Play;
        }

        if (WhichMessage == State.BestScore)
        {
            gameObject.GetComponent<Text>().text = Localise.BestScore;
        }

        if (WhichMessage == State.FinalScore)
        {
            gameObject.GetComponent<Text>().text = Localise.FinalScore;
        }

        if (WhichMessage == State.Combo)
        {
            gameObject.GetComponent<Text>().text = Localise.Combo;
        }

        if (WhichMessage == State.LevelUp)
        {
            gameObject.GetComponent<Text>().text = Localise.LevelUp;
        }

        if (WhichMessage == State.SecondChance)
        {
            gameObject.GetComponent<Text>().text = Localise.SecondChance;
        }

        if (WhichMessage == State.NoThanks)
        {
            gameObject.GetComponent<Text>().text = Localise.NoThanks;
        }

        if (WhichMessage == State.ExitGame)
        {
            gameObject.GetComponent<Text>().text = Localise.ExitGame;
        }

        if (WhichMessage == State.ExitMessage)
        {
            gameObject.GetComponent<Text>().text = Localise.ExitMessage;
        }

        if (WhichMessage == State.QuitGame)
        {
            gameObject.GetComponent<Text>().text = Localise.QuitGame;
        }

        if (WhichMessage == State.QuitMessage)
        {
            gameObject.GetComponent<Text>().text = Localise.QuitMessage;
        }

        if (WhichMessage == State.YesButt)
        {
            gameObject.GetComponent<Text>().text = Localise.YesButt;
        }

        if (WhichMessage == State.NoButt)
        {
            gameObject.GetComponent<Text>().text = Localise.NoButt;
        }
    }

    /// <summary>
    /// Unity calls OnEnable before the first Update after the object is activated, so the label
    /// shows the right string in that first frame instead of whatever text it held before.
    /// </summary>
    private void OnEnable()
    {
        if (WhichMessage == State.BossBattle)
        {
            gameObject.GetComponent<Text>().text = Localise.BossBattle;
        }

        if (WhichMessage == State.TryAgain)
        {
            gameObject.GetComponent<Text>().text = Localise.TryAgain;
        }

        if (WhichMessage == State.Play)
        {
            gameObject.GetComponent<Text>().text = Localise.Play;
        }

        if (WhichMessage == State.BestScore)
        {
            gameObject.GetComponent<Text>().text = Localise.BestScore;
        }

        if (WhichMessage == State.FinalScore)
        {
            gameObject.GetComponent<Text>().text = Localise.FinalScore;
        }

        if (WhichMessage == State.Combo)
        {
            gameObject.GetComponent<Text>().text = Localise.Combo;
        }

        if (WhichMessage == State.LevelUp)
        {
            gameObject.GetComponent<Text>().text = Localise.LevelUp;
        }

        if (WhichMessage == State.SecondChance)
        {
            gameObject.GetComponent<Text>().text = Localise.SecondChance;
        }

        if (WhichMessage == State.NoThanks)
        {
            gameObject.GetComponent<Text>().text = Localise.NoThanks;
        }

        if (WhichMessage == State.ExitGame)
        {
            gameObject.GetComponent<Text>().text = Localise.ExitGame;
        }

        if (WhichMessage == State.ExitMessage)
        {
            gameObject.GetComponent<Text>().text = Localise.ExitMessage;
        }

        if (WhichMessage == State.QuitGame)
        {
            gameObject.GetComponent<Text>().text = Localise.QuitGame;
        }

        if (WhichMessage == State.QuitMessage)
        {
            gameObject.GetComponent<Text>().text = Localise.QuitMessage;
        }

        if (WhichMessage == State.YesButt)
        {
            gameObject.GetComponent<Text>().text = Localise.YesButt;
        }

        if (WhichMessage == State.NoButt)
        {
            gameObject.GetComponent<Text>().text = Localise.NoButt;
        }
    }
}
