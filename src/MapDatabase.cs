using UnityEngine;

/// <summary>
/// The saved progress, per level n: "Stars"+n, "Time"+n (best time), "Clicks"+n and "Unlocked"+n
/// (1 once passed); and "SkipsLeft". Ranges are inclusive.
/// </summary>
public static class MapDatabase {

	const string SkipsLeftKey = "SkipsLeft";
	const int StartSkips = 3;

	public static int LoadStars(int level) {
		return PlayerPrefs.GetInt("Stars" + level);
	}

	public static int LoadStars(int first, int last) {
		return Sum("Stars", first, last);
	}

	public static float LoadTimes(int first, int last) {
		float sum = 0;
		for (int level = first; level <= last; level++) {
			sum += PlayerPrefs.GetFloat("Time" + level);
		}
		return sum;
	}

	public static int LoadClicks(int first, int last) {
		return Sum("Clicks", first, last);
	}

	public static int LevelsUnlocked(int first, int last) {
		return Sum("Unlocked", first, last);
	}

	static int Sum(string key, int first, int last) {
		int sum = 0;
		for (int level = first; level <= last; level++) {
			sum += PlayerPrefs.GetInt(key + level);
		}
		return sum;
	}

	public static int SkipsLeft() {
		return PlayerPrefs.GetInt(SkipsLeftKey, StartSkips);
	}

	/// <summary>
	/// Uses a skip to pass the level; false when none is left.
	/// </summary>
	public static bool SkipLevel(int level) {
		int skips = SkipsLeft();
		if (skips <= 0) {
			return false;
		}
		PlayerPrefs.SetInt(SkipsLeftKey, skips - 1);
		PlayerPrefs.SetInt("Unlocked" + level, 1);
		return true;
	}
}
