// Stand-in for the analytics service (AppsFlyer and Flurry events): prints each event it is given.
using UnityEngine;

/// <summary>
/// Analytics events for AppsFlyer and Flurry, printed instead of sent.
/// </summary>
public class AnalyticsManager
{
    static AnalyticsManager instance;

    public static AnalyticsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AnalyticsManager();
            }
            return instance;
        }
    }

    public void AnalyticeEventAppFlyer(string eventName, string eventValue)
    {
        Debug.Log("[Analytics] AppsFlyer event " + eventName + " = " + eventValue);
    }

    public void AnalytiveEventFlurry(string eventName)
    {
        Debug.Log("[Analytics] Flurry event " + eventName);
    }
}
