/*
 * Every frame, reads PlayerPrefs to decide whether any weapon needs the player's attention, and
 * shows or hides the Selfie object to match. A weapon counts if it is unlocked but its Used flag
 * is still 0, or if it is still locked while the Coins balance is at least 250.
 */
using UnityEngine;

public class CheckExclaim : MonoBehaviour
{

    public GameObject Selfie;

    /// <summary>
    /// This is overwritten every frame from PlayerPrefs, so a value set in the Inspector does not
    /// last.
    /// </summary>
    public bool OneNotUsed;


    // Update is called once per frame
    void Update()
    {
        // Because && binds tighter than ||, each line is one self-contained pair. Missing keys
        // read as 0, so Axe joins the first group only once something writes AxeUnlocked, and Axe
        // has no coin clause. Example: Coins 260 with KatanaUnlocked 0 makes the whole test true,
        // even if every other weapon has been used.
        if (PlayerPrefs.GetInt("AxeUsed") == 0 && PlayerPrefs.GetInt("AxeUnlocked") == 1
            || PlayerPrefs.GetInt("NinjaStarUsed") == 0 && PlayerPrefs.GetInt("NinjaStarUnlocked") == 1
            || PlayerPrefs.GetInt("WesternSwordUsed") == 0 && PlayerPrefs.GetInt("WesternSwordUnlocked") == 1
            || PlayerPrefs.GetInt("ButterflyKnifeUsed") == 0 && PlayerPrefs.GetInt("ButterflyKnifeUnlocked") == 1
            || PlayerPrefs.GetInt("PenUsed") == 0 && PlayerPrefs.GetInt("PenUnlocked") == 1
            || PlayerPrefs.GetInt("BoomerangUsed") == 0 && PlayerPrefs.GetInt("BoomerangUnlocked") == 1
            || PlayerPrefs.GetInt("CrowbarUsed") == 0 && PlayerPrefs.GetInt("CrowbarUnlocked") == 1
            || PlayerPrefs.GetInt("KatanaUsed") == 0 && PlayerPrefs.GetInt("KatanaUnlocked") == 1
            || PlayerPrefs.GetInt("MacheteUsed") == 0 && PlayerPrefs.GetInt("MacheteUnlocked") == 1
            || PlayerPrefs.GetInt("KitchenKnifeUsed") == 0 && PlayerPrefs.GetInt("KitchenKnifeUnlocked") == 1
            || PlayerPrefs.GetInt("ScissorUsed") == 0 && PlayerPrefs.GetInt("ScissorUnlocked") == 1
            || PlayerPrefs.GetInt("ChainsawBladeUsed") == 0 && PlayerPrefs.GetInt("ChainsawBladeUnlocked") == 1

            || PlayerPrefs.GetInt("NinjaStarUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("WesternSwordUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("ButterflyKnifeUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("PenUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("BoomerangUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("CrowbarUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("KatanaUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("MacheteUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("KitchenKnifeUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("ScissorUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            || PlayerPrefs.GetInt("ChainsawBladeUnlocked") == 0 && PlayerPrefs.GetInt("Coins") >= 250
            )

        {

            OneNotUsed = true;//Enable if something is locked or unused but can be unlocked. 

        }
        else
        {
            OneNotUsed = false;


        }

        // Both branches dereference Selfie on every frame, so it has to be assigned.
        if (OneNotUsed == true)

        {
            Selfie.SetActive(true);

        }

        if (OneNotUsed == false)

        {
            Selfie.SetActive(false);

        }

    }

}
