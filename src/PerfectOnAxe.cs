/*
 * Turns a perfect hit into a returning-axe sequence. Once PerfectWasHit is set, it sets
 * GameManager.AxeStop, counts the throw and spawns a returning axe 1.2 seconds later. After
 * another 0.3 seconds it clears AxeStop, asks the Canvas's AxeManager to run PerfectChecks and
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerfectOnAxe : MonoBehaviour {
	
	public bool PerfectWasHit;
	
	//Create Once
	int CreateOnce;
	
	//ReturningAxe
	public GameObject ReturningAxeStandard;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		// CreateOnce stops the polled flag from starting the sequence more than once.
		if (PerfectWasHit == true && CreateOnce == 0) {
			CreateOnce = 1;
			GameManager.AxeStop = true;
			AxeManager.AxesThisRound ++;
			StartCoroutine(GetReadyForBack());
		}
	}
	
	IEnumerator GetReadyForBack ()
	{
		yield return new WaitForSeconds(1.2f);
		
		//Spawn Axe
		if (gameObject.GetComponent<SwitchRigidbody>().ShowHitZ >= 7.5) {
			// A ShowHitZ of exactly 7.5 takes this branch.
			Instantiate (ReturningAxeStandard, gameObject.transform.position,
						ReturningAxeStandard.transform.rotation);
		}
		
		//Behind Whole Board V2
		if (gameObject.GetComponent<SwitchRigidbody>().ShowHitZ < 7.5) {
			// Below 7.5, the spawn point moves 0.9 toward negative z.
			Instantiate (ReturningAxeStandard, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 0.9f),
						ReturningAxeStandard.transform.rotation);
		}
		
		yield return new WaitForSeconds(0.3f);
		
		GameManager.AxeStop = false;
			
		GameObject.Find("Canvas").GetComponent<AxeManager>().PerfectChecks ();
		
		Destroy(gameObject);
	}
}
