/*
 * Checks start-up and the garage, level 2: the vehicle browser's stats and locks, starting a game,
 * and the trips from the main menu and from gameplay into the garage and back, whose shared timing
 * BackGoesTo holds. State is set on Preferences and GameManager before Play.Load, and time
 * advances with Play.Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
	[Fact]
	public void StartupLoadsTheMainMenuAfterTheFade()
	{
		// Started runs the start-up sequence once, on first use, and checks it with its own
		// asserts.
		Assert.True(Play.Started.Value);
		Assert.True(Screen.fullScreen);
	}

	[Fact]
	public void ObjectsMarkedDontDestroyOutliveLevelLoads()
	{
		Play.Load(3);
		Assert.NotNull(GameObject.FindGameObjectWithTag("SFX"));
		Assert.NotNull(Play.Get<StoreManager>("Services"));
	}

	[Fact]
	public void BrowsingShowsStatsAndLocksVehiclesAboveThePlayersLevel()
	{
		// Vehicle 0 comes first, so Previous is hidden, and since it is unlocked it shows no
		// Status.
		Preferences.Instance.Level = 1;
		Preferences.Instance.Amb1 = 0;
		Preferences.Instance.Amb2 = 1;
		Preferences.Instance.Damage = 40;
		Play.Load(2);
		Assert.Equal(0.75f, Play.Get<Image>("Speed").fillAmount);
		Assert.Equal(40, Play.Get<Slider>("Damage").value);
		Assert.False(Play.Active("Previous"));
		Assert.False(Play.Active("Status"));

		VehicleSelection selection = Play.Get<VehicleSelection>("VehicleSelection");
		selection.BrowseVehicle("Next");
		Play.Run(Play.Frame);
		Assert.True(Play.Active("Vehicle1") && Play.Active("Logo1"));
		Assert.False(Play.Active("Vehicle0") || Play.Active("Logo0") || Play.Active("Vehicle2"));
		Assert.True(Play.Active("Previous") && Play.Active("Next") && Play.Active("Status"));
		Assert.Equal("REACH LEVEL <color=yellow>3</color> TO UNLOCK THIS VEHICLE.", Play.Get<Text>("Status").text);
		Assert.False(Play.Get<Button>("Choose").interactable);

		// The unlock shows after one frame, so the selection rereads the preference while it runs.
		Preferences.Instance.Amb1 = 1;
		Play.Run(Play.Frame);
		Assert.False(Play.Active("Status"));
		Assert.True(Play.Get<Button>("Choose").interactable);

		// Vehicle 2 is last, so Next hides; Amb2 is 1, so Choose stays usable.
		selection.BrowseVehicle("Next");
		Play.Run(Play.Frame);
		Assert.False(Play.Active("Next"));
		Assert.True(Play.Get<Button>("Choose").interactable);
	}

	[Fact]
	public void StartGameShowsTheLoadingScreenThenPlaysTheChosenVehicle()
	{
		Preferences.Instance.Music = "true";
		GameManager.Instance.GameState = "Start";
		Play.Load(2);
		VehicleSelection selection = Play.Get<VehicleSelection>("VehicleSelection");
		selection.BrowseVehicle("Next");
		selection.StartGame();
		Assert.Equal("GameStart", GameManager.Instance.GameState);
		Assert.Equal(1, GameManager.Instance.Vehicle);
		// The loading screen is up by 1.1 s, and level 3 is loaded between 5.9 and 6.1 s after
		// StartGame.
		Play.Run(1.1f);
		Assert.True(Play.Active("LoadingScreen"));
		Play.Run(4.8f);
		Assert.Equal(2, Application.loadedLevel);
		Play.Run(0.2f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Play.Get<AudioSource>("Ambience").isPlaying);
		Assert.False(Play.Get<AudioSource>("Music").isPlaying);

		// A GameResume state is kept rather than set to GameStart.
		GameManager.Instance.GameState = "GameResume";
		Play.Load(2);
		Play.Get<VehicleSelection>("VehicleSelection").StartGame();
		Assert.Equal("GameResume", GameManager.Instance.GameState);
	}

	[Fact]
	public void MenuStartThenBackReturnsToTheMenu()
	{
		Play.Load(1);
		Play.Get<MainMenu>("MainMenu").GameStart();
		Assert.Equal("Start", GameManager.Instance.GameState);
		BackGoesTo(1);
	}

	[Fact]
	public void GarageFromGameplayKeepsThePositionAndBackReturnsToGameplay()
	{
		Play.Load(3);
		GameObject.FindGameObjectWithTag("Ambulance").transform.position = new Vector3(5, 0, 7);
		Play.Get<UIManager>("UIManager").OpenGarage();
		Assert.Equal(new Vector3(5, 0, 7), GameManager.Instance.CurrentPos);
		Assert.Equal("GameResume", GameManager.Instance.GameState);
		BackGoesTo(3);
	}

	static void BackGoesTo(int level)
	{
		// Each wait passes the 1 s fade: the garage loads, and a second later the back button
		// returns to the given level.
		Play.Run(1.1f);
		Assert.Equal(2, Application.loadedLevel);
		Play.Run(1);
		Play.Get<VehicleSelection>("VehicleSelection").Backbutton();
		Play.Run(1.1f);
		Assert.Equal(level, Application.loadedLevel);
	}
}
