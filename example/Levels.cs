using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's levels, built in code as their scenes hold them, with blank placeholder sprites.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Lists the levels with the engine, in the order of the build settings.
	/// </summary>
	public static void Register()
	{
		// The order here sets each level's build index: Start 0, MainMenu 1, Garage 2, Gameplay 3,
		// SS_Menu 4. Tests load 3 for Gameplay and expect 1 after the pause menu's MainMenu.
		Add("Start", Start);
		Add("MainMenu", MainMenu);
		Add("Garage", Garage);
		Add("Gameplay", Gameplay);
		Add("SS_Menu", SSMenu);
	}

	static void Add(string name, Action build)
	{
		// Read before the entry is added, so it equals the new level's index; the lambda keeps
		// this copy for its log line.
		int level = Host.Levels.Count;
		Host.Levels.Add((name, () =>
		{
			Console.WriteLine("Level " + level + " loaded: " + name);
			build();
		}));
	}

	public static void Start()
	{
		Make("GameStart").AddComponent<GameStart>();
		GameObject services = Make("Services");
		services.AddComponent<StoreManager>();
		services.AddComponent<MobileAds>();
		services.AddComponent<DontDestroy>();
		SFXController sfx = Make("SFX", "SFX").AddComponent<SFXController>();
		sfx.gameObject.AddComponent<DontDestroy>();
		// Music and ambience get objects of their own, named so that tests and the show command
		// can find them by name.
		sfx.BGSound = Make("Music").AddComponent<AudioSource>();
		sfx.BGSound.gameObject.AddComponent<DontDestroy>();
		sfx.GameplayAmbiance = Make("Ambience").AddComponent<AudioSource>();
		sfx.GameplayAmbiance.gameObject.AddComponent<DontDestroy>();
	}

	public static void MainMenu()
	{
		Make("MainMenu").AddComponent<MainMenu>();
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		GameObject background = Make("Background");
		background.AddComponent<SpriteRenderer>().sprite = Blank("Background", 4, 2);
		background.AddComponent<AutoStretchSprite>();
	}

	public static void Garage()
	{
		VehicleSelection selection = Make("VehicleSelection").AddComponent<VehicleSelection>();
		// Rows are vehicles; columns are Speed, Handling and Acceleration. LevelRequired gives 1,
		// 3 and 5, and only vehicle 0 and its logo start active.
		int[,] stats = { { 75, 60, 50 }, { 85, 70, 65 }, { 95, 80, 90 } };
		selection.Vehicles = new VehicleProperties[3];
		for (int i = 0; i < 3; i++)
			selection.Vehicles[i] = new VehicleProperties
			{
				Vehicle = Make("Vehicle" + i, active: i == 0),
				Logo = Make("Logo" + i, active: i == 0),
				Speed = stats[i, 0],
				Handling = stats[i, 1],
				Acceleration = stats[i, 2],
				LevelRequired = 1 + 2 * i
			};
		selection.Damage = Make("Damage").AddComponent<Slider>();
		selection.Speed = Make("Speed").AddComponent<Image>();
		selection.Handling = Make("Handling").AddComponent<Image>();
		selection.Acceleration = Make("Acceleration").AddComponent<Image>();
		selection.Status = Make("Status");
		selection.Status_Text = selection.Status.AddComponent<Text>();
		selection.NextBtn = Make("Next");
		selection.PreviousBtn = Make("Previous");
		selection.Choose = Make("Choose").AddComponent<Button>();
		selection.LoadingScreen = Make("LoadingScreen", active: false);
	}

	public static void Gameplay()
	{
		// Tagged "UC": StoreManager finds the HUD by this tag to refresh the money, which works
		// only while this object is active.
		HUDManager hud = Make("HUD", "UC").AddComponent<HUDManager>();
		hud.Level = Make("Level").AddComponent<Text>();
		hud.Money = Make("Money").AddComponent<Text>();
		hud.Experience = Make("Experience").AddComponent<Image>();
		hud.Damage = Make("Condition").AddComponent<Image>();
		// Notify and the panels start inactive; the HUD and UIManager switch them on.
		hud.Notify = Make("Notify", active: false);
		hud.Amount = Make("Amount").AddComponent<Text>();

		UIManager ui = Make("UIManager").AddComponent<UIManager>();
		ui.StorePanel = Make("StorePanel", active: false);
		ui.SettingsPanel = Make("SettingsPanel", active: false);
		ui.PausePanel = Make("PausePanel", active: false);
		ui.InternetMenu = Make("InternetMenu", active: false);
		Make("Pause").AddComponent<Pause>();

		Settings settings = Make("Settings").AddComponent<Settings>();
		settings.SFX_ON = ImageButton("SFX_ON");
		settings.SFX_OFF = ImageButton("SFX_OFF");
		settings.Music_ON = ImageButton("Music_ON");
		settings.Music_OFF = ImageButton("Music_OFF");
		settings.Control_0 = ImageButton("Control_0");
		settings.Control_1 = ImageButton("Control_1");
		settings.Sprite_ON = Blank("ON", 1, 1);
		settings.Sprite_OFF = Blank("OFF", 1, 1);
		settings.Sprite_Control_ON = Blank("Control ON", 1, 1);
		settings.Sprite_Control_OFF = Blank("Control OFF", 1, 1);

		TaskInstructions tasks = Make("TaskInstructions").AddComponent<TaskInstructions>();
		tasks.Ins_Text = new[] { "Drive to the hospital.", "A man fell in the park: bring him in.", "A crash on the bridge: hurry." };
		tasks.Instruction = Make("Instruction").AddComponent<Text>();
		tasks.Direction = Make("Direction").AddComponent<Button>();
		tasks.Instruction_anim = Make("InstructionPanel").AddComponent<Animator>();
		tasks.Instruction_Arrow = Make("Arrow").AddComponent<Animator>();

		// The ambulance and camera tags are what FindGameObjectWithTag and Camera.main look up.
		GameObject ambulance = Make("Ambulance", "Ambulance");
		ambulance.AddComponent<Rigidbody>();
		ambulance.AddComponent<RCCCarControllerV2>();
		TSAntiRollBar antiRoll = ambulance.AddComponent<TSAntiRollBar>();
		antiRoll.wheel1 = Make("Wheel1").AddComponent<TSSimpleCar_Wheel>();
		antiRoll.wheel2 = Make("Wheel2").AddComponent<TSSimpleCar_Wheel>();
		Make("GameController", "GameController").AddComponent<ObjectResetter>();

		GameObject pedestrian = Make("Pedestrian");
		pedestrian.AddComponent<Rigidbody>();
		pedestrian.AddComponent<Animator>();
		pedestrian.AddComponent<TSTrafficAI>();
		pedestrian.AddComponent<PedestrianController>();

		Make("Main Camera", "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 5, -10);
		Make("Sign").AddComponent<CamLookAt>();
	}

	public static void SSMenu()
	{
		Make("DemoGUI").AddComponent<DemoGUI>();
	}

	/// <summary>
	/// The tag is set before activation; with active false, components added afterwards get Awake
	/// only when the object is first activated.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.tag = tag;
		gameObject.SetActive(active);
		return gameObject;
	}

	static Button ImageButton(string name)
	{
		GameObject button = Make(name);
		button.AddComponent<Image>();
		return button.AddComponent<Button>();
	}

	static Sprite Blank(string name, float width, float height)
	{
		Sprite sprite = new Sprite();
		sprite.name = name;
		sprite.bounds.size = new Vector3(width, height, 0);
		return sprite;
	}
}

/// <summary>
/// The demo GUI of the SS_Menu level, on the package's base.
/// </summary>
public class DemoGUI : SS_DemoGUI
{
	public bool Visible { get { return _visible; } }
}
