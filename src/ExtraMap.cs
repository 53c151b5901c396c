/*
 * A bonus-map button. It colours one star per star earned on levelToLoad, loads that level through
 * GameManager when clicked, and stays disabled until the linked campaign's star total reaches
 * requiredStars.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ExtraMap : MonoBehaviour {

	public int requiredStars;
	public int levelToLoad;
	public CampaingInfoPanel CmpgInfo;

	private int startLevel;
	private int endLevel;

	public Transform[] stars;
	public Color activeStarColor;
	public Color activeStarOutlineColor;

	private Button _button;
	private Text _text;

	private int _campaingSumStars;

	void Start() {
		_text = GetComponentInChildren<Text>();
		_button = GetComponent<Button>();
		SetStars(MapDatabase.LoadStars(levelToLoad));
		GetComponent<Button>().onClick.AddListener(() => {
			GameObject.Find("GameManager").GetComponent<GameManager>().LoadLevel(levelToLoad);
		});

		startLevel = CmpgInfo.startLevel;
		endLevel = CmpgInfo.endLevel;
		// The campaign total is read once in Start, so stars earned while this button exists are
		// not reflected in it.
		_campaingSumStars = MapDatabase.LoadStars(startLevel, endLevel);
	}

	void Update() {
		int StarsLeft = requiredStars - _campaingSumStars;

		if (StarsLeft > 0) {
			// While the requirement is not met the button shows progress, such as "14/20"; once it
			// is met, only the requirement is shown.
			_text.text = _campaingSumStars +  "/" + requiredStars;
			_button.interactable = false;
		} else {
			_text.text = requiredStars.ToString();
			_button.interactable = true;
		}


	}

	private void SetStars(int count) {
		// count must not exceed stars.Length. Each of the first count stars gets the active fill
		// and outline colours.
		for (int i = 0; i < count; i++) {
			stars[i].GetComponent<Image>().color = activeStarColor;
			stars[i].GetComponent<Outline>().effectColor = activeStarOutlineColor;
		}
	}

}
