/*
 * Initialises the promo plugin on start with debug off, then on every GUI pass requests a video
 * window at fixed values and removes it once the static CloseWindow flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using ZplayPromoUnityAPI;
using ZplayPromoUnityAdapter;


public class ZplayPromoUnity3dPluginsDemo : MonoBehaviour
{
    public Texture Button0;
    public Texture Button1;

    /// <summary>
    /// Static, so any code can set it; Start resets it to false.
    /// </summary>
    public static bool CloseWindow=false;
    // Use this for initialization
    void Start()
    {
        ZplayPromoUnity.initPromoWithDebug (false);
        CloseWindow = false;


    }
    void OnGUI ()
    {
        // Runs on each OnGUI event, not once.
        ZplayPromoUnity.showWindowVideoViewWithOrigin_X (150, 280, 80, 120, 0.3488889f);



        if (CloseWindow) {
            ZplayPromoUnity.removeWindowVideo ();
        }   


    }



    // Update is called once per frame
    
    void Update()
    {
      
       

    }
    
    
}
