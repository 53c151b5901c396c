using UnityEngine;

public class LoseText : MonoBehaviour {
	public RectTransform[] transforms;

	private bool once;
	private float speed = 10f;

	void Update() {
		for (int i = 0; i < transforms.Length; i++) {
			// Euler z is 0..360, so the band outside 20..340 keeps the swing near ±20 degrees.
			// Only transforms[0] decides the direction, once a frame before any text turns.
			if (i == 0 && ((transforms[0].localEulerAngles.z > 20f && transforms[0].localEulerAngles.z < 300f) ||
				(transforms[0].localEulerAngles.z > 300f && transforms[0].localEulerAngles.z < 340f))) {

				speed *= -1;
			
			}

			transforms[i].Rotate(new Vector3(0, 0, 1), speed * Time.deltaTime);

		}
	}
}
