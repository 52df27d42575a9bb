/*
 * Runs the same 24-hour reward timer as SkinsRVButton under the PlayerPrefs key NextGiftTimeWorld,
 * but with no cap on claimed rewards: once the deadline passes, CanShowButton turns true. Its
 * Update is private, so Unity calls it only while this component is enabled and its object is
 * active, and no other script can drive it while it is hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WorldRVButton : MonoBehaviour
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

        if (PlayerPrefs.GetString("NextGiftTimeWorld") == string.Empty)
        {
            PlayerPrefs.SetString("NextGiftTimeWorld", "0");
        }

        if (PlayerPrefs.GetString("NextGiftTimeWorld") != null)
        {
            AddedSeconds = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("NextGiftTimeWorld")));
        }
    }

    void Update()
    {
        CurrentTime = DateTime.Now;
        calcdifference = AddedSeconds.Subtract(CurrentTime);

        if (PlayerPrefs.GetString("NextGiftTimeWorld") != "00:00:00")
        {
            ShowNextGiftString = string.Format("{0:00}:{1:00}:{2:00}", calcdifference.Hours, calcdifference.Minutes, calcdifference.Seconds);

            CanShowButton = false;
        }

        if (PlayerPrefs.GetString("NextGiftTimeWorld") == "00:00:00")
        {
            ShowNextGiftString = string.Format("{0:00}:{1:00}:{2:00}", Zero.Hours, Zero.Minutes, Zero.Seconds);
            CanShowButton = true;
        }

        // This runs after the block that sets false, so a reached deadline wins; at exactly the
        // deadline the gap is zero, which also counts as reached.
        if (calcdifference <= Zero)
        {
            ShowNextGiftString = string.Format("{0:00}:{1:00}:{2:00}", Zero.Hours, Zero.Minutes, Zero.Seconds);
            CanShowButton = true;
        }
    }

    public void AddTimeToNextWorldRV()
    {
        // 86400 seconds is 24 hours; the deadline is read back from the saved text so that
        // AddedSeconds matches what Start loads in a later session.
        PlayerPrefs.SetString("NextGiftTimeWorld", System.DateTime.Now.AddSeconds(86400).ToBinary().ToString());

        if (PlayerPrefs.GetString("NextGiftTimeWorld") == string.Empty)
        {
            PlayerPrefs.SetString("NextGiftTimeWorld", "0");
        }

        if (PlayerPrefs.GetString("NextGiftTimeWorld") != null)
        {
            AddedSeconds = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("NextGiftTimeWorld")));
        }

        CanShowButton = false;
    }
}
