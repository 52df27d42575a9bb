/*
 * Shows one weapon's state on its button, derived from the PlayerPrefs flags "<AxeName>Unlocked",
 * "Selected" and "Used" together with the static SelectedWeaponGlobal.AxeSelected, which names the
 * current weapon. Start sets the initial look and forces Axe unlocked and used. Update repeats the
 * same case analysis every frame unless SelectedWeaponGlobal.GettingRandom is set.
 * SelectThisWeapon works as two taps: the first highlights and records the weapon, and the second
 * marks it used, saves CurrentAxeName and closes the panel. SelectedWeaponGlobal reads Selectable
 * and AxeName for its counting and its roulette.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponButton : MonoBehaviour
{

    public GameObject AxeImage;
    public GameObject ExclaimImage;
    public GameObject Self;
    public GameObject QuestionMArkImage;
    public Color NotSelected;
    public Color Selected;
    public string AxeName;
    public GameObject WeaponPanel;
    /// <summary>
    /// A value of 1 means the next tap commits this weapon and closes the panel; 0 means the next
    /// tap only highlights it.
    /// </summary>
    public int SelectedOnce;
    /// <summary>
    /// SelectedWeaponGlobal reads this to count unlocked buttons and to choose which buttons the
    /// roulette flashes.
    /// </summary>
    public bool Selectable;
    public Sprite ButtonSelected;
    public Sprite ButtonNotSelected;



    void Start()
    {

        if(AxeName == "Axe")
        {
            //the axe is always unlocked and used; if nothing else is unlocked, select it.
            PlayerPrefs.SetInt(AxeName + "Unlocked", 1);
            PlayerPrefs.SetInt(AxeName + "Used", 1);

            // On a save where no other weapon is unlocked, Axe is also marked Selected, so the
            // first case below highlights it.
            if (PlayerPrefs.GetInt("NinjaStarUnlocked") == 0
                && PlayerPrefs.GetInt("WesternSwordUnlocked") == 0
                && PlayerPrefs.GetInt("ButterflyKnifeUnlocked") == 0
                && PlayerPrefs.GetInt("PenUnlocked") == 0
                && PlayerPrefs.GetInt("BoomerangUnlocked") == 0
                && PlayerPrefs.GetInt("CrowbarUnlocked") == 0
                && PlayerPrefs.GetInt("KatanaUnlocked") == 0
                && PlayerPrefs.GetInt("MacheteUnlocked") == 0
                && PlayerPrefs.GetInt("KitchenKnifeUnlocked") == 0
                && PlayerPrefs.GetInt("ScissorUnlocked") == 0
                && PlayerPrefs.GetInt("ChainsawBladeUnlocked") == 0
                )
            {
                PlayerPrefs.SetInt(AxeName + "Unlocked", 1);
                PlayerPrefs.SetInt(AxeName + "Used", 1);
                PlayerPrefs.SetInt(AxeName + "Selected", 1);
            }



        }


        // The five tests cover the Unlocked, Selected and Used combinations the game writes. Any
        // other mix, such as Unlocked 0 with Used 1, leaves Selectable and the images as they
        // were.
        if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 1 && PlayerPrefs.GetInt(AxeName + "Selected") == 1 && PlayerPrefs.GetInt(AxeName + "Used") == 1)//Means player is using it this game
        {
            Selectable = true;
            AxeImage.SetActive(true);
            ExclaimImage.SetActive(false);
            QuestionMArkImage.SetActive(false);
            Self.GetComponent<Image>().sprite = ButtonSelected;
            SelectedWeaponGlobal.AxeSelected = AxeName;
            // Because the current, already used weapon starts with SelectedOnce set to 1, a single
            // tap on it closes the panel.
            SelectedOnce = 1;
        }

        // A weapon that is selected but never used is highlighted and still shows the exclaim
        // mark.
        if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 1 && PlayerPrefs.GetInt(AxeName + "Selected") == 1 && PlayerPrefs.GetInt(AxeName + "Used") == 0)
        {
            Selectable = true;
            AxeImage.SetActive(true);
            ExclaimImage.SetActive(true);
            QuestionMArkImage.SetActive(false);
            Self.GetComponent<Image>().sprite = ButtonSelected;
            SelectedWeaponGlobal.AxeSelected = AxeName;
        }

        if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 1 && PlayerPrefs.GetInt(AxeName + "Selected") == 0 && PlayerPrefs.GetInt(AxeName + "Used") == 0)//Means the player unlocked it but has not used it yet, and it is not currently selected.
        {
            Selectable = true;
            AxeImage.SetActive(true);
            ExclaimImage.SetActive(true);
            QuestionMArkImage.SetActive(false);
            Self.GetComponent<Image>().sprite = ButtonNotSelected;
        }

        if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 1 && PlayerPrefs.GetInt(AxeName + "Selected") == 0 && PlayerPrefs.GetInt(AxeName + "Used") == 1)//Means the player used it in a previous game, but they are not currently using it.
        {
            Selectable = true;
            AxeImage.SetActive(true);
            ExclaimImage.SetActive(false);
            QuestionMArkImage.SetActive(false);
            Self.GetComponent<Image>().sprite = ButtonNotSelected;
        }

        if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 0 && PlayerPrefs.GetInt(AxeName + "Selected") == 0 && PlayerPrefs.GetInt(AxeName + "Used") == 0)//Means the player has never unlocked it.
        {
            Selectable = false;
            AxeImage.SetActive(false);
            ExclaimImage.SetActive(false);
            QuestionMArkImage.SetActive(true);
            Self.GetComponent<Image>().sprite = ButtonNotSelected;
        }




        // This runs after the five cases, so any button not named by the static AxeSelected at
        // this moment ends unhighlighted with its Selected flag cleared. Example: if AxeSelected
        // is Katana and PenSelected is 1, PenSelected becomes 0.
        if (SelectedWeaponGlobal.AxeSelected != AxeName)
        {
            Self.GetComponent<Image>().sprite = ButtonNotSelected;
            PlayerPrefs.SetInt(AxeName + "Selected", 0);
            SelectedOnce = 0;
        }

    }
    /// <summary>
    /// Does nothing for a locked button. The first tap highlights the weapon and saves its name,
    /// and the other buttons then see a different AxeSelected in their Update and unhighlight
    /// themselves. The second tap marks the weapon Used, which clears its exclaim mark, and closes
    /// WeaponPanel.
    /// </summary>
    public void SelectThisWeapon()
    {


        //First time it selects it as axe currently selected
        if (SelectedOnce == 0 && Selectable != false)
        {
            Self.GetComponent<Image>().sprite = ButtonSelected;
            PlayerPrefs.SetInt(AxeName + "Selected", 1);
            SelectedWeaponGlobal.AxeSelected = AxeName;
            PlayerPrefs.SetString("CurrentAxeName", AxeName);
            SelectedOnce = 1;
        }

        else if (SelectedOnce == 1 && Selectable != false)
        {

         // This requires the button's direct parent to carry SelectedWeaponGlobal.
         this.gameObject.transform.parent.GetComponent<SelectedWeaponGlobal>().RandomSound.SetActive(false);
         this.gameObject.transform.parent.GetComponent<SelectedWeaponGlobal>().GotSound.SetActive(false);

         PlayerPrefs.SetInt(AxeName + "Selected", 1);
         PlayerPrefs.SetInt(AxeName + "Used", 1);
         SelectedWeaponGlobal.AxeSelected = AxeName;
         PlayerPrefs.SetString("CurrentAxeName", AxeName);
         // Reset so that a reopened panel starts again from a first tap, unless Update sets it
         // back for a used, current weapon.
         SelectedOnce = 0;
         WeaponPanel.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

        // Paused while a roulette runs or the panel is disabled, which keeps a freshly unlocked
        // weapon's Selectable false until the roulette ends.
        if (!SelectedWeaponGlobal.GettingRandom)
        {


            // Unlike Start, the first two cases test the static AxeSelected instead of the
            // Selected flag, so the highlight follows whichever button last set AxeSelected.
            if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 1 && SelectedWeaponGlobal.AxeSelected == AxeName && PlayerPrefs.GetInt(AxeName + "Used") == 1)
            {
                Selectable = true;
                AxeImage.SetActive(true);
                ExclaimImage.SetActive(false);
                QuestionMArkImage.SetActive(false);
                Self.GetComponent<Image>().sprite = ButtonSelected;
                SelectedWeaponGlobal.AxeSelected = AxeName;
                SelectedOnce = 1;
            }


            if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 1 && SelectedWeaponGlobal.AxeSelected == AxeName && PlayerPrefs.GetInt(AxeName + "Used") == 0)
            {
                Selectable = true;
                AxeImage.SetActive(true);
                ExclaimImage.SetActive(true);
                QuestionMArkImage.SetActive(false);
                Self.GetComponent<Image>().sprite = ButtonSelected;
                SelectedWeaponGlobal.AxeSelected = AxeName;
            }

            // A weapon just won by roulette lands here once GettingRandom clears: it becomes
            // Selectable and shows the exclaim mark, and CheckExclaim keeps Selfie active until
            // the weapon is used.
            if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 1 && PlayerPrefs.GetInt(AxeName + "Selected") == 0 && PlayerPrefs.GetInt(AxeName + "Used") == 0)//Means the player unlocked it but has not used it yet, and it is not currently selected.
            {
                Selectable = true;
                AxeImage.SetActive(true);
                ExclaimImage.SetActive(true);
                QuestionMArkImage.SetActive(false);
                Self.GetComponent<Image>().sprite = ButtonNotSelected;
            }

            if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 1 && PlayerPrefs.GetInt(AxeName + "Selected") == 0 && PlayerPrefs.GetInt(AxeName + "Used") == 1)//Means the player used it in a previous game, but they are not currently using it.
            {
                Selectable = true;
                AxeImage.SetActive(true);
                ExclaimImage.SetActive(false);
                QuestionMArkImage.SetActive(false);
                Self.GetComponent<Image>().sprite = ButtonNotSelected;
            }

            if (PlayerPrefs.GetInt(AxeName + "Unlocked") == 0 && PlayerPrefs.GetInt(AxeName + "Selected") == 0 && PlayerPrefs.GetInt(AxeName + "Used") == 0)//Means the player has never unlocked it.
            {
                Selectable = false;
                AxeImage.SetActive(false);
                ExclaimImage.SetActive(false);
                QuestionMArkImage.SetActive(true);
                Self.GetComponent<Image>().sprite = ButtonNotSelected;
            }




            // This applies every frame, so only the button named by AxeSelected keeps its
            // highlight and its SelectedOnce value.
            if (SelectedWeaponGlobal.AxeSelected != AxeName)
            {
                Self.GetComponent<Image>().sprite = ButtonNotSelected;
            PlayerPrefs.SetInt(AxeName + "Selected", 0);
            SelectedOnce = 0;
        }
        }
    }

}
