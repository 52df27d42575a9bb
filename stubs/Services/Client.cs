// Stand-in for the leaderboard and sign-in service: keeps the best posted score; nobody is ever signed in.
using System;
using UnityEngine;

/// <summary>
/// Leaderboard and sign-in. Scores are kept here, not sent anywhere.
/// </summary>
public class Client
{
    static Client instance;

    public static Client Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Client();
            }
            return instance;
        }
    }

    /// <summary>The best score posted so far.</summary>
    public int BestPosted;

    public void PostLeaderboardScore(int score)
    {
        if (score > BestPosted)
        {
            BestPosted = score;
        }
        Debug.Log("[Client] score " + score + " posted, best " + BestPosted);
    }

    public void ShowLeaderboard()
    {
        Debug.Log("[Client] leaderboard shown, best " + BestPosted);
    }

    public bool Authenticated()
    {
        return false;
    }

    public void SignIn(Action<bool> callback)
    {
        Debug.Log("[Client] sign-in failed: not signed in");
        if (callback != null)
        {
            callback(false);
        }
    }
}
