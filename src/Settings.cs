/*
 * Settings panel that mirrors three stored options from Preferences: SFX and music as the strings
 * "true" and "false", and the control scheme as 0 or 1. Each option has a pair of buttons whose
 * sprites are swapped to show which side is active. Start paints them from the stored values and
 * applies the scheme, and each toggle writes only when the request differs from what is stored.
 * CloseSettings pushes the control choice onto the Ambulance's car controller as accelerometer
 * steering.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour 
{
	public Button SFX_ON;
	public Button SFX_OFF;
	public Button Music_ON;
	public Button Music_OFF;
	public Button Control_0;
	public Button Control_1;

    public Sprite Sprite_ON;
    public Sprite Sprite_OFF;
	public Sprite Sprite_Control_ON;
	public Sprite Sprite_Control_OFF;
    
	// Use this for initialization
	void Start () 
	{
		// A stored value other than "true" or "false" matches neither branch and leaves the
		// sprites as set in the editor.
		if(Preferences.Instance.SFX == "true")
		{
            SFX_ON.GetComponent<Image>().sprite = Sprite_ON;
            SFX_OFF.GetComponent<Image>().sprite = Sprite_OFF;
		}
		else if(Preferences.Instance.SFX == "false")
		{
            SFX_ON.GetComponent<Image>().sprite = Sprite_OFF;
            SFX_OFF.GetComponent<Image>().sprite = Sprite_ON;
		}
		
		if(Preferences.Instance.Music == "true")
		{
            Music_ON.GetComponent<Image>().sprite = Sprite_ON;
            Music_OFF.GetComponent<Image>().sprite = Sprite_OFF;
		}
		else if(Preferences.Instance.Music == "false")
		{
            Music_ON.GetComponent<Image>().sprite = Sprite_OFF;
            Music_OFF.GetComponent<Image>().sprite = Sprite_ON;
		}

        // Scheme 0 marks the first control button active, and scheme 1 marks the second.
        if (Preferences.Instance.Control == 0)
        {
            Control_0.GetComponent<Image>().sprite = Sprite_Control_ON;
            Control_1.GetComponent<Image>().sprite = Sprite_Control_OFF;
        }
        else if (Preferences.Instance.Control == 1)
        {
            Control_0.GetComponent<Image>().sprite = Sprite_Control_OFF;
            Control_1.GetComponent<Image>().sprite = Sprite_Control_ON;
        }
        
        // Called here so the stored control scheme reaches the vehicle at scene start, even if the
        // panel is never closed.
        CloseSettings();
	}
	
	public void SFX(string state)
	{
		// Pressing the already active button matches neither branch, so nothing is written or
		// redrawn.
		if(state == "false" && Preferences.Instance.SFX == "true")
		{
			Preferences.Instance.SFX = "false";
			SFX_OFF.GetComponent<Image>().sprite = Sprite_ON;
			SFX_ON.GetComponent<Image>().sprite = Sprite_OFF;
		}
		else if(state == "true" && Preferences.Instance.SFX == "false")
		{
			Preferences.Instance.SFX = "true";
			SFX_OFF.GetComponent<Image>().sprite = Sprite_OFF;
			SFX_ON.GetComponent<Image>().sprite = Sprite_ON;
		}
	}
	
	public void Music(string state)
	{
		if(state == "false" && Preferences.Instance.Music == "true")
		{
			Preferences.Instance.Music = "false";
			Music_OFF.GetComponent<Image>().sprite = Sprite_ON;
			Music_ON.GetComponent<Image>().sprite = Sprite_OFF;
		}
		else if(state == "true" && Preferences.Instance.Music == "false")
		{
			Preferences.Instance.Music = "true";
			Music_OFF.GetComponent<Image>().sprite = Sprite_OFF;
			Music_ON.GetComponent<Image>().sprite = Sprite_ON;
		}
	}

	public void Controls(string state)
	{
        // The string "false" selects scheme 0 and "true" selects scheme 1, matching the ON/OFF
        // button pairs used for sound.
        if (state == "false" && Preferences.Instance.Control == 1)
        {
            Preferences.Instance.Control = 0;
            Control_0.GetComponent<Image>().sprite = Sprite_Control_ON;
            Control_1.GetComponent<Image>().sprite = Sprite_Control_OFF;
        }
        else if (state == "true" && Preferences.Instance.Control == 0)
        {
            Preferences.Instance.Control = 1;
            Control_0.GetComponent<Image>().sprite = Sprite_Control_OFF;
            Control_1.GetComponent<Image>().sprite = Sprite_Control_ON;
        }
	}

    public void CloseSettings()
    {
        // Scheme 0 turns tilt steering off and scheme 1 turns it on; any other value leaves the
        // controller untouched.
        if(Preferences.Instance.Control == 0)
        {
            GameObject.FindGameObjectWithTag("Ambulance").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        } 
        else if (Preferences.Instance.Control == 1)
        {
            GameObject.FindGameObjectWithTag("Ambulance").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        }
    }
}
