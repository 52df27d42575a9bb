/*
 * Backs the skins screen: its public methods save the chosen target or axe skin index in
 * PlayerPrefs and hide the panel. Each frame, Update keeps the RVButton object's active state in
 * step with the CanShowButton flag of its SkinsRVButton. Start clears a stored SkinsRewards count
 * of 99. SkinsRVButton only shows its button while that count is below 10, so after the reset it
 * can show the button again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinsPanel : MonoBehaviour
{
    public GameObject SkinsPanelObj;
    public Button TargetsButton1;
    public Button TargetsButton2;
    public Button TargetsButton3;
    public Button TargetsButton4;
    public Button TargetsButton5;
    public Button TargetsButton6;

    public Image TargetsImage1;
    public Image TargetsImage2;
    public Image TargetsImage3;
    public Image TargetsImage4;
    public Image TargetsImage5;
    public Image TargetsImage6;

    public Button AxeButton1;
    public Button AxeButton2;
    public Button AxeButton3;
    public Button AxeButton4;
    public Button AxeButton5;
    public Button AxeButton6;

    public Image AxeImage1;
    public Image AxeImage2;
    public Image AxeImage3;
    public Image AxeImage4;
    public Image AxeImage5;
    public Image AxeImage6;

    public Color ButtonOffCol;
    public Color ButtonAvaliableCol;
    public Color ButtonOnCol;

    public Color ImageOffCol;
    public Color ImageOnCol;

    public GameObject RVButton;

    private void Start()
    {
        // Any other stored value, and a missing key (read as 0), is left unchanged.
        if (PlayerPrefs.GetInt("SkinsRewards") == 99)
        {
            PlayerPrefs.SetInt("SkinsRewards", 0);
        }
    }

    private void OnEnable()
    {

    }

    private void Update()
    {
        // Runs every frame, so RVButton must keep its SkinsRVButton component. This copies that
        // component's CanShowButton flag onto the button's active state. A hidden button runs no
        // Update of its own, so its timer is checked from here until it may show again.
        if (RVButton.activeSelf == false)
        {
            RVButton.GetComponent<SkinsRVButton>().Update();
        }
        // This check reads the flag after the manual Update above, so a hidden button sees the
        // value computed in this same frame.
        if (RVButton.GetComponent<SkinsRVButton>().CanShowButton)
        {
            RVButton.SetActive(true);
        }
        else
        {
            RVButton.SetActive(false);
        }
    }

    public void CloseSkinsPanel()
    {
        SkinsPanelObj.SetActive(false);
    }

    /// <summary>
    /// Each select method writes a fixed index from 0 to 5 under TargetSkin, and the axe methods do
    /// the same under AxeSkin; this class only writes these keys and never reads them back.
    /// </summary>
    public void SelectTargetSkin0()
    {
        PlayerPrefs.SetInt("TargetSkin", 0);
    }
    public void SelectTargetSkin1()
    {
        PlayerPrefs.SetInt("TargetSkin", 1);
    }
    public void SelectTargetSkin2()
    {
        PlayerPrefs.SetInt("TargetSkin", 2);
    }
    public void SelectTargetSkin3()
    {
        PlayerPrefs.SetInt("TargetSkin", 3);
    }
    public void SelectTargetSkin4()
    {
        PlayerPrefs.SetInt("TargetSkin", 4);
    }
    public void SelectTargetSkin5()
    {
        PlayerPrefs.SetInt("TargetSkin", 5);
    }

    public void SelectAxeSkin0()
    {
        PlayerPrefs.SetInt("AxeSkin", 0);
    }
    public void SelectAxeSkin1()
    {
        PlayerPrefs.SetInt("AxeSkin", 1);
    }
    public void SelectAxeSkin2()
    {
        PlayerPrefs.SetInt("AxeSkin", 2);
    }
    public void SelectAxeSkin3()
    {
        PlayerPrefs.SetInt("AxeSkin", 3);
    }
    public void SelectAxeSkin4()
    {
        PlayerPrefs.SetInt("AxeSkin", 4);
    }
    public void SelectAxeSkin5()
    {
        PlayerPrefs.SetInt("AxeSkin", 5);
    }
}
