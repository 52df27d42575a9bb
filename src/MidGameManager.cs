/*
 * Runs the screen between rounds. QuickCheckScoreBonus picks the next mode, and CalculateScores
 * starts a short delay that chains into GoNextRound. Update keeps the score and coin labels
 * current each frame. GoNextRound reloads the active scene after a fade; when GameManager reports
 * a boss was generated, it first shows the level-up and coin messages and saves a new best score.
 * NextGameMode must be set before GoNextRound or GoNextSet reads it, otherwise the GameManager
 * mode flags are left as they were.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MidGameManager : MonoBehaviour {

	public Text TotalScore;
	public Text FinalScoreTop;
	public string NextGameMode = string.Empty;
	/// <summary>
	/// Holds the TallyWithDelay enumerator that CalculateScores starts, so the coroutine can be
	/// stopped through the same reference.
	/// </summary>
	public IEnumerator SlightCountPause;
	public GameObject ScoreClickSound;
	public GameObject CahingSound;
	public GameObject CashBonus1;
	public GameObject CashBonus2a;
	public GameObject CashBonus2b;
	public GameObject CashBonus3a;
	public GameObject CashBonus3b;
	public GameObject CashBonusWhite1;
	public GameObject CashBonusWhite2a;
	public GameObject CashBonusWhite2b;
	public GameObject CashBonusWhite3a;
	public GameObject CashBonusWhite3b;
	public Text BonusAmount;
	public GameObject BonusSection;
	public GameObject GotExtraCash;
	public GameObject WhitePulse;
	public GameObject TargetScoreGameNext;
	public GameObject RedTargetsGameNext;
	public Text TotalCash;
	public GameObject BottomDoorClosed;
	public GameObject TopDoorClosed;
	public GameObject BlackCover;
	public GameObject MidGamePanel;

	//level increase
	public GameObject LevelUpMessage;
	public GameObject LevelUpNumber;
	public GameObject GiveCoinsObj;
	public GameObject GiveCoinsObjText; 
	public GameObject GiveCoinsObjCoin;

	public void QuickCheckScoreBonus()
	{

			// A score under 50 hides the bonus section; nothing here shows it again at 50 or
			// above.
			if (GameManager.Score < 50)
			{
				BonusSection.SetActive(false);
			}
			
			// CoinBag is 1 here, which selects the RedTargets branch: NextGameMode becomes
			// RedTargets, and the pulse and its preview turn on.
			int CoinBag = 1;

			if (CoinBag == 0)
			{
				NextGameMode = "TargetScore";
				WhitePulse.SetActive(true);
				TargetScoreGameNext.SetActive(true);
			}

			if (CoinBag == 1)
			{
				NextGameMode = "RedTargets";
				WhitePulse.SetActive(true);
				RedTargetsGameNext.SetActive(true);
			}
			
	}

	public void CalculateScores()
	{
		// Both score ranges get the same 0.009-second delay.
		if (GameManager.Score <= 150)
		{
			SlightCountPause = TallyWithDelay(0.009f);
		}

		if (GameManager.Score > 150)
		{
			SlightCountPause = TallyWithDelay(0.009f);
		}

		StartCoroutine(SlightCountPause);
	}

	// Update is called once per frame
	void Update () {
		TotalScore.text = "Score: " + GameManager.RunningScoreTotal.ToString();
		FinalScoreTop.text = GameManager.Score.ToString();

		//total coin cash counter
		int ReadAmount = PlayerPrefs.GetInt("Coins");
		// Totals above 1000 are shortened to the thousands, comma, the next two digits and "k":
		// 4567 shows "4,56k" and 12345 shows "12,34k".
		if(ReadAmount > 1000)
		{
			string ReadAmountTextSplit1 = ReadAmount.ToString().Substring(0, ReadAmount.ToString().Length - 3);
			string ReadAmountTextSplit2 = ReadAmount.ToString().Substring(ReadAmount.ToString().Length - 3, 2);
			TotalCash.text = ReadAmountTextSplit1 + "," + ReadAmountTextSplit2 + "k";
		}
		else
		{
			// Exactly 1000 is not above the threshold and shows as 1000, while 1001 shows 1,00k.
			TotalCash.text = ReadAmount.ToString();
		}
	}
	
	public IEnumerator TallyWithDelay(float waitime)
	{
		yield return new WaitForSeconds(waitime);
		// When CalculateScores started this coroutine, SlightCountPause points to it, so the stop
		// comes only after the wait; GoNextRound then takes over.
		StopCoroutine(SlightCountPause);
		StartCoroutine(GoNextRound());
	}

	
	IEnumerator GoNextRound()
	{
			yield return new WaitForSeconds(0.5f);

			if (!GameManager.BossGenerated)
			{
				// TargetScore clears GameModeMultiple and RedTargets sets it. Any other
				// NextGameMode leaves both flags unchanged, yet the scene still reloads.
				if (NextGameMode == "TargetScore")
				{
					GameManager.GameModeMultiple = false;
					GameManager.InProgress = true;
					
				}

				if (NextGameMode == "RedTargets")
				{
					GameManager.GameModeMultiple = true;
					GameManager.InProgress = true;
				}

				// Swapping the two fade components changes the panel's fade 0.4 seconds before the
				// reload.
				MidGamePanel.GetComponent<FadeCanvasGroup>().enabled = false;
				MidGamePanel.GetComponent<FadeCanvasGroupTwo>().enabled = true;
				yield return new WaitForSeconds(0.4f);
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}



			if (GameManager.BossGenerated)
			{
				yield return new WaitForSeconds(0f);
				LevelUpMessage.SetActive(true);

				// A score equal to the best rewrites the same value, and a higher score becomes
				// the new best.
				if (GameManager.Score >= PlayerPrefs.GetInt("BestScore"))
				{
					PlayerPrefs.SetInt("BestScore", GameManager.Score);
				}

				LevelUpNumber.SetActive(true);
				GiveCoinsObj.SetActive(true);
				yield return new WaitForSeconds(0.7f);
				LevelUpMessage.GetComponent<FadeUIText>().enabled = true;
				LevelUpNumber.GetComponent<FadeUIText>().enabled = true;
				GiveCoinsObjText.GetComponent<FadeUIText>().enabled = true;
				GiveCoinsObjCoin.GetComponent<FadeOut>().enabled = true;
				

				// On the boss path, the reload comes 0.5 + 0.7 + 1.2 + 0.1 = 2.5 seconds after the
				// coroutine starts.
				yield return new WaitForSeconds(1.2f);


				if (NextGameMode == "TargetScore")
				{
					GameManager.GameModeMultiple = false;
					GameManager.InProgress = true;
					
				}


				if (NextGameMode == "RedTargets")
				{
					GameManager.GameModeMultiple = true;
					GameManager.InProgress = true;
				}

				MidGamePanel.GetComponent<FadeCanvasGroup>().enabled = false;
				MidGamePanel.GetComponent<FadeCanvasGroupTwo>().enabled = true; 
				yield return new WaitForSeconds(0.1f);
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
		}
	}

	/// <summary>
	/// Uses the same mode mapping as GoNextRound but reloads at once, with no fade, best-score
	/// check or messages.
	/// </summary>
	public void GoNextSet()
	{
		if (NextGameMode == "TargetScore")
		{
			GameManager.GameModeMultiple = false;
			GameManager.InProgress = true;
		}


		if (NextGameMode == "RedTargets")
		{
			GameManager.GameModeMultiple = true;
			GameManager.InProgress = true;
		}

		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}
}
