// Stand-in for the ad mediation SDK: banner, interstitial and rewarded ads, with host switches for ad fill and early closing.
using System;
using UnityEngine;

namespace Assets.ZplayMediationSDK.Scripts
{
    /// <summary>
    /// The ad manager that sits in the first scene and outlives scene loads. Nothing is drawn:
    /// each ad is a printed line, and a rewarded ad ends at once.
    /// </summary>
    public class ZplayMediationAdManager : MonoBehaviour
    {
        /// <summary>Host setting: ads are loaded and ready (the "ads on|off" command).</summary>
        public static bool AdsOn = true;

        /// <summary>Host setting: the next rewarded ad is closed before its end (the "ads skip" command).</summary>
        public static bool CloseNextEarly;

        /// <summary>Raised with the placement when a rewarded ad has played to its end.</summary>
        public static event Action<string> AdFinished;

        public static ZplayMediationAdManager Instance;

        /// <summary>Whether the banner is on screen.</summary>
        public bool BannerShown;

        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public bool IsBannerAdReady
        {
            get { return AdsOn; }
        }

        public bool IsRewardedVideoAdReady
        {
            get { return AdsOn; }
        }

        public void ShowBannelAd()
        {
            BannerShown = true;
            Debug.Log("[Ads] banner shown");
        }

        public void HideBannelAd()
        {
            BannerShown = false;
            Debug.Log("[Ads] banner hidden");
        }

        public void ShowInterstitialAd()
        {
            if (!AdsOn)
            {
                Debug.Log("[Ads] interstitial not ready, nothing shown");
                return;
            }
            Debug.Log("[Ads] interstitial shown");
        }

        public void ShowRewardedAd(string placement, Action<bool> callback)
        {
            if (!AdsOn)
            {
                Debug.Log("[Ads] rewarded ad " + placement + " not ready, nothing shown");
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }
            if (CloseNextEarly)
            {
                CloseNextEarly = false;
                Debug.Log("[Ads] rewarded ad " + placement + " closed early");
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }
            Debug.Log("[Ads] rewarded ad " + placement + " played to its end");
            Action<string> finished = AdFinished;
            if (finished != null)
            {
                finished(placement);
            }
            if (callback != null)
            {
                callback(true);
            }
        }
    }

    /// <summary>
    /// The SDK's settings as the game reads them.
    /// </summary>
    public static class SettingManager
    {
        public static class MediationManagerSetting
        {
            /// <summary>Debug mode of the mediation SDK; false unless the host sets it (the "debug on|off" command).</summary>
            public static bool GetDebugMode { get; set; }
        }
    }
}
