using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Polled every frame, so any write to "Coins" shows on the next frame.
/// </summary>
public class CoinDisplay : MonoBehaviour
{

    public Text CoinTotal;


    // Update is called once per frame
    void Update()
    {
        CoinTotal.text = PlayerPrefs.GetInt("Coins").ToString();
    }



}
