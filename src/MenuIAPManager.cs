/*
 * Supplies two public, parameterless button callbacks, for removing ads and restoring purchases.
 */
using UnityEngine;

public class MenuIAPManager : MonoBehaviour{


    public void RemoveAdsButton()
	{
	}

	public void RestorePurchasesButton()
	{
	}

	
}
