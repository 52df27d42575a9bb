/*
 * Shows a row of icons for the axes left this round and moves their panel to line up with the
 * count. The count is the public static AxesThisRound; Start, and once more on the first frame
 * GameManager.BossGenerated is true, run ResetAxesLeft to lay the row out. The public RecheckAxes,
 * GotThatExtraOne, PerfectChecks and LevelEndAxes move icons between their FadeOut, FadeOutAgain
 * and FadeOutMore components. Each icon loop covers indexes 0 to 10, so AxeTopList needs at least
 * 11 entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AxeManager : MonoBehaviour
{

    public Image[] AxeTopList;
    public Image[] AxeBottomList;
    public Image[] AxeOrder;

    public Color AxeOn;
    public Color AxeOff;
    public Color AxeUsed;

    public int TopSet;
    public int BottomSet;
    public int ShowGlobals;

    /// <summary>
    /// Static, so every instance shares it; the layout code uses AxesThisRound - 1 as the highest
    /// lit icon index.
    /// </summary>
    public static int AxesThisRound = 14;
    int BossDoOnce = 0;

    /// <summary>
    /// Set from the first layout while it is still 0 or -1; LevelEndAxes fades icons up to this
    /// index.
    /// </summary>
    public int TotalAxes = 0;

    public GameObject AxesLeftPanel;
    public GameObject ShowUnlimitedSymbol;

    



    void Update()
    {

        ShowGlobals = AxesThisRound;

        if (GameManager.BossGenerated == true && BossDoOnce == 0)
        {
            BossDoOnce = 1;
            StartCoroutine(ResetAxesLeft());
        }

        if (GameManager.UnlimitedAxes == true)
        {
            ShowUnlimitedSymbol.SetActive(true);
            AxesLeftPanel.SetActive(false);
            // Reset every frame while the flag holds, and the count panel is swapped for the
            // unlimited symbol.
            AxesThisRound = 99999;
        }


    }

    void Start()
    {
        StartCoroutine(ResetAxesLeft());


    }



    IEnumerator ResetAxesLeft()
    {
        // AxesThisRound is read only after this delay, so a value set in the first 0.1 seconds is
        // the one used.
        yield return new WaitForSeconds(0.1f);
        TopSet = AxesThisRound - 1;

        if (TotalAxes == 0 || TotalAxes == -1)
            TotalAxes = AxesThisRound - 1;


        // Counts 0 to 13 each place the panel at their own x; any other value leaves it in place.
        // With the default 14 axes, TopSet is 13 and x is 8.
        if (TopSet == 0)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(445, 10.5f,0);
        }

        if (TopSet == 1)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(408, 10.5f, 0);
        }

        if (TopSet == 2)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(378, 10.5f, 0);
        }

        if (TopSet == 3)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(338, 10.5f, 0);
        }

        if (TopSet == 4)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(308, 10.5f, 0);
        }

        if (TopSet == 5)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(278, 10.5f, 0);
        }

        if (TopSet == 6)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(238, 10.5f, 0);
        }
        if (TopSet == 7)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(208, 10.5f, 0);
        }

        if (TopSet == 8)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(178, 10.5f, 0);
        }

        if (TopSet == 9)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(138, 10.5f, 0);
        }

        if (TopSet == 10)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(108, 10.5f, 0);
        }

        if (TopSet == 11)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(78, 10.5f, 0);
        }

        if (TopSet == 12)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(38, 10.5f, 0);
        }

        if (TopSet == 13)
        {
            AxesLeftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector3(8, 10.5f,0);
        }

        // Lights icons 0 through TopSet, capped at index 10: TopSet 13 lights all 11 and a
        // negative TopSet lights none. Higher icons are not switched off here.
        for (int i = 0; i < 11; i++)
         {
            if (TopSet >= i)
            {
                AxeTopList[i].gameObject.SetActive(true);      
                AxeTopList[i].gameObject.GetComponent<FadeOut>().enabled = true;
            }
         }
    }

 

    /// <summary>
    /// Returns icon 0 to its first fade. The off-on toggle runs OnDisable and OnEnable on its
    /// components, FadeOut is re-enabled with StopFade cleared, and FadeOutAgain is disabled,
    /// cleared and has its coroutines stopped.
    /// </summary>
    public void GotThatExtraOne()
    {
        AxeTopList[0].gameObject.SetActive(false);
        AxeTopList[0].gameObject.GetComponent<FadeOut>().StopFade = false;
        AxeTopList[0].gameObject.SetActive(true);

        AxeTopList[0].gameObject.GetComponent<FadeOut>().enabled = true;
        AxeTopList[0].gameObject.GetComponent<FadeOutAgain>().enabled = false;
        AxeTopList[0].gameObject.GetComponent<FadeOutAgain>().StopFade = false;
        AxeTopList[0].gameObject.GetComponent<FadeOutAgain>().StopAllCoroutines();

    }

    /// <summary>
    /// Icons at or below TopSet are shown; an icon above it that is still on FadeOut moves to
    /// FadeOutAgain. This happens only once per icon, since FadeOut is then off. Example: 5 axes
    /// give TopSet 4, so icons 5 to 10 move.
    /// </summary>
    public void RecheckAxes()
    {
        TopSet = AxesThisRound - 1;

        for (int i = 0; i < 11; i++)
        {
            if (TopSet >= i)
            {
                AxeTopList[i].gameObject.SetActive(true);
            }

            else
            {
                if (AxeTopList[i].gameObject.GetComponent<FadeOut>().enabled == true)
                {
                    AxeTopList[i].gameObject.GetComponent<FadeOut>().enabled = false;
                    AxeTopList[i].gameObject.GetComponent<FadeOutAgain>().enabled = true;
                 
                }
            }
        }    
    }
    

    /// <summary>
    /// Every active icon from 0 to TotalAxes, at most 10, ends with FadeOutAgain off and
    /// FadeOutMore on, whichever state FadeOutAgain was in; inactive icons are left as they are.
    /// </summary>
    public void LevelEndAxes()
    {

        for (int i = 0; i < 11; i++)
        {
            if (TotalAxes >= i)
            {
                if (AxeTopList[i].gameObject.GetComponent<FadeOutAgain>().enabled == false && AxeTopList[i].gameObject.activeInHierarchy == true)
                {
                    AxeTopList[i].gameObject.GetComponent<FadeOutAgain>().enabled = false;
                    AxeTopList[i].gameObject.GetComponent<FadeOutMore>().enabled = true;
                }

                if (AxeTopList[i].gameObject.GetComponent<FadeOutAgain>().enabled == true && AxeTopList[i].gameObject.activeInHierarchy == true)
                {
                    AxeTopList[i].gameObject.GetComponent<FadeOutAgain>().enabled = false;
                    AxeTopList[i].gameObject.GetComponent<FadeOutMore>().enabled = true;
                }
   
            }
        }
 
    }

    /// <summary>
    /// Puts icon AxesThisRound - 1 back on FadeOut with both StopFade flags cleared, so 3 axes
    /// touch icon 2. The count must be from 1 to AxeTopList.Length.
    /// </summary>
    public void PerfectChecks()
    {
        int i = AxesThisRound - 1;

        AxeTopList[i].gameObject.GetComponent<FadeOut>().StopFade = false;
        AxeTopList[i].gameObject.GetComponent<FadeOutAgain>().StopFade = false;
        AxeTopList[i].gameObject.GetComponent<FadeOut>().enabled = true;
        AxeTopList[i].gameObject.GetComponent<FadeOutAgain>().enabled = false;
    }


}
