/*
 * Checks single scripts by object name: settings buttons, task instructions, the pedestrian, the
 * anti-roll bar, the stretched background, the sign and the demo GUI. Each test loads its level,
 * changes inputs or preferences and runs frames before reading components. Sprite gives the name
 * of the sprite on a named Image.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
	static string Sprite(string button)
	{
		return Play.Get<Image>(button).sprite.name;
	}

	[Fact]
	public void SettingsShowTheStoredValuesAndChangeOnlyOnARealChange()
	{
		Preferences.Instance.SFX = "false";
		Preferences.Instance.Music = "true";
		Preferences.Instance.Control = 1;
		Play.Load(3);
		RCCCarControllerV2 car = GameObject.FindGameObjectWithTag("Ambulance").GetComponent<RCCCarControllerV2>();
		// SFX false gives SFX_ON the OFF sprite and SFX_OFF the ON one; Music true gives the
		// reverse.
		Assert.Equal(new[] { "OFF", "ON", "ON", "OFF", "Control OFF", "Control ON" },
			new[] { Sprite("SFX_ON"), Sprite("SFX_OFF"), Sprite("Music_ON"), Sprite("Music_OFF"), Sprite("Control_0"), Sprite("Control_1") });
		Assert.True(car.useAccelerometerForSteer);

		Settings settings = Play.Get<Settings>("Settings");
		// Repeating the stored value changes neither the value nor the sprites.
		settings.SFX("false");
		settings.Music("true");
		Assert.Equal("false", Preferences.Instance.SFX);
		Assert.Equal("OFF", Sprite("SFX_ON"));
		settings.SFX("true");
		settings.Music("false");
		Assert.Equal(new[] { "ON", "OFF", "OFF", "ON" }, new[] { Sprite("SFX_ON"), Sprite("SFX_OFF"), Sprite("Music_ON"), Sprite("Music_OFF") });
		Assert.Equal("true", Preferences.Instance.SFX);

		// Control is stored at once, but steering switches only when the settings close.
		settings.Controls("false");
		Assert.Equal(0, Preferences.Instance.Control);
		Assert.True(car.useAccelerometerForSteer);
		settings.CloseSettings();
		Assert.False(car.useAccelerometerForSteer);
	}

	[Fact]
	public void TaskOneHasNoDirectionAndLaterTasksFireTheTriggers()
	{
		Play.Load(3);
		TaskInstructions tasks = Play.Get<TaskInstructions>("TaskInstructions");
		// Task n shows Ins_Text[n - 1]; of the two tasks here, only task 3 enables the direction
		// button and the animator flags.
		Preferences.Instance.Task = 1;
		tasks.SetInstruction();
		Assert.Equal(tasks.Ins_Text[0], Play.Get<Text>("Instruction").text);
		Assert.False(Play.Get<Button>("Direction").interactable);
		Assert.False(Play.Get<Animator>("InstructionPanel").GetBool("Instruction"));

		Preferences.Instance.Task = 3;
		tasks.SetInstruction();
		Assert.Equal(tasks.Ins_Text[2], Play.Get<Text>("Instruction").text);
		Assert.True(Play.Get<Button>("Direction").interactable);
		Assert.True(Play.Get<Animator>("InstructionPanel").GetBool("Instruction") && Play.Get<Animator>("Arrow").GetBool("Arrow"));

		tasks.DisableDirection();
		tasks.ResetInstruction();
		Assert.False(Play.Get<Button>("Direction").interactable);
		Assert.Equal("Currently, no incident has been reported in the city.", Play.Get<Text>("Instruction").text);
	}

	[Fact]
	public void PedestrianWalksBelowTheTopSpeedAndStopsAboveIt()
	{
		Play.Load(3);
		Rigidbody body = Play.Get<Rigidbody>("Pedestrian");
		Animator animator = Play.Get<Animator>("Pedestrian");
		Play.Run(2 * Play.Frame);
		Assert.Equal(1, animator.GetFloat("Speed"));
		Assert.Equal(0, animator.GetFloat("Direction"));
		Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ, body.constraints);
		// A speed of 5 along z is above the top speed, so Speed falls to 0.
		body.velocity = new Vector3(0, 0, 5);
		Play.Run(2 * Play.Frame);
		Assert.Equal(0, animator.GetFloat("Speed"));
	}

	[Fact]
	public void AntiRollBarPushesTheWheelsApartByTheCompressionDifference()
	{
		Play.Load(3);
		// A compression difference of 0.2 is expected to give equal and opposite forces of 1200,
		// to two decimals.
		Play.Get<TSSimpleCar_Wheel>("Wheel1").compression = 0.3f;
		Play.Get<TSSimpleCar_Wheel>("Wheel2").compression = 0.1f;
		Play.Run(Play.Frame);
		Assert.Equal(1200, Play.Get<TSSimpleCar_Wheel>("Wheel1").AntiRollBarForce, 2);
		Assert.Equal(-1200, Play.Get<TSSimpleCar_Wheel>("Wheel2").AntiRollBarForce, 2);
	}

	[Fact]
	public void BackgroundStretchesToTheCameraViewWithOrWithoutItsAspect()
	{
		Play.Load(1);
		Transform background = Play.Get<Transform>("Background");
		Assert.Equal(new Vector3(5, 5, 1), background.localScale);
		Play.Get<AutoStretchSprite>("Background").KeepAspectRatio = false;
		// Size 10 gives a view 20 high and 20 × 1920 / 1080 ≈ 35.56 wide. The expected scale is
		// that width over 4, about 8.889, and 10 in y.
		Camera.main.orthographicSize = 10;
		Play.Run(Play.Frame);
		Assert.Equal(1920f / 1080 * 20 / 4, background.localScale.x, 3);
		Assert.Equal(10, background.localScale.y);
	}

	[Fact]
	public void SignFacesAwayFromTheCamera()
	{
		Play.Load(3);
		// (0, 1, 0, 0) is half a turn about y. LookRotation gives it for a forward of (0, 0, -1):
		// r = (-1, 0, 0), u = (0, 1, 0) and trace -1, so the u.y branch runs with s = 4.
		Camera.main.transform.position = new Vector3(0, 0, 10);
		Play.Run(Play.Frame);
		Assert.Equal(new Quaternion(0, 1, 0, 0), Play.Get<Transform>("Sign").rotation);
	}

	[Fact]
	public void DemoGuiFadesInTogglesAndReturnsToItsMenu()
	{
		Play.Load(4);
		// Return hides the GUI, and Menu shows it again.
		Assert.Equal(10000, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		DemoGUI gui = Play.Get<DemoGUI>("DemoGUI");
		Host.Press(KeyCode.Return);
		Play.Run(Play.Frame);
		Assert.False(gui.Visible);
		Host.Press(KeyCode.Menu);
		Play.Run(Play.Frame);
		Assert.True(gui.Visible);

		// Escape brings in a new DemoGUI between 0.4 and 0.6 s later. Only loading level 1
		// restores the system sleep setting.
		Host.Press(KeyCode.Escape);
		Play.Run(0.4f);
		Assert.Same(gui, Play.Get<DemoGUI>("DemoGUI"));
		Play.Run(0.2f);
		Assert.NotSame(gui, Play.Get<DemoGUI>("DemoGUI"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Application.LoadLevel(1);
		Play.Run(Play.Frame);
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}
}
