using UnityEngine;

/// <summary>
/// The player's saved values, each read and written through PlayerPrefs so that the device keeps them.
/// </summary>
public class Preferences
{
	public static readonly Preferences Instance = new Preferences();

	// Not 0 while banners show; the no-ads purchase sets 0.
	public int Ads { get { return PlayerPrefs.GetInt("Ads", 1); } set { PlayerPrefs.SetInt("Ads", value); } }
	public int Money { get { return PlayerPrefs.GetInt("Money", 0); } set { PlayerPrefs.SetInt("Money", value); } }
	public int Level { get { return PlayerPrefs.GetInt("Level", 1); } set { PlayerPrefs.SetInt("Level", value); } }
	// The vehicle's remaining condition; 100 is repaired.
	public int Damage { get { return PlayerPrefs.GetInt("Damage", 100); } set { PlayerPrefs.SetInt("Damage", value); } }
	public int Experience { get { return PlayerPrefs.GetInt("Experience", 0); } set { PlayerPrefs.SetInt("Experience", value); } }
	// The XP needed for the next level.
	public int Holder { get { return PlayerPrefs.GetInt("Holder", 100); } set { PlayerPrefs.SetInt("Holder", value); } }
	public string SFX { get { return PlayerPrefs.GetString("SFX", "true"); } set { PlayerPrefs.SetString("SFX", value); } }
	public string Music { get { return PlayerPrefs.GetString("Music", "true"); } set { PlayerPrefs.SetString("Music", value); } }
	// 0 steers with buttons, 1 with the accelerometer.
	public int Control { get { return PlayerPrefs.GetInt("Control", 0); } set { PlayerPrefs.SetInt("Control", value); } }
	// 1-based index of the current task's text.
	public int Task { get { return PlayerPrefs.GetInt("Task", 1); } set { PlayerPrefs.SetInt("Task", value); } }
	// 1 once the second or the third vehicle is owned.
	public int Amb1 { get { return PlayerPrefs.GetInt("Amb1", 0); } set { PlayerPrefs.SetInt("Amb1", value); } }
	public int Amb2 { get { return PlayerPrefs.GetInt("Amb2", 0); } set { PlayerPrefs.SetInt("Amb2", value); } }
}
