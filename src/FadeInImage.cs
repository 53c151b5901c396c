/*
 * When GameManager.EndScreen is 0, the image starts transparent and fades back to its original
 * colour. The fade uses SmoothStep over FadeInTime seconds and begins once WaitTime seconds have
 * passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInImage : MonoBehaviour {

	public Image Image;

	public float WaitTime;

	public float FadeInTime;

	private Color defColor;

	private float startTime;

	private bool once = false;

	void Start() {
		defColor = Image.color;
		// Turns WaitTime into an absolute time: the start time plus the delay.
		WaitTime += Time.time;

		if (GameManager.EndScreen == 0) {
			Image.color = new Color(defColor.r, defColor.g, defColor.b , 0);
		}
	}

	void Update() {
		if (!once && Time.time > WaitTime) {
			startTime = Time.time;
			once = true;
		} else if (once && GameManager.EndScreen == 0) {
			float t = (Time.time - startTime)/FadeInTime;
			float a = Mathf.SmoothStep(0, 1, t);
			Image.color = new Color(defColor.r, defColor.g, defColor.b, a);
		}
	}

}
