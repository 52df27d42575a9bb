/*
 * Drives the main menu. At start it fills in missing stored settings, adjusts the camera and
 * backdrop on some screens, tints the backdrop and starts BringUsIn, which reveals the menu
 * widgets. Every frame RefreshData keeps the best-score label current, and it shows or hides the
 * banner ad and the promotion once each when the ad SDK reports them ready. PlayTheGame hides the
 * panel and loads the game scene after a short wait. The other public methods clear or edit stored
 * progress.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	[HeaderAttribute ("Progress")]

	[SerializeField] private GameObject ProgressMenu;
	[SerializeField] private InputField inputText;

	/// <summary>
	/// Set after the first frame on which the banner is ready, so the banner is shown or hidden
	/// just once per menu load.
	/// </summary>
	bool isHideBanner = false;
	bool isShowPromotion = false;

	public bool isGdprConsentGiven = true;

	public Text BestScoretext;
	public GameObject DoorTopDown;
	public GameObject DoorBottomUp;
	public GameObject AxeUI;
	public GameObject ChampUI;
	public GameObject ScoreUI;
	public GameObject AXE1UI;
	public GameObject AXE2UI;
	public GameObject PlayButtonUI;
	public GameObject TheCamera;
	public GameObject BackDropImageObj;
	public GameObject TheSound;
	public GameObject MenuPanel;
	public GameObject CloseSound;
	public GameObject LevelShow;
	/// <summary>
	/// Zero until PlayTheGame first runs, then stays 1 so further taps start no second scene load.
	/// </summary>
	int Pressed;
	public GameObject BackDrop;
	public Material StandardDropMat;
	public Material ColorChangeMat;
	public Color[] WhichLevelColor;
	public GameObject NoAdsButt;
	public GameObject RestoreButt;
	public GameObject AxeSelectButton;
	public GameObject ChallengeButton;
	public GameObject SkinSelect;
	public bool NotRealMenu;
	public string WhichAxeSaved;

	void Start()
	{	
		GameManager.ABButtonsActive = false;

		// An unset key reads as its default, so on first launch Axe is stored before the name is
		// copied into SelectedWeaponGlobal.
		if (PlayerPrefs.GetString("CurrentAxeName") == string.Empty)
		{
			PlayerPrefs.SetString("CurrentAxeName", "Axe");
		}
		SelectedWeaponGlobal.AxeSelected = PlayerPrefs.GetString("CurrentAxeName");

		if (PlayerPrefs.GetInt("Progress") == 0)
		{
			PlayerPrefs.SetInt("Progress", 1);
		}

		if (PlayerPrefs.GetInt("ColorChosen") == 0)
		{
			PlayerPrefs.SetInt("ColorChosen", 1);
		}

		// Values of 20 or more wrap back to 1, so any non-negative stored choice indexes
		// WhichLevelColor from 1 to 19, and the array needs at least 20 entries.
		if (PlayerPrefs.GetInt("ColorChosen") >= 20)
		{
			PlayerPrefs.SetInt("ColorChosen", 1);
		}
		

		// These three screen heights and the model check below all get the same field of view and
		// backdrop scale; other screens keep the values set in the scene.
		if (Screen.height == 2436)
		{
			TheCamera.GetComponent<Camera>().fieldOfView = 70f;
			BackDropImageObj.transform.localScale = new Vector3(2.360366f, 1.04f, 3.839034f);
		}
		
		if (Screen.height == 2688)
		{
			TheCamera.GetComponent<Camera>().fieldOfView = 70f;
			BackDropImageObj.transform.localScale = new Vector3(2.360366f, 1.04f, 3.839034f);
		}

		if (Screen.height == 1792)
		{
			TheCamera.GetComponent<Camera>().fieldOfView = 70f;
			BackDropImageObj.transform.localScale = new Vector3(2.360366f, 1.04f, 3.839034f);
		}

		if (SystemInfo.deviceModel == "iPhone11,8") //XR
		{
			TheCamera.GetComponent<Camera>().fieldOfView = 70f;
			BackDropImageObj.transform.localScale = new Vector3(2.360366f, 1.04f, 3.839034f);
		}

		if(PlayerPrefs.GetInt("Progress") > 1 && PlayerPrefs.GetInt("ColorChosen") != 1)
		{
			BackDrop.GetComponent<MeshRenderer>().material = ColorChangeMat;
			// The material asset itself is recoloured, for example ColorChosen 5 takes entry 5.
			ColorChangeMat.color = WhichLevelColor[PlayerPrefs.GetInt("ColorChosen")];
		}
		
		// At Progress 1 with a colour other than 1, neither branch runs and the backdrop keeps its
		// scene material.
		if(PlayerPrefs.GetInt("ColorChosen") == 1)
		{
			BackDrop.GetComponent<MeshRenderer>().material = StandardDropMat;
		}
		
		StartCoroutine(BringUsIn());
		BestScoretext.text = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.BestScore.ToString()) + ": " + PlayerPrefs.GetInt("BestScore").ToString();

		ZplayPromotion.Instance.GetisMenu = true;
		isShowPromotion = true;
	}

	void Update()
	{
		RefreshData();
	}

	void RefreshData()
    {
		// The label is rebuilt only when the selected axe differs from the name remembered here,
		// and then the new name is remembered.
		if (!WhichAxeSaved.Equals(SelectedWeaponGlobal.AxeSelected))
        {
			BestScoretext.text = LocalizationText.Instance.GetText(TextLocalizatorEnum.TextState.BestScore.ToString()) + ": " + PlayerPrefs.GetInt("BestScore").ToString();
			WhichAxeSaved = SelectedWeaponGlobal.AxeSelected;
		}

		if(!isHideBanner && Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.IsBannerAdReady)
        {
			if(PlayerPrefs.GetInt("NoAds") == 1)
            {
				Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.HideBannelAd();
			}
			else
            {
				Assets.ZplayMediationSDK.Scripts.ZplayMediationAdManager.Instance.ShowBannelAd();
			}
			
			isHideBanner = true;
		}

		if(isShowPromotion && ZplayPromotion.Instance.GetIsVideoAdReady)
        {
			ZplayPromotion.Instance.ShowPromotion();
			isShowPromotion = false;
		}
	}

	/// <summary>
	/// With NotRealMenu false, widgets appear step by step with TheSound at each step, 0.2 + 4 ×
	/// 0.4 = 1.8 seconds in all. With it true, most appear after a zero-second wait with no sound,
	/// and the restore, axe-select and skin buttons are left as they were.
	/// </summary>
	IEnumerator BringUsIn()
	{
		if (!NotRealMenu)
		{
			yield return new WaitForSeconds(0.2f);
			AxeUI.SetActive(true);
			IsShowProgress();

			yield return new WaitForSeconds(0.4f);
			TheSound.GetComponent<AudioSource>().Play();
			ChampUI.SetActive(true);

			yield return new WaitForSeconds(0.4f);
			TheSound.GetComponent<AudioSource>().Play();
			AXE1UI.SetActive(true);
			AXE2UI.SetActive(true);

			yield return new WaitForSeconds(0.4f);
			TheSound.GetComponent<AudioSource>().Play();
			ScoreUI.SetActive(true);

			yield return new WaitForSeconds(0.4f);
			TheSound.GetComponent<AudioSource>().Play();
			PlayButtonUI.SetActive(true);

			if (PlayerPrefs.GetInt("NoAds") == 0)
			{
				NoAdsButt.SetActive(true);
			}

			RestoreButt.SetActive(false);
			AxeSelectButton.SetActive(true);

			if (ABManager.SkinsMode)
			{
				SkinSelect.SetActive(true);
			}
			

			yield return new WaitForSeconds(0.4f);
			TheSound.GetComponent<AudioSource>().Play();

			// The level badge appears only past level 1; for example, Progress 3 shows Lv.3.
			if (PlayerPrefs.GetInt("Progress") > 1)
			{
				LevelShow.GetComponent<Text>().text = "Lv." + PlayerPrefs.GetInt("Progress").ToString();
				LevelShow.SetActive(true);
			}

			if (ABManager.ChallengeMode)
			{
				
				ChallengeButton.SetActive(true);
			}

		}

		if (NotRealMenu)
		{
			yield return new WaitForSeconds(0f);
			AxeUI.SetActive(true);
			IsShowProgress();
			ChampUI.SetActive(true);
			AXE1UI.SetActive(true);
			AXE2UI.SetActive(true);
			ScoreUI.SetActive(true);
			PlayButtonUI.SetActive(true);

			if (PlayerPrefs.GetInt("NoAds") == 0)
			{
				NoAdsButt.SetActive(true);
			}
			
			if (PlayerPrefs.GetInt("Progress") > 1)
			{
				LevelShow.GetComponent<Text>().text = "Lv." + PlayerPrefs.GetInt("Progress").ToString();
				LevelShow.SetActive(true);
			}
			
			if (ABManager.ChallengeMode)
			{
				ChallengeButton.SetActive(true);
			}
		}
	}

	public void PlayTheGame()
	{
		if (Pressed == 0) {
			Pressed = 1;
			// SmoothStep(0, 1, 0.05) evaluates to 0.00725, so the panel turns almost fully
			// transparent at once instead of fading.
			MenuPanel.GetComponent<CanvasGroup>().alpha = Mathf.SmoothStep(0f, 1f, 0.05f);
			ZplayPromotion.Instance.GetisMenu = false;
			ZplayPromotion.Instance.HidePromotion();
			StartCoroutine (WaitandLoad());
		}
	}

	IEnumerator WaitandLoad()
	{
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene("TheGame");
	}

	/// <summary>
	/// Removes every stored key, so the next Start applies the first-launch defaults for axe,
	/// progress and colour again.
	/// </summary>
	public void ResetPlayerPrefs()
	{
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Shows the progress entry panel only when the mediation SDK settings report debug mode.
	/// </summary>
	void IsShowProgress()
	{
		if (Assets.ZplayMediationSDK.Scripts.SettingManager.MediationManagerSetting.GetDebugMode)
        {
			ProgressMenu.SetActive(true);
		}
		else
		{
			ProgressMenu.SetActive(false);
		}
	}

	public void EnterProgress()
	{
		//test code
		if (!string.IsNullOrEmpty(inputText.text))
		{
			// Non-numeric text makes int.Parse throw and leaves Progress unchanged. A stored 0 is
			// raised back to 1 by the next Start.
			PlayerPrefs.SetInt("Progress", int.Parse(inputText.text));
		}
	}
	
}
