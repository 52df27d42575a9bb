/*
 * Drives the weapon panel: a 250-coin random unlock with a roulette animation, a rewarded ad that
 * grants 35 coins, and the counters and button states around them, all kept in PlayerPrefs.
 * GetRandom draws a locked name from WeaponNames, charges the coins and starts RouletteSelect.
 * RouletteSelect flashes the locked buttons in ButtonSet for at least two full passes before
 * stopping on the pick. The static GettingRandom and AxeSelected are shared with every
 * WeaponButton, and the ad grant arrives through the AdFinished event, which is subscribed only
 * while the panel is enabled.
 */
using System;
using Random = UnityEngine.Random;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.ZplayMediationSDK.Scripts;

public class SelectedWeaponGlobal : MonoBehaviour
{

    public static SelectedWeaponGlobal Instance = null;

    public static string AxeSelected;
    public int AmountUnlocked;
    /// <summary>
    /// While this is true, GetRandom's loop is skipped, so extra taps within ResetBool's 0.3 second
    /// window neither draw nor charge again.
    /// </summary>
    public bool RandomChosen;//used to get unique axe from randomletter
    public string WhatYouGet = string.Empty;
    /// <summary>
    /// Each entry is used as a PlayerPrefs prefix, such as "&lt;name&gt;Unlocked". It must equal
    /// its button's AxeName for the roulette to stop on that button.
    /// </summary>
    public string[] WeaponNames;//used to store all axe names in array.  Axe, Kitchenknife etc 
    public GameObject[] ButtonSet;//used to get Button category names to iterate for random function 
    public Text AmountUnlockeText;
    public CoinDisplay CoinDisplayText;

    public Button GetRandomButton;
    public GameObject GetRandomExplain;
    public Image GetRandomImage;
    /// <summary>
    /// This is static so every WeaponButton can read it; while it is true, those buttons stop
    /// refreshing in their Update.
    /// </summary>
    public static bool GettingRandom;
    public static GameObject[] NotGotItems;
    public Color ButtonYellow;
    public Color ImageColor;
    int Cycler;//used in get Random method
    public int CyclesDone;//used to make sure the animation runs at least two full cycles even if correct option is found 
    public Button CloseButton;
    public Button Get35CoinsButton;
    public Image Get35CoinImage;
    public GameObject RandomSound;
    public GameObject GotSound;
    public Sprite ButtonSelected;
    public Sprite ButtonNotSelected;
    public bool IamActive;



    private void OnEnable()//preferred order_  init OnEnable Start
    {
        AxeSelected = PlayerPrefs.GetString("CurrentAxeName");

        RandomSound.SetActive(false);
        GotSound.SetActive(false);



        // It is cleared here because OnDisable leaves it true, which keeps WeaponButton refreshes
        // paused while the panel is closed.
        GettingRandom = false;

        IamActive = true;

        CountUnlocked();
        StartCoroutine(DoWHileNotReady());

        ZplayMediationAdManager.AdFinished += MyRewardedVideoCompleteCallback;

    }



    private void OnDisable()
    {
        IamActive = false;
  
        GettingRandom = true;
        ZplayMediationAdManager.AdFinished -= MyRewardedVideoCompleteCallback;


    }

    /// <summary>
    /// Sets the ad button from the current readiness. If no ad is ready, it waits 5 seconds and
    /// starts a fresh copy of itself, giving a poll every 5 seconds that ends once an ad is ready.
    /// </summary>
    IEnumerator DoWHileNotReady()
    {
        if (ZplayMediationAdManager.Instance.IsRewardedVideoAdReady)
        {
            Get35CoinsButton.interactable = true;
           Get35CoinImage.color = Color.white;

        }
        else
        {
            Get35CoinsButton.interactable = false;
            Get35CoinImage.color = ImageColor;

        }

        while (!ZplayMediationAdManager.Instance.IsRewardedVideoAdReady)
        {
            yield return new WaitForSeconds(5);
            StartCoroutine("DoWHileNotReady");
            yield break;

        }

    }


    /// <summary>
    /// Counts the buttons whose Selectable flag is set. The check against 12 at the top sees the
    /// count from the previous call, because it runs before the recount.
    /// </summary>
    void CountUnlocked()
    {

        if (AmountUnlocked == 12)
        {
            GetRandomButton.interactable = false;
            GetRandomExplain.SetActive(false);
        }

        int TotalUnlocked = 0;
        for (int i = 0; i < ButtonSet.Length; i++)
        {
            //Checking button, if true, adding to total  
            if (ButtonSet[i].GetComponent<WeaponButton>().Selectable == true)
            {

                TotalUnlocked++;
            }

        }



        AmountUnlocked = TotalUnlocked;
    }

    public void GetRandom()
    {
        //selects one of the weapons at random, only picks weapons that are still locked
        //it runs a while loop until it selects a locked weapon
        //unlocks the weapon and plays a roulette animation

        while (RandomChosen == false)
        {
            // Keeps drawing names until one has Unlocked 0. The balance is not checked here;
            // Update disables the button while Coins is below 250.
            string RandomLetter = WeaponNames[Random.Range(0, WeaponNames.Length)];

              
            //works out which one is locked                      
            if (PlayerPrefs.GetInt(RandomLetter + "Unlocked") == 0)
            {
                
                WhatYouGet = RandomLetter;

                RandomChosen = true;
                Debug.Log(RandomLetter);


                StartCoroutine(ResetBool());
                //deduct the coins
                //record the fact 250 coins used

                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 250);
                PlayerPrefs.SetInt("CoinsUsed", PlayerPrefs.GetInt("CoinsUsed") + 250);
               
                AnalyticsFlurryMsg("Currency-consume:" + PlayerPrefs.GetInt("CoinsUsed").ToString());

                //run an animation while the chosen weapon is not reached
                GettingRandom = true;
                Cycler = 0;
                CyclesDone = 0;


                RandomSound.SetActive(true);
                GotSound.SetActive(false);

                SetInteractableHide();
                // The coroutine runs synchronously up to its first yield, so the chosen weapon's
                // Unlocked flag is written before GetRandom returns.
                StartCoroutine(RouletteSelect());

            }

        }



    }



    /// <summary>
    /// Each call is one step: it waits a frame, flashes a still-unselectable button for 0.2
    /// seconds, advances Cycler, and restarts itself while GettingRandom holds. The chosen button
    /// is still visited because WeaponButton stops refreshing Selectable during the roulette.
    /// Example with 12 buttons and the pick at index 5: two full passes raise CyclesDone to 2, and
    /// the third pass stops at index 5.
    /// </summary>
    IEnumerator RouletteSelect()
    {
        PlayerPrefs.SetInt(WhatYouGet + "Unlocked", 1);
        yield return new WaitForSeconds(0f);


        if (ButtonSet[Cycler].GetComponent<WeaponButton>().Selectable == false)
        {

            ButtonSet[Cycler].GetComponent<Image>().sprite = ButtonSelected;
            yield return new WaitForSeconds(0.2f);
            ButtonSet[Cycler].GetComponent<Image>().sprite = ButtonNotSelected;
            if(CyclesDone>=2)
            if (ButtonSet[Cycler].GetComponent<WeaponButton>().AxeName == WhatYouGet)
            {
                GettingRandom = false;
                RandomSound.SetActive(false);
                GotSound.SetActive(true);
                // Clearing GettingRandom above is what ends the chain, because the restart at the
                // end is then skipped. The call below restores the ad button that
                // SetInteractableHide disabled.
                StopCoroutine("RouletteSelect");

                CloseButton.interactable = true;
                StartCoroutine(DoWHileNotReady());




            }

            Cycler += 1;
        }
        else {
            
        
            Cycler += 1;


        }

        // Indexes 0 to 11 are visited, so ButtonSet needs at least 12 entries.
        if (Cycler > 11)
        {
            Cycler = 0;
            CyclesDone++;
        }


        if (GettingRandom == true)
        {
            StartCoroutine("RouletteSelect");

        }

    }



    private void Update()
    {
        if (IamActive == true)
        {
            AmountUnlockeText.text = AmountUnlocked.ToString() + "/12";
            CoinDisplayText.CoinTotal.text = PlayerPrefs.GetInt("Coins").ToString();

            CountUnlocked();


            if (AxeSelected != null)
            {
                PlayerPrefs.SetInt(AxeSelected + "Selected", 1);
            }

            if (PlayerPrefs.GetInt("Coins") < 250)
            {
                GetRandomButton.interactable = false;
                GetRandomExplain.SetActive(false);
                GetRandomImage.color = ImageColor;
            }
            else if (PlayerPrefs.GetInt("Coins") >= 250 && AmountUnlocked < 12 && GettingRandom == false)
            {
                GetRandomExplain.SetActive(true);
                GetRandomButton.interactable = true;
                GetRandomImage.color = Color.white;

            }
        }
    }



    void SetInteractableHide()
    {
        GetRandomButton.interactable = false;
        GetRandomImage.color = ImageColor;
        GetRandomExplain.SetActive(false);

        Get35CoinsButton.interactable = false;
        Get35CoinImage.color = ImageColor;
        CloseButton.interactable = false;




    }



    public void CloseSelectedWeapon()
    {
        // Deactivating runs OnDisable first, which unsubscribes the ad callback and sets
        // GettingRandom.
        this.gameObject.SetActive(false);

       ZplayPromotion.Instance.ShowPromotion();
        

        if (RandomSound != null && GotSound != null)
        {
            RandomSound.SetActive(false);
            GotSound.SetActive(false);
        }
    }


    IEnumerator ResetBool()
    {
        yield return new WaitForSeconds(0.3f);
        RandomChosen = false;

    }

    public void Give35Coins()
    {
        PlayerPrefs.SetInt("35Pressed", PlayerPrefs.GetInt("35Pressed") + 1);

        AnalyticsFlurryMsg("Ad_coins:" + PlayerPrefs.GetInt("35Pressed").ToString());

    // The placement string must match the one tested in MyRewardedVideoCompleteCallback. The coins
    // are granted there, while this callback only disables the button and restarts polling.
    ZplayMediationAdManager.Instance.ShowRewardedAd("Give35Coins", result =>
        {
            Get35CoinsButton.interactable = false; 
            Get35CoinImage.color = ImageColor;
            StartCoroutine(DoWHileNotReady());
        });

    }




    private void MyRewardedVideoCompleteCallback(string result)
    {

        Debug.Log("= Zplay Selected Video = " + result);


        // Example: Coins 100 becomes 135, and the running 35Got total rises by 35 and is sent to
        // analytics.
        if (result.Equals("Give35Coins"))
        {

            Debug.Log("I AT LEAST CAME HERE, BUT DID I WORK?");

            Debug.Log("I SHOULD HAVE 35 COINS");

            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 35);
            PlayerPrefs.SetInt("35Got", PlayerPrefs.GetInt("35Got") + 35);

          

            AnalyticsFlurryMsg("Currency-produce:" + PlayerPrefs.GetInt("35Got").ToString());

            Debug.Log("I DIDNT GET 35 COINS");





            StartCoroutine(DoWHileNotReady());
        }






    }

    private void AnalyticsFlurryMsg(string eventName)
    {
        AnalyticsManager.Instance.AnalytiveEventFlurry(eventName);
    }



}
