/*
 * Deactivates its GameObject on Awake unless the Android flag is set.
 */
using UnityEngine;

public class PlatformSpecific : MonoBehaviour {

	public bool Android;
	public bool IOS;
	public bool WP8;

	void Awake() {
		if (!Android) {
			gameObject.SetActive(false);
		}
	}

}
