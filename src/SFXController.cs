using UnityEngine;

/// <summary>
/// Switches between the menu music and the gameplay ambience; either plays only while Music is "true".
/// </summary>
public class SFXController : MonoBehaviour 
{
	public AudioSource BGSound;
	public AudioSource GameplayAmbiance;

	public void ActivateBGSound()
	{
		GameplayAmbiance.Stop();
		if(Preferences.Instance.Music == "true")
			BGSound.Play();
	}

	public void ActivateGameplayAmbiance()
	{
		BGSound.Stop();
		if(Preferences.Instance.Music == "true")
			GameplayAmbiance.Play();
	}
}
