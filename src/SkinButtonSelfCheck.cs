using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Skin button that sets its own look: locked, available or equipped, based on the reward count and
/// the pref named by PrefName.
/// </summary>
public class SkinButtonSelfCheck : MonoBehaviour {
	
	//Button Colour Settings
	public Color ButtonOffCol;
	public Color ButtonAvaliableCol;
	public Color ButtonOnCol;
	
	//Image score change
	public GameObject TheImage;
	public Color ImageOffCol;
	public Color ImageOnCol;
	
	//Send value this button is, to see if it is equipted
	//Look in Game Manager script for UpdateSkinGraphics function
	public string PrefName;
	public int SkinsRewardNumber;
	
	//Axe or Target Numbers
	public int AxeOrTargetNumber;
	
	//Button Avaliable? True or false
	public bool ButtUnlock;
	
	//Skin in use? True or false
	public bool SkinInUse;
	
	void Start ()
	{
		//If Player has reached the amount of skins needed to ulocked, change colour of button to Avaliable
		if (PlayerPrefs.GetInt("SkinsRewards") >= SkinsRewardNumber) {
			ButtUnlock = true;
			gameObject.GetComponent<Button>().image.color = ButtonAvaliableCol;
			TheImage.GetComponent<Image>().color = ImageOnCol;
			gameObject.GetComponent<Button>().interactable = true;
		}
		
		//If not, set Button to "Off"
		if (PlayerPrefs.GetInt("SkinsRewards") < SkinsRewardNumber) {
			gameObject.GetComponent<Button>().image.color = ButtonOffCol;
			TheImage.GetComponent<Image>().color = ImageOffCol;
			gameObject.GetComponent<Button>().interactable = false;
		}
		
		//Check if pref number is this
		if (PlayerPrefs.GetInt(PrefName) == AxeOrTargetNumber) {
			gameObject.GetComponent<Button>().image.color = ButtonOnCol;
			TheImage.GetComponent<Image>().color = ImageOnCol;
			gameObject.GetComponent<Button>().interactable = true;
			SkinInUse = true;
		}
		
		//Check if pref number is this
		if (PlayerPrefs.GetInt(PrefName) != AxeOrTargetNumber) {
			SkinInUse = false;
		}
	}
	
	/// <summary>
	/// Polls the prefs every frame so the button reacts to unlocks and to equips made by other
	/// buttons. ButtUnlock is never set back to false.
	/// </summary>
	void Update ()
	{
		//Check for Player to progress in skins
		if (PlayerPrefs.GetInt("SkinsRewards") >= SkinsRewardNumber) {
			ButtUnlock = true;
		}
		
		//If Avaliable to be unlocked, then check sking
		if (ButtUnlock == true) {
			//Check if Pref number is in use
			if (PlayerPrefs.GetInt(PrefName) == AxeOrTargetNumber) {
				gameObject.GetComponent<Button>().image.color = ButtonOnCol;
				TheImage.GetComponent<Image>().color = ImageOnCol;
				gameObject.GetComponent<Button>().interactable = true;
				SkinInUse = true;
			}
			
			//Set On button to Avaliable
			if (PlayerPrefs.GetInt(PrefName) != AxeOrTargetNumber) {
				gameObject.GetComponent<Button>().image.color = ButtonAvaliableCol;
				TheImage.GetComponent<Image>().color = ImageOnCol;
				gameObject.GetComponent<Button>().interactable = true;
				SkinInUse = false;
			}
		}
	}
}
