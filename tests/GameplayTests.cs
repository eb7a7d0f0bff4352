/*
 * Plays level 3 and drives the HUD, ads, purchases, sharing, panels and pause menu through their
 * public methods, asserting on preferences, UI components and console output. Each test writes the
 * preference values it relies on, loads the level with Play.Load and advances game time with
 * Play.Run. Effects that take a frame or a fade are therefore asserted only after the matching
 * run.
 */
using System.Diagnostics;
using System.Threading;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void HudShowsMoneyConditionAndXpAndRaisesTheLevelOncePastHolder()
	{
		// Money of 100 plus 50 minus 20 gives 130, and 25 damage from a condition of 100 is
		// expected to leave the bar at 0.75.
		Preferences.Instance.Money = 100;
		Preferences.Instance.Damage = 100;
		Preferences.Instance.Level = 1;
		Preferences.Instance.Experience = 0;
		Preferences.Instance.Holder = 100;
		Play.Load(3);
		HUDManager hud = Play.Get<HUDManager>("HUD");
		hud.AddMoney(50);
		hud.SubtractMoney(20);
		hud.VehicleDamage(25);
		Assert.Equal("130 $", Play.Get<Text>("Money").text);
		Assert.Equal(0.75f, Play.Get<Image>("Condition").fillAmount);

		// With Holder at 100, 100 XP fills the bar but keeps level 1. One more point raises the
		// level and doubles Holder.
		hud.AddXP(100);
		Assert.Equal("1", Play.Get<Text>("Level").text);
		Assert.Equal(1.0f, Play.Get<Image>("Experience").fillAmount);
		hud.AddXP(1);
		Assert.Equal("2", Play.Get<Text>("Level").text);
		Assert.Equal(200, Preferences.Instance.Holder);

		hud.ShowNotific(44);
		Assert.True(Play.Active("Notify"));
		Assert.Equal("44", Play.Get<Text>("Amount").text);
	}

	[Fact]
	public void RepairWithMoneyFreesAndResetsTheAmbulance()
	{
		Preferences.Instance.Money = 1000;
		Preferences.Instance.Damage = 10;
		Play.Load(3);
		GameObject ambulance = GameObject.FindGameObjectWithTag("Ambulance");
		// Tilts, moves and constrains the ambulance so that its reset is visible; the repair is
		// expected to cost 500 of the 1000.
		ambulance.transform.rotation = new Quaternion(0, 0, 1, 0);
		ambulance.GetComponent<Rigidbody>().velocity = new Vector3(0, -3, 1);
		ambulance.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX;
		Play.Get<HUDManager>("HUD").RepairVehicleMoney();
		Assert.Equal(100, Preferences.Instance.Damage);
		Assert.Equal(500, Preferences.Instance.Money);
		Assert.Equal(RigidbodyConstraints.None, ambulance.GetComponent<Rigidbody>().constraints);
		Assert.Equal(Quaternion.identity, ambulance.transform.rotation);
		Assert.Equal(Vector3.zero, ambulance.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void RewardedAdsRepairOrPayOnlyWhenAnAdIsLoaded()
	{
		Preferences.Instance.Money = 0;
		Preferences.Instance.Damage = 10;
		Play.Load(3);
		HUDManager hud = Play.Get<HUDManager>("HUD");
		// Only the first ad request sets AdStatus. One frame later the repair ad has repaired the
		// ambulance, paid nothing and cleared the status.
		hud.RepairVehicle();
		hud.GetFreeMoney();
		Assert.Equal("Repair", GameManager.Instance.AdStatus);
		Play.Run(Play.Frame);
		Assert.Equal(100, Preferences.Instance.Damage);
		Assert.Equal(0, Preferences.Instance.Money);
		Assert.Null(GameManager.Instance.AdStatus);

		// A free-money ad then pays from 30 to 79 inclusive and shows that amount.
		Play.Run(Play.Frame);
		hud.GetFreeMoney();
		Play.Run(Play.Frame);
		Assert.InRange(Preferences.Instance.Money, 30, 79);
		Assert.Equal(Preferences.Instance.Money.ToString(), Play.Get<Text>("Amount").text);
		Assert.Null(GameManager.Instance.AdStatus);
	}

	[Fact]
	public void BannersShowWithPanelsWhileAdsAreOnAndHideWhenPanelsClose()
	{
		Play.Load(3);
		UIManager ui = Play.Get<UIManager>("UIManager");
		// Ads is changed after loading, so the banner choice is made as each panel opens.
		Preferences.Instance.Ads = 1;
		Assert.Contains("Banner shown at the top", Play.Output(ui.SettingsOpen));
		Assert.Contains("Banner hidden", Play.Output(ui.SettingsClose));
		Preferences.Instance.Ads = 0;
		Assert.DoesNotContain("Banner shown", Play.Output(ui.GamePause));
	}

	[Fact]
	public void PurchasesGrantOnlyWhatTheMarketHasPaid()
	{
		Preferences.Instance.Money = 0;
		Preferences.Instance.Ads = 1;
		Play.Load(3);
		HUDManager hud = Play.Get<HUDManager>("HUD");
		hud.PurchaseCurrency("1");
		hud.PurchaseCurrency("1000");
		Assert.Equal(1, Preferences.Instance.Ads);
		Assert.Equal(0, Preferences.Instance.Money);

		// Paid is static, so the finally block resets it to keep purchases in later tests unpaid.
		SoomlaStore.Paid = true;
		try
		{
			hud.PurchaseCurrency("1000");
			hud.PurchaseCurrency("5000");
			hud.PurchaseCurrency("10000");
			Play.Get<UIManager>("UIManager").PurchaseCurrency("50000");
			// 1000 + 5000 + 10000 + 50000 makes 66000; the "25" product adds no money, and "1"
			// removes ads and destroys the banner.
			hud.PurchaseCurrency("25");
			Assert.Equal(66000, Preferences.Instance.Money);
			Assert.Equal("66000 $", Play.Get<Text>("Money").text);
			Assert.Contains("Banner destroyed", Play.Output(() => hud.PurchaseCurrency("1")));
			Assert.Equal(0, Preferences.Instance.Ads);
		}
		finally
		{
			SoomlaStore.Paid = false;
		}
	}

	[Fact]
	public void ShareSignsInFirstThenPostsTheStory()
	{
		Play.Load(3);
		HUDManager hud = Play.Get<HUDManager>("HUD");
		// The first Share only signs in; the same call again posts the story.
		string first = Play.Output(() => hud.Share(150, 2));
		Assert.Contains("signed in", first);
		Assert.DoesNotContain("story posted", first);
		Assert.Contains("story posted: I just achieved 150 XP points at Level 2", Play.Output(() => hud.Share(150, 2)));
	}

	[Fact]
	public void PanelsShowUnderTheFadeAndSlowTime()
	{
		Play.Load(3);
		UIManager ui = Play.Get<UIManager>("UIManager");
		// The panel shows only after the 0.2 s fade, with time slowed to 0.05. Closing restores
		// the time scale at once but hides the panel only after the fade.
		ui.StoreOpen();
		Assert.False(Play.Active("StorePanel"));
		Play.Run(0.2f);
		Assert.True(Play.Active("StorePanel"));
		Assert.Equal(0.05f, Time.timeScale);
		ui.StoreClose();
		Assert.Equal(1, Time.timeScale);
		Play.Run(0.2f);
		Assert.False(Play.Active("StorePanel"));

		ui.GamePause();
		Play.Run(0.2f);
		Assert.True(AudioListener.pause && Play.Active("PausePanel"));
		Assert.Equal(0.05f, Time.timeScale);
		ui.GameResume();
		Play.Run(0.2f);
		Assert.False(AudioListener.pause || Play.Active("PausePanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CheckInternetWithoutAnswerShowsTheNoInternetMenu()
	{
		Play.Load(3);
		Play.Get<UIManager>("UIManager").CheckInternet();
		// The loop sleeps between frames and stops after 30 s of real time. A result that arrives
		// on the wall clock, rather than after a set number of frames, is thus waited for without
		// hanging the run.
		Stopwatch clock = Stopwatch.StartNew();
		while (!Play.Active("InternetMenu") && clock.Elapsed.TotalSeconds < 30)
		{
			Play.Run(Play.Frame);
			Thread.Sleep(10);
		}
		Assert.True(Play.Active("InternetMenu"));
		Play.Run(0.5f);
		Assert.False(Play.Active("StorePanel"));
	}

	[Fact]
	public void PauseMenuGoesToTheMainMenuWithItsMusic()
	{
		Preferences.Instance.Music = "true";
		Play.Load(3);
		// Slowed time, as in a paused game, must be restored by MainMenu. Running 1.1 s is 66
		// frames, past the 1 s fade.
		Time.timeScale = 0.05f;
		Play.Get<Pause>("Pause").MainMenu();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Get<AudioSource>("Music").isPlaying);
		Assert.False(Play.Get<AudioSource>("Ambience").isPlaying);
		Play.Run(1.1f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
