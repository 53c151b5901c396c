using UnityEngine;
using UnityEngine.UI;

public class SkipsLeft : MonoBehaviour {

	private Text _text;

	void Start() {
		_text = GetComponent<Text>();
		// The object deactivates itself at Start, so it updates only after something reactivates
		// it.
		gameObject.SetActive(false);
	}

	void Update() {
		_text.text = "Skips Left:" + MapDatabase.SkipsLeft();
	}
}
