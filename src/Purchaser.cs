/*
 * Sets up in-app purchasing and turns off ads when the remove-ads product is bought. Every ID in
 * ProductID is registered as a non-consumable on Google Play and Apple, and the store starts up
 * asynchronously. The controller and extension provider that come back are kept in static fields,
 * so every Purchaser shares one initialized store. A purchase goes BuyNonConsumable, then
 * BuyProductID, then the store, then ProcessPurchase. If the store is not ready, loginForGoogle
 * signs in, clears the static store state and initializes again.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;
using Assets.ZplayMediationSDK.Scripts;

public class Purchaser : MonoBehaviour, IStoreListener
{
    private static string kProductNameAppleSubscription =  "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription =  "com.unity3d.subscription.original";
    public string[] ProductID;
    /// <summary>
    /// Static and shared by every Purchaser; IsInitialized needs both this and
    /// m_StoreExtensionProvider to be non-null.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    private IAppleExtensions m_AppleExtensions;
    private IMoolahExtension m_MoolahExtensions;
    private ISamsungAppsExtensions m_SamsungExtensions;
    private IMicrosoftExtensions m_MicrosoftExtensions;

    private bool m_IsGooglePlayStoreSelected;
    private bool m_IsSamsungAppsStoreSelected;
    private bool m_IsCloudMoolahStoreSelected;
    private string m_LastTransationID;
    private string m_LastReceipt;
    private string m_CloudMoolahUserName;
    private bool m_IsLoggedIn;
    private int m_SelectedItemIndex= -1;
    private bool m_PurchaseInProgress;
    private Selectable m_InteractableSelectable;
    string TAG = "Purchaser:";
    CrossPlatformValidator validator;

    public Image iapBtnImg;
    public Text NoAdstips;

    void Start()
    {
        InitBruV();
    }

    void InitBruV()
    {
        // Does nothing once a controller is stored, so calling it again is harmless after a
        // successful start.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()//注入内购
    {
        // Guard against registering the products and starting the store a second time.
        if (IsInitialized()) { Debug.Log(TAG + "IsInitialized"); return; }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        for (int i = 0; i < ProductID.Length; i++)
        {
            // Each product's store-specific ID is the same as its generic ID on both Google Play
            // and Apple.
            builder.AddProduct(ProductID[i], ProductType.NonConsumable, new IDs
            {
                {ProductID[i],new string[]{GooglePlay.Name}},
                {ProductID[i],new string[]{AppleAppStore.Name}},
            });
            Debug.Log("GooglePlay " + " AppleAppStore");
        }
        // Asynchronous: the outcome arrives later through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    public void BuyNonConsumable()
    {

        BuyProductID("remove_ads_axechamp");//去广告

    }
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            // WithID gives null for an ID that was never registered, so an ID missing from
            // ProductID ends up in the failure log here.
            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log(TAG + "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log(TAG + "BuyProductID FAIL. Not initialized.");
            // Sign-in resets and reinitializes the store, but the requested purchase is not
            // started again afterwards.
            loginForGoogle();
        }
    }

    public void RestorePurchases()
    {
        // Only starts initialization when no controller is stored; with a live controller this
        // call does nothing.
        InitBruV();
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log(TAG + "OnInitialized: PASS");
        // Storing both references is what makes IsInitialized true for later purchases.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // The controller stays null, so the next purchase attempt goes through loginForGoogle.
        Debug.Log(TAG + "OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log(TAG + "PurchaseProcessingResult ProcessPurchase" + e.purchasedProduct.definition.id +"==GetHashCode:"+ e.purchasedProduct.GetHashCode());
        // Ordinal match on the exact remove-ads ID; any other product is acknowledged with no
        // effect.
        if(String.Equals(e.purchasedProduct.definition.id,"remove_ads_axechamp", StringComparison.Ordinal))
        {
            TurnOffAds();
            iapBtnImg.enabled = false;
            iapBtnImg.transform.gameObject.SetActive(false);
        }
        // Complete tells the purchasing library that the purchase is fully handled, for every
        // product.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(TAG + string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        if (failureReason == PurchaseFailureReason.DuplicateTransaction)
        {
            // Turning the tips object off first makes the activation below a real off-to-on
            // change, so its enable logic runs again even if it was already showing.
            if (NoAdstips.gameObject.activeSelf)
            {
                NoAdstips.gameObject.SetActive(false);
            }
            NoAdstips.gameObject.SetActive(true);
        }
    }
    public void TurnOffAds()
    {
        Debug.Log(TAG+ "去掉强制性广告");
        // Saves the no-ads flag in PlayerPrefs so it persists between sessions.
        PlayerPrefs.SetInt("NoAds",1);
        ZplayMediationAdManager.Instance.HideBannelAd();
        Facebooksdk.Instance.LogEvent("BuyNoads");
    }

    public void loginForGoogle()
    {
            if (Client.Instance.Authenticated())
            {
            }
            else
            {
                // The sign-in result is ignored: the static store state is cleared and rebuilt
                // whether or not sign-in succeeded.
                Client.Instance.SignIn((bool result) => {
                    m_StoreController = null;
                    m_StoreExtensionProvider = null;
                    InitBruV();
                });
            }
        
    }
}
