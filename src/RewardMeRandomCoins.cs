using UnityEngine;
using UnityEngine.UI;

public class RewardMeRandomCoins : MonoBehaviour
{
    public Text CoinsAmountGiven;
    public int GiveMeSoMany = 25;

    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes the max, so the reward is 20 to 25 and the inspector
        // default is overwritten.
        GiveMeSoMany = Random.Range(20, 26);
        CoinsAmountGiven.text = "+" + GiveMeSoMany.ToString();
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + GiveMeSoMany);
    }

}
