using UnityEngine;
using System.Collections;

public class GameStart : MonoBehaviour 
{	
	// Use this for initialization
	void Start () 
	{
		// Runs in the startup scene, so these settings apply before any other scene loads.
		Application.targetFrameRate = 60;
		Screen.fullScreen = true;
        Soomla.Profile.SoomlaProfile.Initialize();
		StartCoroutine(GameLoad());
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	IEnumerator GameLoad()
	{
		// The startup screen stays up three seconds before the fade into the main menu scene.
		yield return new WaitForSeconds (3.0f);
		Fader.Instance.FadeIn(1.0f).LoadLevel(1).FadeOut(1.0f);
	}
}
