/*
 * Drives the challenge level-select panel. When enabled, it tints the button of each level whose
 * saved PlayerPrefs flag equals 1, and each public level method loads the matching scene.
 * Twenty-five buttons form five modes of five levels, and each scene name matches the PlayerPrefs
 * key checked for its button. Every load method shares the Clicked flag, so after the first load
 * request on this instance the others do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChallengePanel : MonoBehaviour {
	
	public GameObject VoodooPromo;
	
	//These are for the Challenege Panel (levels)
	
	//Panel to Open Up
	public GameObject ChallengePanelObj;
	
	//Levels Buttons
	public Button DontMissButton1;
	public Button DontMissButton2;
	public Button DontMissButton3;
	public Button DontMissButton4;
	public Button DontMissButton5;
	
	/// <summary>
	/// The Falling row uses the keys and scenes FallingLevel1 to FallingLevel5.
	/// </summary>
	public Button FallingButton1;
	public Button FallingButton2;
	public Button FallingButton3;
	public Button FallingButton4;
	public Button FallingButton5;
	
	public Button PerfectButton1;
	public Button PerfectButton2;
	public Button PerfectButton3;
	public Button PerfectButton4;
	public Button PerfectButton5;
	
	/// <summary>
	/// The Speedy buttons use keys and scenes named SpeedLevel1 to SpeedLevel5, not Speedy.
	/// </summary>
	public Button SpeedyButton1;
	public Button SpeedyButton2;
	public Button SpeedyButton3;
	public Button SpeedyButton4;
	public Button SpeedyButton5;
	
	/// <summary>
	/// The Exact buttons use the ExactScoreLevel prefix for both their keys and their scenes.
	/// </summary>
	public Button ExactButton1;
	public Button ExactButton2;
	public Button ExactButton3;
	public Button ExactButton4;
	public Button ExactButton5;
	
	/// <summary>
	/// Tint applied to the Image of a passed level. Levels not passed keep the colour set in the
	/// scene, because OnEnable never assigns any other colour.
	/// </summary>
	public Color LevelPassedCol;
	
	//Main Menu loading blocker
	public bool Clicked;
	
	/// <summary>
	/// Reads fresh results on every activation. A missing key reads as 0, so unplayed levels are
	/// left alone, and only a stored value of exactly 1 counts as passed. For example,
	/// FallingLevel3 = 1 tints FallingButton3, while 0 or 2 does not. Colours are only ever set to
	/// LevelPassedCol and never cleared back.
	/// </summary>
	void OnEnable () //on enable instead of start, so it konws when its open
	{
		//Don't Miss Level 1
		if (PlayerPrefs.GetInt("DontMissLevel1") == 1) {
			DontMissButton1.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Don't Miss Level 2
		if (PlayerPrefs.GetInt("DontMissLevel2") == 1) {
			DontMissButton2.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Don't Miss Level 3
		if (PlayerPrefs.GetInt("DontMissLevel3") == 1) {
			DontMissButton3.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Don't Miss Level 4
		if (PlayerPrefs.GetInt("DontMissLevel4") == 1) {
			DontMissButton4.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Don't Miss Level 5
		if (PlayerPrefs.GetInt("DontMissLevel5") == 1) {
			DontMissButton5.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Falling Level 1
		if (PlayerPrefs.GetInt("FallingLevel1") == 1) {
			FallingButton1.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Falling Level 2
		if (PlayerPrefs.GetInt("FallingLevel2") == 1) {
			FallingButton2.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Falling Level 3
		if (PlayerPrefs.GetInt("FallingLevel3") == 1) {
			FallingButton3.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Falling Level 4
		if (PlayerPrefs.GetInt("FallingLevel4") == 1) {
			FallingButton4.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Falling Level 5
		if (PlayerPrefs.GetInt("FallingLevel5") == 1) {
			FallingButton5.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//PerfectHit Level 1
		if (PlayerPrefs.GetInt("PerfectLevel1") == 1) {
			PerfectButton1.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//PerfectHit Level 2
		if (PlayerPrefs.GetInt("PerfectLevel2") == 1) {
			PerfectButton2.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//PerfectHit Level 3
		if (PlayerPrefs.GetInt("PerfectLevel3") == 1) {
			PerfectButton3.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//PerfectHit Level 4
		if (PlayerPrefs.GetInt("PerfectLevel4") == 1) {
			PerfectButton4.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//PerfectHit Level 5
		if (PlayerPrefs.GetInt("PerfectLevel5") == 1) {
			PerfectButton5.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Speedy Level 1
		if (PlayerPrefs.GetInt("SpeedLevel1") == 1) {
			SpeedyButton1.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Speedy Level 2
		if (PlayerPrefs.GetInt("SpeedLevel2") == 1) {
			SpeedyButton2.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Speedy Level 3
		if (PlayerPrefs.GetInt("SpeedLevel3") == 1) {
			SpeedyButton3.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Speedy Level 4
		if (PlayerPrefs.GetInt("SpeedLevel4") == 1) {
			SpeedyButton4.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Speedy Level 5
		if (PlayerPrefs.GetInt("SpeedLevel5") == 1) {
			SpeedyButton5.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Exact Level 1
		if (PlayerPrefs.GetInt("ExactScoreLevel1") == 1) {
			ExactButton1.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Exact Level 2
		if (PlayerPrefs.GetInt("ExactScoreLevel2") == 1) {
			ExactButton2.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Exact Level 3
		if (PlayerPrefs.GetInt("ExactScoreLevel3") == 1) {
			ExactButton3.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Exact Level 4
		if (PlayerPrefs.GetInt("ExactScoreLevel4") == 1) {
			ExactButton4.GetComponent<Image>().color = LevelPassedCol;
		}
		
		//Exact Level 5
		if (PlayerPrefs.GetInt("ExactScoreLevel5") == 1) {
			ExactButton5.GetComponent<Image>().color = LevelPassedCol;
		}
	}
	
	/// <summary>
	/// Only activates the panel object. The button tints are refreshed by OnEnable, which runs when
	/// this component's own object becomes enabled.
	/// </summary>
	public void OpenChallengePanel ()
	{
		ChallengePanelObj.SetActive(true);
	}
	
	/// <summary>
	/// Each level method follows the same pattern: check Clicked, set it, then request the scene,
	/// so a double tap cannot request a second load. Nothing in this class sets Clicked back to
	/// false, so once one load has been requested, every later level click on this instance is
	/// ignored.
	/// </summary>
	public void DontMissL1 ()
	{
		if (Clicked == false) {
			Clicked = true;
			// The scene name equals the PlayerPrefs key that OnEnable reads for this button. The
			// scene must be in the build's scene list, or LoadScene fails.
			SceneManager.LoadScene("DontMissLevel1");
		}
	}
	
	public void DontMissL2 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("DontMissLevel2");
		}
	}
	
	public void DontMissL3 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("DontMissLevel3");
		}
	}
	
	public void DontMissL4 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("DontMissLevel4");
		}
	}
	
	public void DontMissL5 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("DontMissLevel5");
		}
	}
	
	public void FallingL1 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("FallingLevel1");
		}
	}
	
	public void FallingL2 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("FallingLevel2");
		}
	}
	
	public void FallingL3 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("FallingLevel3");
		}
	}
	
	public void FallingL4 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("FallingLevel4");
		}
	}
	
	public void FallingL5 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("FallingLevel5");
		}
	}
	
	public void PerfectL1 ()
	{
		if (Clicked == false) {
			Clicked = true;
			// Loads PerfectLevel1, the same name as the key that tints PerfectButton1.
			SceneManager.LoadScene("PerfectLevel1");
		}
	}
	
	public void PerfectL2 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("PerfectLevel2");
		}
	}
	
	public void PerfectL3 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("PerfectLevel3");
		}
	}
	
	public void PerfectL4 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("PerfectLevel4");
		}
	}
	
	public void PerfectL5 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("PerfectLevel5");
		}
	}
	
	public void SpeedyL1 ()
	{
		if (Clicked == false) {
			Clicked = true;
			// Loads SpeedLevel1, which matches the key read for SpeedyButton1.
			SceneManager.LoadScene("SpeedLevel1");
		}
	}
	
	public void SpeedyL2 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("SpeedLevel2");
		}
	}
	
	public void SpeedyL3 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("SpeedLevel3");
		}
	}
	
	public void SpeedyL4 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("SpeedLevel4");
		}
	}
	
	public void SpeedyL5 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("SpeedLevel5");
		}
	}
	
	public void ExactScoreL1 ()
	{
		if (Clicked == false) {
			Clicked = true;
			// Loads ExactScoreLevel1, the key that tints ExactButton1.
			SceneManager.LoadScene("ExactScoreLevel1");
		}
	}
	
	public void ExactScoreL2 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("ExactScoreLevel2");
		}
	}
	
	public void ExactScoreL3 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("ExactScoreLevel3");
		}
	}
	
	public void ExactScoreL4 ()
	{
		if (Clicked == false) {
			Clicked = true;
			SceneManager.LoadScene("ExactScoreLevel4");
		}
	}
	
	public void ExactScoreL5 ()
	{
		if (Clicked == false) {
			Clicked = true;
			// Last of the twenty-five. Adding a level needs a new button field, a PlayerPrefs
			// check in OnEnable and a method like this one wired to the button.
			SceneManager.LoadScene("ExactScoreLevel5");
		}
	}
}
