using Assets.ZplayPromoSDK;
using UnityEngine;

/// <summary>
/// Places the cross-promotion video. DontDestroyOnLoad keeps it across scene loads.
/// </summary>
public class ZplayPromotion : MonoBehaviour
{

    int PosX = 0;
    int PosY = 0;

    string DeviceNameCheck;

    public static ZplayPromotion Instance;
    bool isMenu = true;//判断是否为主页
   
    void Awake()
    {
        DontDestroyOnLoad(gameObject);//i dont want this to be destroyed on load
        // Each Awake overwrites Instance, so the latest copy is the one used; the old copy goes,
        // so copies don't pile up.
        if (Instance != null && Instance != this)
        {
            Destroy(Instance.gameObject);
        }
        Instance = this;
        InitSetWH();//getting the promo at the right place at the right screen size
    }
    
    void InitSetWH() {
        DeviceNameCheck = SystemInfo.deviceModel;
        Debug.Log("Zplay = InitSetWH  width :" + Screen.width + " = height = " + Screen.height + " = DeviceNameCheck = " + DeviceNameCheck );

        // Exact-resolution table, where a later match overrides an earlier one. Most entries are a
        // quarter of the screen: 640x1136 gives 160, 284. The 1080x1920 and 1125x2436 entries
        // reuse the 750-wide X.
        if (Screen.width == 640
        && Screen.height == 1136)
        {
            PosX = 160;
            PosY = 284;
        }

        if (Screen.width == 750
        && Screen.height == 1334)
        {
            PosX = 187;
            PosY = 333;
        }

        if (Screen.width == 1080    //1920         //checking iphone 6 or 7 plus                //This is important because the create dev SDK got it wrong and had to put in manually
        && Screen.height == 1920)
        {
            PosX = 187;
            PosY = 333;
        }

        // This model check overrides any resolution match above.
        if (DeviceNameCheck == "iPhone8,2")       //see: https://stackoverflow.com/questions/2202244/how-do-i-get-the-iphone-model-programmatically
        {                                                               //an override to the above to check if my test phone has it right
            PosX = 187;
            PosY = 333;

        }


        if (Screen.width == 1125    //2436          //checking iphone x device size       

        && Screen.height == 2436)
        {
            PosX = 187;
            PosY = 406;
        }

        if (Screen.width == 1536    //2048           //checking ipad   
        && Screen.height == 2048)
        {
            PosX = 384;
            PosY = 512;
        }

        if (Screen.width == 1668    //2224              //checking ipad 10.5in  
        && Screen.height == 2224)
        {
            PosX = 417;
            PosY = 556;
        }

        if (Screen.width == 2048    //2732              //checking ipad 12.9in  
        && Screen.height == 2732)
        {
            PosX = 512;
            PosY = 683;
        }

        // Both still zero means no entry matched. Integer division truncates, so 1080x2340 gives
        // (1000/4, 2220/4) = 250, 555.
        if (PosX == 0 && PosY == 0)
        {
            PosX = (Screen.width - 80) / 4;
            PosY = (Screen.height - 120) / 4;
        }
    }


    public void ShowPromotion() {
        Debug.Log("Zplay = Show Promotion start :" + isMenu);
        // The video only shows while isMenu is true, which is set through GetisMenu.
        if (isMenu)
        {
            Debug.Log("Zplay = PosX :" + PosX + " = PosY = " + PosY);
            var viewShowRatio = 0.3488889f;
            // The 80 and 120 passed here are the same values subtracted in the fallback.
            ZplayPromotionManager.Instance.TryDisplayVideoAd(PosX, PosY - 40, 80, 120, viewShowRatio);
        }
    }

    /// <summary>
    /// 关闭推广显示
    /// </summary>
    public void HidePromotion()
    {
        Debug.Log("Zplay = Hide Promotion");
        ZplayPromotionManager.Instance.TryDisplayRemoveVideoAd();
    }


    public bool GetisMenu                               //this code checks if the player is on their home screen
    {
        get { return isMenu; }
        set { isMenu = value; }
    }

    public bool GetIsVideoAdReady                               //this code checks if the promotion video ad is ready
    {
        get { return ZplayPromotionManager.Instance.IsVideoAdReady; }
    }


}
