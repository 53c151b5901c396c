/*
 * Each frame, during State.Game, copies the public text field into this object's Text component,
 * and clears it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlocksLeft : MonoBehaviour {

	private Text _text;

	public string text;

	void Start() {
		_text = GetComponent<Text>();
	}

	void Update() {
		if (GameManager.GetState() == State.Game) {
			_text.text = text;
		} else {
			_text.text = string.Empty;
		}
	}

}
