/*
 * Each frame, disables every MaskableGraphic on this object, such as an Image or Text, while
 * GameManager is in HideWhenState, and re-enables them otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideUI : MonoBehaviour {

	private MaskableGraphic[] maskableGraphicsComponents;

	public State HideWhenState;

	void Start() {
		maskableGraphicsComponents = GetComponents<MaskableGraphic>();
	}

	void Update() {
		if (GameManager.CheckState(HideWhenState)) {
			for (int i = 0; i < maskableGraphicsComponents.Length; i++) {
				maskableGraphicsComponents[i].enabled = false;
			}
		} else {
			for (int i = 0; i < maskableGraphicsComponents.Length; i++) {
				maskableGraphicsComponents[i].enabled = true;
			}
		}
	}

}
