/*
 * Keeps this scene up for seven seconds after Start, then a coroutine loads MenuScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine ("Countdown");
	
	}
	IEnumerator Countdown ()
	{
		yield return new WaitForSeconds(7);
		SceneManager.LoadScene ("MenuScene");
	}
}
