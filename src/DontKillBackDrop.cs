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
			if (HideScore == true) {
				CanvasObj.GetComponent<UIManager> ().LevelScoreText.gameObject.SetActive (false);
			}
			if (HideAxes == true) {
				CanvasObj.GetComponent<AxeManager> ().AxesLeftPanel.SetActive (false);
			}
			if (HideProgression == true) {
				CanvasObj.GetComponent<UIManager> ().ProgressionBarOriginal.SetActive (false);
				CanvasObj.GetComponent<UIManager> ().ProgressionBarABTest.SetActive (false);
			}
			
			// The banner is hidden once per scene.
			if (HideAds == true && AdsHiddenThisScene == false) {
				AdsHiddenThisScene = true;
				ZplayMediationAdManager.Instance.HideBannelAd ();
			}
		}
	}
}
