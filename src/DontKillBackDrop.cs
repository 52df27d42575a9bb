using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.ZplayMediationSDK.Scripts;

/// <summary>
/// The marketing backdrop: it outlives scene loads, and in the game scene it hides the interface
/// parts that the marketing toggles picked.
/// </summary>
public class DontKillBackDrop : MonoBehaviour {
	
	//Interface parts to hide in the game
	public bool HideScore;
	public bool HideAxes;
	public bool HideProgression;
	/// <summary>
	/// Static, unlike the other flags, so it holds without a reference to this backdrop.
	/// </summary>
	public static bool HideAds;
	
	//Canvas to find
	public GameObject CanvasObj;
	
	//Banner hidden for the canvas found last
	bool AdsHiddenThisScene;
	
	
	void Awake ()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	void Update ()
	{
		// Only the game scene has the parts to hide.
		if (SceneManager.GetActiveScene ().name != "TheGame") {
			return;
		}
		
		//Canvas check constant attachment
		if (CanvasObj == null) {
			// After a scene load the old reference becomes null; a newly found canvas means a
			// new scene, so the banner is hidden once again.
			CanvasObj = GameObject.Find ("Canvas");
			if (CanvasObj != null) {
				AdsHiddenThisScene = false;
			}
		}
		
		if (CanvasObj != null) {
			// Checked every frame, so a part that a script turns back on is hidden again.
			UIManager TheUI = CanvasObj.GetComponent<UIManager> ();
			AxeManager TheAxes = CanvasObj.GetComponent<AxeManager> ();
			
			if (HideScore == true && TheUI != null && TheUI.LevelScoreText != null && TheUI.LevelScoreText.gameObject.activeSelf == true) {
				TheUI.LevelScoreText.gameObject.SetActive (false);
			}
			if (HideAxes == true && TheAxes != null && TheAxes.AxesLeftPanel != null && TheAxes.AxesLeftPanel.activeSelf == true) {
				TheAxes.AxesLeftPanel.SetActive (false);
			}
			if (HideProgression == true && TheUI != null) {
				if (TheUI.ProgressionBarOriginal != null && TheUI.ProgressionBarOriginal.activeSelf == true) {
					TheUI.ProgressionBarOriginal.SetActive (false);
				}
				if (TheUI.ProgressionBarABTest != null && TheUI.ProgressionBarABTest.activeSelf == true) {
					TheUI.ProgressionBarABTest.SetActive (false);
				}
			}
			
			// The banner is hidden once per scene.
			if (HideAds == true && AdsHiddenThisScene == false && ZplayMediationAdManager.Instance != null) {
				AdsHiddenThisScene = true;
				ZplayMediationAdManager.Instance.HideBannelAd ();
			}
		}
	}
}
