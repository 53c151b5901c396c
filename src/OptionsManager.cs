/*
 * Keeps the music volume in PlayerPrefs. The first instance writes a default of 1 when no value is
 * saved yet, and LoadOptions and SaveOptions read and write the value as an Options struct.
 */
using UnityEngine;

public struct Options {

	public float musicVolume;
	
	public Options(float musicVolume) {
		this.musicVolume = musicVolume;
	}

}

public class OptionsManager : MonoBehaviour {

	const string MusicVolume = "MusicVolume";
	private static OptionsManager instance;

	void Awake() {
		if (instance == null) {
			instance = this;
			if (!PlayerPrefs.HasKey(MusicVolume)) {
				PlayerPrefs.SetFloat(MusicVolume, 1f);
				GameManager.musicVolume = 1f;
			}
		} else {
			// Later copies remove only this component.
			Destroy(this);
		}
	}

	public static Options LoadOptions() {
		return new Options
		{
			musicVolume = PlayerPrefs.GetFloat(MusicVolume),
		};
	}

	public static void SaveOptions(Options options) {
		PlayerPrefs.SetFloat(MusicVolume, options.musicVolume);
	}

}
