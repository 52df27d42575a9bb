/*
 * Tracks a 24-hour wait between skin rewards. It saves the next allowed time in PlayerPrefs under
 * NextGiftTimeSkins, as a DateTime.ToBinary value written as text. Start loads that deadline,
 * Update compares it with the clock each frame to fill ShowNextGiftString and CanShowButton, and
 * AddTimeToNextWorldRV starts a new wait. SkinsPanel reads CanShowButton and calls Update itself
 * while the button is hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SkinsRVButton : MonoBehaviour
{
    public DateTime AddedSeconds;
    private DateTime CurrentTime;
    private TimeSpan calcdifference;
    private DateTime StoredTime;
    private int doThisOnce;
    public string ShowNextGiftString;
    private TimeSpan Zero = new TimeSpan(0, 0, 0, 0);


    public bool CanShowButton = true;
    
    void Start()
    {
        doThisOnce = 0;

        // A missing key reads as an empty string; storing "0" makes FromBinary give
        // DateTime.MinValue, so the deadline is long past and the button can show on first launch.
        if (PlayerPrefs.GetString("NextGiftTimeSkins") == string.Empty)
        {
            PlayerPrefs.SetString("NextGiftTimeSkins", "0");
        }

        if (PlayerPrefs.GetString("NextGiftTimeSkins") != null)
        {
            AddedSeconds = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("NextGiftTimeSkins")));
        }

    }

    public void Update()
    {
        CurrentTime = DateTime.Now;
        calcdifference = AddedSeconds.Subtract(CurrentTime);

        if (PlayerPrefs.GetString("NextGiftTimeSkins") != "00:00:00")
        {
            // Only the hour, minute and second parts are shown: just after a claim the gap is
            // about 23:59:59.9, which gives "23:59:59".
            ShowNextGiftString = string.Format("{0:00}:{1:00}:{2:00}", calcdifference.Hours, calcdifference.Minutes, calcdifference.Seconds);

            CanShowButton = false;
        }

        if (PlayerPrefs.GetString("NextGiftTimeSkins") == "00:00:00" && PlayerPrefs.GetInt("SkinsRewards") < 10)
        {
            ShowNextGiftString = string.Format("{0:00}:{1:00}:{2:00}", Zero.Hours, Zero.Minutes, Zero.Seconds);
            CanShowButton = true;
        }

        // This check runs last, so it overrides the earlier false. It shows the button once the
        // deadline is reached and fewer than 10 rewards have been claimed.
        if (calcdifference <= Zero && PlayerPrefs.GetInt("SkinsRewards") < 10)
        {
            ShowNextGiftString = string.Format("{0:00}:{1:00}:{2:00}", Zero.Hours, Zero.Minutes, Zero.Seconds);
            CanShowButton = true;
        }
    }

    public void AddTimeToNextWorldRV()
    {
        PlayerPrefs.SetString("NextGiftTimeSkins", System.DateTime.Now.AddSeconds(86400).ToBinary().ToString());

        if (PlayerPrefs.GetString("NextGiftTimeSkins") == string.Empty)
        {
            PlayerPrefs.SetString("NextGiftTimeSkins", "0");
        }

        if (PlayerPrefs.GetString("NextGiftTimeSkins") != null)
        {
            AddedSeconds = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("NextGiftTimeSkins")));
        }

        CanShowButton = false;
    }
}
