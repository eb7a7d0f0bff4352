using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// "Start" tells the vehicle selection back button to return to the main menu.
	/// </summary>
	public void GameStart()
	{
        GameManager.Instance.GameState = "Start";
		
		Fader.Instance.FadeIn(1.0f).LoadLevel(2).FadeOut(1.0f);
	}
}
