using UnityEngine;

/// <summary>
/// The game's flow: its state, the level loads and the skip. Lives on the object named "GameManager".
/// </summary>
public class GameManager : MonoBehaviour {

	public const string StoreLink = "http://store.example/apps/YOUR_APP_ID";
	const int LevelsPerCampaing = 20;

	public static int EndScreen;
	public static float musicVolume;
	public static int[] testLevels;

	private static State state = State.Menu;

	public static State GetState() {
		return state;
	}

	/// <summary>
	/// True when the current state has any of the bits of the given one.
	/// </summary>
	public static bool CheckState(State s) {
		return (state & s) != 0;
	}

	public void LoadLevel(int level) {
		state = level == 0 ? State.Menu : State.Game;
		Application.LoadLevel(level);
	}

	public void TestLevel() {
		LoadLevel(testLevels[0]);
	}

	/// <summary>
	/// 0 in the menu; levels 1-20 are campaign 1, 21-40 campaign 2, and so on.
	/// </summary>
	public static int ReturnCampaingId() {
		return (Application.loadedLevel + LevelsPerCampaing - 1) / LevelsPerCampaing;
	}

	/// <summary>
	/// Called after the skip ad: uses a skip, passes the loaded level and loads the next one.
	/// </summary>
	public static void SkipLevelResult() {
		int level = Application.loadedLevel;
		if (!MapDatabase.SkipLevel(level)) {
			Debug.Log("No skips left");
			return;
		}
		GameObject.Find("GameManager").GetComponent<GameManager>().LoadLevel(level + 1);
	}
}
