// Stand-in for the Unity engine's UI and events: graphics keep their values; nothing is drawn.
using System;

namespace UnityEngine.UI {

	public class MaskableGraphic : MonoBehaviour {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : MaskableGraphic {
		public string text;
		public TextAnchor alignment;
	}

	public class Image : MaskableGraphic {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
		/// <summary>
		/// Only a direct Invoke fires onClick here; in Unity, a click fires it.
		/// </summary>
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class Outline : MonoBehaviour {
		public Color effectColor;
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction();

	public class UnityEvent {
		UnityAction calls;

		public void AddListener(UnityAction call) {
			calls += call;
		}

		public void Invoke() {
			calls?.Invoke();
		}
	}
}
