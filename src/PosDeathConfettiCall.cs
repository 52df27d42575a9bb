/*
 * Turns the confetti object on when this component is enabled while PositiveLossCelebrationMode is
 * set. It never switches the confetti off.
 */
using UnityEngine;

public class PosDeathConfettiCall : MonoBehaviour
{
    // Game over death confetti 
    public GameObject PossitveDeathConfetti;

    void OnEnable()
    {
        if (ABManager.PositiveLossCelebrationMode)
        {
            PossitveDeathConfetti.SetActive(true);
        }
    }
}
