using UnityEngine;

/// <summary>
/// What passes from scene to scene during one run of the game.
/// </summary>
public class GameManager
{
	public static readonly GameManager Instance = new GameManager();

	// "Start" from the main menu, "GameStart" or "GameResume" once gameplay is chosen.
	public string GameState;
	// What the rewarded ad being shown is for, "Repair" or "Money"; null after.
	public string AdStatus;
	public int Vehicle;
	// The ambulance's position when the garage was opened.
	public Vector3 CurrentPos;
}
