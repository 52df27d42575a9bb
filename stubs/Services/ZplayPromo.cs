// Stand-in for the cross-promotion SDK and its Unity plug-in: a promotion video window, placed and removed, printed instead of drawn.
using UnityEngine;

namespace Assets.ZplayPromoSDK
{
    /// <summary>
    /// The promotion manager the game places its video through. The video is always ready.
    /// </summary>
    public class ZplayPromotionManager
    {
        static ZplayPromotionManager instance;

        public static ZplayPromotionManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ZplayPromotionManager();
                }
                return instance;
            }
        }

        /// <summary>Whether the video is on screen.</summary>
        public bool VideoShown;

        /// <summary>Where the video was last placed.</summary>
        public int LastX;
        public int LastY;

        public bool IsVideoAdReady
        {
            get { return true; }
        }

        public void TryDisplayVideoAd(int x, int y, int width, int height, float ratio)
        {
            VideoShown = true;
            LastX = x;
            LastY = y;
            Debug.Log("[Promo] video shown at " + x + ", " + y + " size " + width + "x" + height + " ratio " + ratio);
        }

        public void TryDisplayRemoveVideoAd()
        {
            VideoShown = false;
            Debug.Log("[Promo] video removed");
        }
    }
}

namespace ZplayPromoUnityAdapter
{
    /// <summary>
    /// The plug-in's video window: whether it is shown and where. Show and Remove say whether
    /// the window changed, so a caller that repeats them every frame prints only the changes.
    /// </summary>
    public class ZplayPromoWindow
    {
        public bool Initialized;
        public bool Shown;
        public int X;
        public int Y;

        public bool Show(int x, int y)
        {
            bool changed = !Shown;
            Shown = true;
            X = x;
            Y = y;
            return changed;
        }

        public bool Remove()
        {
            bool changed = Shown;
            Shown = false;
            return changed;
        }
    }
}

namespace ZplayPromoUnityAPI
{
    using ZplayPromoUnityAdapter;

    /// <summary>
    /// The plug-in's static entry points, as the demo script calls them.
    /// </summary>
    public static class ZplayPromoUnity
    {
        static readonly ZplayPromoWindow window = new ZplayPromoWindow();

        /// <summary>The video window's state.</summary>
        public static ZplayPromoWindow Window
        {
            get { return window; }
        }

        public static void initPromoWithDebug(bool debug)
        {
            window.Initialized = true;
            Debug.Log("[Promo] plug-in initialised, debug " + (debug ? "on" : "off"));
        }

        public static void showWindowVideoViewWithOrigin_X(int x, int y, int w, int h, float ratio)
        {
            if (window.Show(x, y))
            {
                Debug.Log("[Promo] window video shown at " + x + ", " + y + " size " + w + "x" + h + " ratio " + ratio);
            }
        }

        public static void removeWindowVideo()
        {
            if (window.Remove())
            {
                Debug.Log("[Promo] window video removed");
            }
        }
    }
}
