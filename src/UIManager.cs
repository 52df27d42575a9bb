/*
 * Drives the in-game HUD. Start picks one of two progression bars using
 * ABManager.FourBoardstoBossMode and labels the current and next level from stored Progress. Every
 * frame, Update writes the live score, writes the final and best scores while UpdateOnce is 0, and
 * recolours the active bar's dots from GameManager's round, pass and boss flags. RestartScene
 * resets that shared GameManager state before reloading the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

	public Text LevelScoreText;
	public Text FinalLevelScoreText;
	public Text BestLevelScoreText;
	/// <summary>
	/// Zero until RestartScene sets it to 1, which stops Update from rewriting the final and best
	/// score labels.
	/// </summary>
	int UpdateOnce;
	public Image[] ProgressionDots;
	public GameObject[] DotsBehind;
	public Color ProgressionMade;
	public Color ProgressionNotMade;
	public Text ProgressLevelAchived;
	public Text ProgressLevelNext;
	public Image LevelUp;
	public GameObject LevelUpFlash;

	public GameObject ProgressionBarOriginal;
	public GameObject ProgressionBarABTest;
	public Image[] ProgressionDotsABTest;
	public GameObject[] DotsBehindABTest;
	public Image LevelUpABTest;
	public GameObject LevelUpFlashABTest;
	public Text ProgressLevelAchivedABTest;
	public Text ProgressLevelNextABTest;

	// Use this for initialization
	void Start () {

		if(ABManager.FourBoardstoBossMode)
        {
			ProgressionBarABTest.SetActive(true);
			ProgressionBarOriginal.SetActive(false);
		}
		else
        {
			ProgressionBarABTest.SetActive(false);
			ProgressionBarOriginal.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Progress") == 0)
		{
			PlayerPrefs.SetInt("Progress", 1);
		}

		ProgressLevelAchived.text = PlayerPrefs.GetInt("Progress").ToString();
		ProgressLevelAchivedABTest.text = PlayerPrefs.GetInt("Progress").ToString();
		// The next-level label is one above the stored level; for example, Progress 4 shows 4 and
		// 5.
		int SumLevel = (PlayerPrefs.GetInt("Progress") + 1);
		ProgressLevelNext.text = SumLevel.ToString();
		ProgressLevelNextABTest.text = SumLevel.ToString();
	}

	// Update is called once per frame
	void Update () {
		LevelScoreText.fontSize = 250;
		LevelScoreText.text = GameManager.Score.ToString();

		if(UpdateOnce == 0)
		{
			FinalLevelScoreText.text = GameManager.Score.ToString();
			BestLevelScoreText.text = PlayerPrefs.GetInt("BestScore").ToString();
		}

		UpdateProgressionDots();
	}

	/// <summary>
	/// In RedTargets rounds, dot i is filled when i is at most RoundCounter − 2 before the level
	/// passes and at most RoundCounter − 1 after it. For example, RoundCounter 4 fills dots 0 to 2,
	/// then dots 0 to 3 with DotsBehind[3] lit.
	/// </summary>
	void UpdateProgressionDots()
	{
		if(!ABManager.FourBoardstoBossMode)
        {
			for (int i = 0; i < ProgressionDots.Length; i++)
			{
				if (GameManager.LevelPassed == false && GameManager.GameModeMultiple == true)
				{
					if ((GameManager.RoundCounter - 2) >= i)
					{
						ProgressionDots[i].color = ProgressionMade;
					}

					else
					{
						ProgressionDots[i].color = ProgressionNotMade;
					}
				}


				if (GameManager.LevelPassed == true && GameManager.GameModeMultiple == true)
				{
					if ((GameManager.RoundCounter - 1) >= i)
					{
						ProgressionDots[i].color = ProgressionMade;
					}

					else
					{
						ProgressionDots[i].color = ProgressionNotMade;
					}


					// RoundCounter must not exceed the length of DotsBehind, and at 0 no dot
					// behind is lit.
					if ((GameManager.RoundCounter - 1) >= 0)
					{
						DotsBehind[(GameManager.RoundCounter - 1)].SetActive(true);
					}
				}
			}
		}

		if (ABManager.FourBoardstoBossMode)
        {
			for (int i = 0; i < ProgressionDotsABTest.Length; i++)
			{
				if (GameManager.LevelPassed == false && GameManager.GameModeMultiple == true)
				{
					if ((GameManager.RoundCounter - 2) >= i)
					{
						ProgressionDotsABTest[i].color = ProgressionMade;
					}

					else
					{
						ProgressionDotsABTest[i].color = ProgressionNotMade;
					}
				}


				if (GameManager.LevelPassed == true && GameManager.GameModeMultiple == true)
				{
					if ((GameManager.RoundCounter - 1) >= i)
					{
						ProgressionDotsABTest[i].color = ProgressionMade;
					}

					else
					{
						ProgressionDotsABTest[i].color = ProgressionNotMade;
					}


					if ((GameManager.RoundCounter - 1) >= 0)
					{
						DotsBehindABTest[(GameManager.RoundCounter - 1)].SetActive(true);
					}
				}
			}
		}

		// Outside RedTargets rounds, the first 9 dots (or 4 on the other bar) are filled, and dot
		// 9 (or 4) lights once the boss is passed, so the arrays need at least 10 and 5 entries.
		if (GameManager.GameModeMultiple == false)
		{
			if(!ABManager.FourBoardstoBossMode)
            {
				for (int i = 0; i < 9; i++)
				{
					ProgressionDots[i].color = ProgressionMade;
				}
				
				if (GameManager.BossPassed)
				{
					ProgressionDots[9].color = ProgressionMade;
					DotsBehind[9].SetActive(true);
					LevelUp.color = ProgressionMade;
					LevelUpFlash.SetActive(true);
				}
			}

			if (ABManager.FourBoardstoBossMode)
            {
				for (int i = 0; i < 4; i++)
				{
					ProgressionDotsABTest[i].color = ProgressionMade;
				}
				
				if (GameManager.BossPassed)
				{
					ProgressionDotsABTest[4].color = ProgressionMade;
					DotsBehindABTest[4].SetActive(true);
					LevelUpABTest.color = ProgressionMade;
					LevelUpFlashABTest.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Zeroes the score, round, boss and easy counters, clears the progress and continue flags, and
	/// restores RedTargets mode before the reload.
	/// </summary>
	public void RestartScene()
	{

		UpdateOnce = 1;
		GameManager.Score = 0;
		GameManager.RoundCounter = 0;
		GameManager.GameModeMultiple = true;
		GameManager.BossCount = 0;
		GameManager.EasyDone = 0;
		GameManager.InProgress = false;
		GameManager.HasContinued = false;
		GameManager.ContinueUsed = false;
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

}
