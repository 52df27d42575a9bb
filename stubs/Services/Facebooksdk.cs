// Stand-in for the Facebook SDK's app events: prints each event it is given.
using UnityEngine;

/// <summary>
/// App events for Facebook, printed instead of sent.
/// </summary>
public class Facebooksdk
{
    static Facebooksdk instance;

    public static Facebooksdk Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Facebooksdk();
            }
            return instance;
        }
    }

    public void LogEvent(string eventName)
    {
        Debug.Log("[Facebook] event " + eventName);
    }
}
