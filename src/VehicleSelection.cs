/*
 * Drives the vehicle choice screen. VehicleProperties holds each vehicle's model, logo, 0 to 100
 * ratings, unlock level and price, and VehicleSelection steps an index through the Vehicles array.
 * GetProperties shows the current entry's ratings and model and hides its neighbours. Each frame,
 * Update decides which browse buttons are shown and whether the current vehicle is unlocked by
 * level or by a stored Amb flag. StartGame stores the index in GameManager and loads scene 3 in
 * the background, holding activation until the loading screen has been up five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class VehicleProperties
{
	public GameObject Vehicle;
	public GameObject Logo;

    [Range(0, 100)]
	public int Damage;
	
	[Range(0, 100)]
	public int Speed;
	
	[Range(0, 100)]
	public int Handling;
	
	[Range(0, 100)]
	public int Acceleration;

    public int LevelRequired;

    public int Price;
}

public class VehicleSelection : MonoBehaviour
{
	/// <summary>
	/// Update handles only indexes 0, 1 and 2, hiding Previous at 0 and Next at 2, which keeps
	/// browsing inside three entries.
	/// </summary>
	public VehicleProperties[] Vehicles;
	
	public Slider Damage;
	
	public Image Speed;
	public Image Handling;
	public Image Acceleration;

    public GameObject Status;
    public Text Status_Text;

    public GameObject NextBtn;
    public GameObject PreviousBtn;
    public Button Choose;
	
	public GameObject LoadingScreen;
	
	/// <summary>
	/// Index into Vehicles; Next and Previous move it by exactly one.
	/// </summary>
	int current = 0;
	AsyncOperation async;

	// Use this for initialization
	void Start ()
	{
		GetProperties();
	}

	// Update is called once per frame
	void Update ()
	{
		// Vehicle 0 is always selectable and never shows the lock message.
		if(current == 0)
        {
            PreviousBtn.SetActive(false);
            NextBtn.SetActive(true);
            Choose.interactable = true;
            Status.SetActive(false);
        }
        else if(current == 1)
        {
            PreviousBtn.SetActive(true);
            NextBtn.SetActive(true);

            // Vehicle 1 is usable once the player's level reaches its requirement or the Amb1 flag
            // is 1.
            if(Preferences.Instance.Level >= Vehicles [1].LevelRequired || Preferences.Instance.Amb1 == 1)
            {
                Status.SetActive(false);
                Choose.interactable = true;
            }

            else if(Preferences.Instance.Level <= Vehicles [1].LevelRequired || Preferences.Instance.Amb1 == 0)
            {
                Status.SetActive(true);
                Status_Text.text = "REACH LEVEL <color=yellow>" + Vehicles [1].LevelRequired + "</color> TO UNLOCK THIS VEHICLE.";
                Choose.interactable = false;
            }
        }
        else if(current == 2)
        {
            PreviousBtn.SetActive(true);
            NextBtn.SetActive(false);

            if(Preferences.Instance.Level >= Vehicles [2].LevelRequired || Preferences.Instance.Amb2 == 1)
            {
                Status.SetActive(false);
                Choose.interactable = true;
            }

            else if(Preferences.Instance.Level <= Vehicles [2].LevelRequired || Preferences.Instance.Amb2 == 0)
            {
                Status.SetActive(true);
                Status_Text.text = "REACH LEVEL <color=yellow>" + Vehicles [2].LevelRequired + "</color> TO UNLOCK THIS VEHICLE.";
                Choose.interactable = false;
            }
        }
	}

	public void BrowseVehicle(string direction)
	{
		if(direction == "Next")
		{
			current ++;
			GetProperties();
		}
		
		else if(direction == "Previous")
		{
			current --;
			GetProperties();
		}
	}

	public void StartGame()
	{		
        // Coming from the garage keeps GameResume; any other state is replaced by a fresh
        // GameStart.
        if(GameManager.Instance.GameState != "GameResume")
        {
            GameManager.Instance.GameState = "GameStart";
        }

		GameManager.Instance.Vehicle = current;
		
		Fader.Instance.FadeIn(1.0f).Pause(0.2f).FadeOut(1.0f);
		
		StartCoroutine(LevelStart());
	}

	public void Backbutton()
	{
		if(GameManager.Instance.GameState == "Start")
		{
			// From a menu start, back returns to scene 1; from a resumed game it returns to scene
			// 3. Any other state does nothing.
			Fader.Instance.FadeIn(1.0f).LoadLevel(1).FadeOut(1.0f);
		}
		else if(GameManager.Instance.GameState == "GameResume")
		{
			Fader.Instance.FadeIn(1.0f).LoadLevel(3).FadeOut(1.0f);
		}
	}
	
	IEnumerator LevelStart()
	{		
		yield return new WaitForSeconds(1.0f);
		LoadingScreen.SetActive(true);
		async = Application.LoadLevelAsync(3);
		// With activation held, the scene loads while staying hidden; it switches only after the
		// five second wait and the ambience change.
		async.allowSceneActivation = false;
		yield return new WaitForSeconds(5.0f);
		
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().ActivateGameplayAmbiance();
		async.allowSceneActivation = true;
		yield return async;
	}

	void GetProperties()
	{
		// The slider shows the stored vehicle damage shared by all vehicles, not the entry's own
		// Damage rating.
		Damage.value = Preferences.Instance.Damage;
		Speed.fillAmount = Vehicles [current].Speed / 100.0f;
        Handling.fillAmount = Vehicles[current].Handling / 100.0f;
		Acceleration.fillAmount = Vehicles [current].Acceleration / 100.0f;
		
		Vehicles [current].Vehicle.SetActive(true);
		Vehicles [current].Logo.SetActive(true);
		
		// Only the direct neighbours are hidden, which is enough because browsing moves one step
		// at a time. For example, moving from 1 to 2 hides entry 1.
		if(current != 0)
		{
			Vehicles [current - 1].Vehicle.SetActive(false);
			Vehicles [current - 1].Logo.SetActive(false);
		}
		
		// The bound check keeps the last entry from indexing past the array end.
		if(current != Vehicles.Length - 1)
		{
			Vehicles [current + 1].Vehicle.SetActive(false);
			Vehicles [current + 1].Logo.SetActive(false);
		}
	}
}
