/*
 * Each frame, enables the button only when a rewarded ad is ready or the current level already has
 * saved stars.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class DisableSkipButton : MonoBehaviour {

	private Button _button;

	void Start() {
		_button = GetComponent<Button>();
	}

	void Update() {
		if (Advertisement.isReady(AddManager.rewardAddPlacement) || MapDatabase.LoadStars(Application.loadedLevel) > 0) {
			_button.interactable = true;
		} else {
			_button.interactable = false;
		}
	}

}
