using UnityEngine;

public abstract class SS_DemoGUI : MonoBehaviour 
{
	// The Logo texture
	public Texture2D Logo;

	// Boolean to check whether the GUI should show or not.
	protected bool _visible = true;

	protected virtual void OnLevelWasLoaded(int level) 
	{
		//Set the frame rate to unchained.
		Application.targetFrameRate = 10000;
		//Keep the screen on at all times.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        SS_CameraFade.StartAlphaFade(Color.black, true, 0.5f, 0);
	}

	/// <summary>
	/// Undoes the never-sleep setting from OnLevelWasLoaded so it does not outlive this scene.
	/// </summary>
	protected virtual void OnDestroy() 
	{
		//Revert to default settings for sleep time.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	protected virtual void Start()
	{
		//No need to ever show up in gui layout.
		useGUILayout = false;
	}
	
	protected virtual void Update ()
	{
		//Back to menu
		if(Input.GetKeyDown(KeyCode.Escape))
		{
	
			//Return to the menu
            SS_CameraFade.StartAlphaFade(Color.black, false, 0.5f, 0, delegate
            {
                // Loading runs inside the fade callback rather than directly, so the menu appears
                // after the fade-out.
                Application.LoadLevel("SS_Menu");
            });
		}
		
		//Toggle GUI controls on/off
		if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Return))
		{
			// GetKeyDown fires once per press, so holding a key does not flicker the controls.
			_visible = !_visible;
		}
	}
}
