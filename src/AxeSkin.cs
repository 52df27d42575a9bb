/*
 * Outside challenges, with skins on, sets this mesh's material to the AxeMaterialsGlobal entry at
 * the saved AxeSkin index, or index 0 if nothing is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AxeSkin : MonoBehaviour {
	
	void Start ()
	{
		if (ABManager.SkinsMode && ChallengeSettings.InAChallenge == false) {
			gameObject.GetComponent<MeshRenderer >().material = GameManager.AxeMaterialsGlobal[PlayerPrefs.GetInt("AxeSkin")];
		}
	}
}
