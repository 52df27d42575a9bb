/*
 * Game-over panel behaviour. It posts the saved best score on start, reveals navigation buttons
 * according to feature flags when enabled, and offers home and leaderboard actions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverAB : MonoBehaviour {
	
	public GameObject HomeButton;
	public GameObject AxesButton;
	
	void Start ()
	{
		// Posts the stored best score, not this run's score. A missing key sends 0.
		Client.Instance.PostLeaderboardScore(PlayerPrefs.GetInt("BestScore"));
	}
	
	void OnEnable ()
	{
		//Enable this if Skins ON
		if (ABManager.SkinsMode == true) {
			HomeButton.SetActive(true);
			AxesButton.SetActive(true);
		}
		
		//Enable this if Challenge ON
		if (ABManager.ChallengeMode == true) {
			HomeButton.SetActive(true);
		}
	}
	
	//Load Main Menu
	public void LoadHomeMenu ()
	{
		//Reset Game
		GameManager.Score = 0;
		// These GameManager fields are static and outlive the scene load, so they must be reset
		// here before Menu loads.
		GameManager.RoundCounter = 0;
		GameManager.GameModeMultiple = true;
		GameManager.BossCount = 0;
		GameManager.EasyDone = 0;
		GameManager.InProgress = false;
		GameManager.HasContinued = false;
		GameManager.ContinueUsed = false;
		SceneManager.LoadScene("Menu");
	}
	
	//SHow Leaderboard
	public void ShowLeaderboardUI ()
	{
		Client.Instance.ShowLeaderboard();
	}
}
