using Assets.ZplayMediationSDK.Scripts;
using UnityEngine;

namespace Play
{
    /// <summary>The scenes as the editor's scene files would hold them, built in code.</summary>
    public static partial class Scenes
    {
        public static void Register()
        {
            EngineHost.RegisterScene("Splash", 0, Splash);
            EngineHost.RegisterScene("Menu", 1, Menu);
            EngineHost.RegisterScene("TheGame", 2, TheGame);
            EngineHost.RegisterScene("Marketing", 3, Marketing);
        }

        /// <summary>The splash screen and the objects that outlive scene loads.</summary>
        static void Splash()
        {
            Kit.Obj("SplashLoading", null, true, typeof(SplashLoading));
            Kit.Obj("LocalizationText", null, true, typeof(LocalizationText));
            Kit.Obj("ZplayPromotion", null, true, typeof(ZplayPromotion));
            Kit.Obj("AdManager", null, true, typeof(ZplayMediationAdManager));
            Kit.Obj("Localise", null, true, typeof(Localise));
            Kit.Obj("Main Camera", null, true, typeof(Camera)).tag = "MainCamera";
        }
    }
}
