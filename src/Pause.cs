using UnityEngine;

public class Pause : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
    
    /// <summary>
    /// Resets time scale first because pause menus slow time to 0.05.
    /// </summary>
    public void MainMenu()
    {      
        Time.timeScale = 1;
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().ActivateBGSound();
        Fader.Instance.FadeIn(1.0f).LoadLevel(1).FadeOut(1.0f);
    }
}
