using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Times one frenzy: it outlives scene loads, then ends frenzy after 5.3 seconds and destroys
/// itself.
/// </summary>
public class DontKillFrenzyBeat : MonoBehaviour {
	
	//Canvas to find
	public GameObject CanvasObj;
	
	
	void Awake ()
	{
		// Destroy takes effect at the end of the frame, so a duplicate still runs the rest of
		// Awake.
		if(GameObject.FindGameObjectsWithTag("FrenzyBeat").Length > 1)
		{
			Destroy(gameObject);
		}
		
		DontDestroyOnLoad(transform.gameObject);
		
		StartCoroutine(KillFrenzyMode ());
		
		//Add this to canvas for endless canvas attachement
		if (CanvasObj == null) {
			// The canvas is looked up by name; after a scene load the old reference becomes null
			// and Update finds the new one.
			CanvasObj = GameObject.Find ("Canvas");
		}
	}
	
	//Kill this game object after 5.3 seconds
	IEnumerator KillFrenzyMode ()
	{
		yield return new WaitForSeconds(5.3f);
		
		//Set Frenzy off
		GameManager.FrenzyMode = false;
		GameManager.PerfectHit1 = false;
		// Requires a GameManager on the object named "Canvas" when the timer ends.
		CanvasObj.GetComponent<GameManager>().Count = 0;
		CanvasObj.GetComponent<GameManager>().FrenzySpawnOnce = 0;
		
		GameManager.ComeOutOfFrenzy = true;
		
		Destroy(gameObject);
	}
	
	void Update ()
	{
		//Canvas check constant attachment
		if (CanvasObj == null) {
			CanvasObj = GameObject.Find ("Canvas");
		}
	}
}
