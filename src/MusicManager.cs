/*
 * Plays one song per campaign. After each level load, if GameManager's campaign id differs from
 * the last one seen, it picks a clip (0 menu, 1 grass, 2 desert, 3 and 4 mountain) and plays it.
 * Update re-enables and restarts a disabled AudioSource.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public AudioClip MenuSong;
	public AudioClip GrassWorldSong;
	public AudioClip DesertWorldSong;
	public AudioClip MountainWorldSong;
	public AudioSource audioSource;
	
	private static MusicManager instance;
	private int oldCampaingID = -1;
	
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			// Destroy(this) removes only this component; the GameObject and its AudioSource
			// remain.
			Destroy(this);
		}
		
		// This runs for duplicates too, since it follows the instance check.
		audioSource.clip = MenuSong;
	}
	
	void Update() {
		if (!audioSource.enabled) {
			audioSource.enabled = true;
			PlayMusic();
		}
	}
	
	void OnLevelWasLoaded() {
		if (oldCampaingID != GameManager.ReturnCampaingId()) {
			if (GameManager.ReturnCampaingId() == 0) {
				audioSource.clip = MenuSong;
				PlayMusic();
			} else if (GameManager.ReturnCampaingId() == 1) {
				audioSource.clip = GrassWorldSong;
				PlayMusic();
			} else if (GameManager.ReturnCampaingId() == 2) {
				audioSource.clip = DesertWorldSong;
				PlayMusic();
			} else if (GameManager.ReturnCampaingId() == 3) {
				audioSource.clip = MountainWorldSong;
				PlayMusic();
			} else if (GameManager.ReturnCampaingId() == 4) {
				audioSource.clip = MountainWorldSong;
				PlayMusic();
			}
		}
		// The id is recorded even when it falls outside 0..4; such an id leaves the current clip
		// playing.
		oldCampaingID = GameManager.ReturnCampaingId();
	}
	
	public void StopMusic() {
		audioSource.Stop();
	}
	
	public void PlayMusic() {
		audioSource.Play();
	}
}
