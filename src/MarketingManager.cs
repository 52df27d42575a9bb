/*
 * Backs a customisation screen where dropdowns, text fields and toggles pick a weapon, a target
 * look, colours and which HUD parts a spawned backdrop hides. The choices are stored in static
 * fields, and Start copies the inspector arrays into static mirrors, so other code can read them
 * through the class without a reference to this object. Start also instantiates the ColorBack
 * prefab once, and the colour and hide handlers act on that copy, so they depend on Start having
 * run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketingManager : MonoBehaviour {
	
	public GameObject ColorBack;
	public GameObject SpawnColorBack;
	public GameObject ColorChangeInput;
	public Color newCol;
	
	public GameObject ScoreToggle;
	public GameObject AxeToggle;
	public GameObject AdsToggle;
	public GameObject ProgressionToggle;
	
	//Target Stuff
	public GameObject DropDownTargetList;
	public GameObject TargetLookImage;
	//Dropdown target images
	public Sprite[] TargetTypeImages;
	//Static colors and material array to carry over into GameManager
	public static Material[] TargetLookGlobal;
	//Target materials
	public Material[] TargetLookMaterial;
	//Static Number to set target model
	public static int TargetTypeLook;
	//Smash Material
	public GameObject[] TargetLookSmashes;
	/// <summary>
	/// Static mirror, filled in Start from the inspector array of the same kind.
	/// </summary>
	public static GameObject[] TargetLookSmashesGlobal;
	//Weapon Stuff
	public GameObject[] WeaponList;
	public static GameObject[] WeaponListGlobals;
	/// <summary>
	/// Index chosen by ChangeWeapon, from 0 for Axe to 18 for Melon. Start resets it to 0.
	/// </summary>
	public static int WeaponType;
	public GameObject DropDownWeaponList;
	//Color
	public GameObject ColorChangeTargetInput;
	public Color newTargetCol;
	public static Color ChangedTargetColorGlobal;
	public Color NormalTargetColor;
	public Image ShowTArgetCol;
	
	
	void Start () {
		//Reset to 0 in case Player has been on the Marketing Screen before
		TargetTypeLook = 0;
		WeaponType = 0;
		//Transfer static
		TargetLookGlobal = TargetLookMaterial;
		TargetLookSmashesGlobal = TargetLookSmashes;
		WeaponListGlobals = WeaponList;
		ChangedTargetColorGlobal = NormalTargetColor;
		newTargetCol = NormalTargetColor;
		
		// Kept in SpawnColorBack so the colour and hide handlers all change this one copy.
		SpawnColorBack = Instantiate(ColorBack);
	}
	
	public void ChangeWeapon () {
		// Compares the dropdown's visible label text exactly, including case and spaces. A label
		// that is not listed leaves WeaponType at its previous value. Every comparison runs, but
		// the labels differ, so at most one matches; for example, "Cross Bow" sets 6.
		if (DropDownWeaponList.GetComponent<Text>().text == "Axe") {
			WeaponType = 0;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "FireAxe") {
			WeaponType = 1;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Knife") {
			WeaponType = 2;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Sword") {
			WeaponType = 3;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Bow and Arrow") {
			WeaponType = 4;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Just Arrow") {
			WeaponType = 5;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Cross Bow") {
			WeaponType = 6;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Gun") {
			WeaponType = 7;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Tennis Ball") {
			WeaponType = 8;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Splat Ball") {
			WeaponType = 9;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "High Heel") {
			WeaponType = 10;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Apple Split") {
			WeaponType = 11;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Kiwi Split") {
			WeaponType = 12;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Orange Split") {
			WeaponType = 13;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Melon Split") {
			WeaponType = 14;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Apple") {
			WeaponType = 15;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Kiwi") {
			WeaponType = 16;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Orange") {
			WeaponType = 17;
		}
		if (DropDownWeaponList.GetComponent<Text>().text == "Melon") {
			WeaponType = 18;
		}
	}
	
	public void ChangeTargetLookImage () {
		
		// Labels map to 0 to 7 and to the sprite at the same index, so TargetTypeImages needs at
		// least eight entries, since "Flower" reads index 7. Unknown text changes neither the
		// sprite nor TargetTypeLook. The target "Orange" is 2 while the weapon "Orange" is 17,
		// because the two lists are independent.
		if (DropDownTargetList.GetComponent<Text>().text == "Standard") {
			TargetLookImage.GetComponent<Image>().sprite = TargetTypeImages[0];
			TargetTypeLook = 0;
		}
		
		if (DropDownTargetList.GetComponent<Text>().text == "Water Melon") {
			TargetLookImage.GetComponent<Image>().sprite = TargetTypeImages[1];
			TargetTypeLook = 1;
		}
		
		if (DropDownTargetList.GetComponent<Text>().text == "Orange") {
			TargetLookImage.GetComponent<Image>().sprite = TargetTypeImages[2];
			TargetTypeLook = 2;
		}
		
		if (DropDownTargetList.GetComponent<Text>().text == "Apple") {
			TargetLookImage.GetComponent<Image>().sprite = TargetTypeImages[3];
			TargetTypeLook = 3;
		}
		
		if (DropDownTargetList.GetComponent<Text>().text == "Pizza") {
			TargetLookImage.GetComponent<Image>().sprite = TargetTypeImages[4];
			TargetTypeLook = 4;
		}
		
		if (DropDownTargetList.GetComponent<Text>().text == "Onion") {
			TargetLookImage.GetComponent<Image>().sprite = TargetTypeImages[5];
			TargetTypeLook = 5;
		}
		
		if (DropDownTargetList.GetComponent<Text>().text == "Tomato") {
			TargetLookImage.GetComponent<Image>().sprite = TargetTypeImages[6];
			TargetTypeLook = 6;
		}
		
		if (DropDownTargetList.GetComponent<Text>().text == "Flower") {
			TargetLookImage.GetComponent<Image>().sprite = TargetTypeImages[7];
			TargetTypeLook = 7;
		}
	}
	
	public void ChangeBackColor () {
		// A "#" is prepended, so the field expects bare hex. "FF8000" becomes "#FF8000" and
		// parses, while "#FF8000" becomes "##FF8000" and is rejected, which leaves the backdrop
		// colour unchanged.
		if (ColorUtility.TryParseHtmlString("#" + ColorChangeInput.GetComponent<InputField>().text, out newCol)) {
			SpawnColorBack.GetComponent<SpriteRenderer>().color = newCol;
		}
	}
	
	public void ChangeTargetColor () {
		if (ColorUtility.TryParseHtmlString("#" + ColorChangeTargetInput.GetComponent<InputField>().text, out newTargetCol)) {
			// The static value is what outlives this screen; the preview image only mirrors it.
			ChangedTargetColorGlobal = newTargetCol;
			ShowTArgetCol.color = newTargetCol;
		}
	}
	
	public void HideScoreSwitch () {
		// Toggle on means shown, so each hide flag is the inverse of isOn.
		if (ScoreToggle.GetComponent<Toggle>().isOn == false) {
			SpawnColorBack.GetComponent<DontKillBackDrop>().HideScore = true;
		}
		
		if (ScoreToggle.GetComponent<Toggle>().isOn == true) {
			SpawnColorBack.GetComponent<DontKillBackDrop>().HideScore = false;
		}
	}
	
	public void HideAxeSwitch () {
		if (AxeToggle.GetComponent<Toggle>().isOn == false) {
			SpawnColorBack.GetComponent<DontKillBackDrop>().HideAxes = true;
		}
		
		if (AxeToggle.GetComponent<Toggle>().isOn == true) {
			SpawnColorBack.GetComponent<DontKillBackDrop>().HideAxes = false;
		}
	}
	
	public void HideProgressionSwitch () {
		if (ProgressionToggle.GetComponent<Toggle>().isOn == false) {
			SpawnColorBack.GetComponent<DontKillBackDrop>().HideProgression = true;
		}
		
		if (ProgressionToggle.GetComponent<Toggle>().isOn == true) {
			SpawnColorBack.GetComponent<DontKillBackDrop>().HideProgression = false;
		}
	}
	
	public void HideAdsSwitch () {
		if (AdsToggle.GetComponent<Toggle>().isOn == false) {
			// HideAds is static on DontKillBackDrop, unlike the other three flags, which are set
			// on the spawned copy.
			DontKillBackDrop.HideAds = true;
		}
		
		if (AdsToggle.GetComponent<Toggle>().isOn == true) {
			DontKillBackDrop.HideAds = false;
		}
	}
}
