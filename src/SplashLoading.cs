/*
 * Waits 1.5 seconds after the scene starts, then loads the scene named Menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashLoading : MonoBehaviour
{
	void Start() {
        StartCoroutine(LoadMenuScene());
	}

	IEnumerator LoadMenuScene() {
        yield return new WaitForSeconds(1.5f);
		SceneManager.LoadScene("Menu");
	}
}
