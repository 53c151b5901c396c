/*
 * Fills a campaign card from the progress MapDatabase has saved for the inclusive level range
 * startLevel..endLevel. updateInfo runs on Start, OnEnable and level load: it first caches the
 * Text components, then asks the virtual IsLocked. A locked card is greyed by LockedCard and
 * labelled by IsLocked itself. Otherwise one of two layouts is shown: a finished campaign with
 * stars, total time and clicks, or an unfinished one with star and map progress bars. Update
 * scales the card by its horizontal screen position and refreshes it each frame while
 * IsCampaingUnlocked returns true.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampaingInfoPanel : MonoBehaviour {
	public bool BuyToUnlock;
	public int campaingUnlocked;
	public int startLevel;
	public int endLevel;
	public int[] testLevels;
	public GameObject Stars;
	public GameObject StarsProgress;
	public GameObject Time;
	public GameObject MapsProgress;
	public GameObject Clicks;
	public GameObject Locked;
	public GameObject LockedStar;
	public GameObject Play;
	public GameObject Test;
	public GameObject Unlock;
	public Image background;
	
	protected Text _starsText;
	protected Text _timeText;
	protected Text _clicksText;
	protected Text _lockedText;

	/// <summary>
	/// The card's scale, which Update keeps within 0.75..1. It starts at 1, and while the card is
	/// in the middle third of the screen it keeps its last value.
	/// </summary>
	private float _sizeX = 1;
	
	// Use this for initialization
	void Start() {
		updateInfo();
	}
	
	void OnLevelWasLoaded() {
		updateInfo();
	}
	
	void OnEnable() {
		updateInfo();
	}
	
	protected void updateInfo() {
		// The Text references are fetched here rather than only in Start because OnEnable runs
		// before Start, and IsLocked and LockedCard already need them.
		_starsText = Stars.GetComponent<Text>();
		_timeText = Time.GetComponent<Text>();
		_clicksText = Clicks.GetComponent<Text>();
		_lockedText = Locked.GetComponent<Text>();
		
		// A locked card has already been set up by IsLocked, so the progress layout is skipped.
		if (IsLocked()) {
			return;
		}
		
		// The campaign counts as finished once every level in the inclusive range is unlocked; for
		// example, startLevel 1 and endLevel 20 needs LevelsUnlocked of at least 20.
		if (MapDatabase.LevelsUnlocked(startLevel, endLevel) >= (endLevel - startLevel + 1)) {
			//Unlocked
			StarsProgress.SetActive(true);
			// The fill is earned stars over the maximum of three per level: 45 stars over 20
			// levels gives 45/60 = 0.75. The float cast keeps this from being integer division,
			// which would give 0.
			StarsProgress.transform.FindChild("Image").GetComponent<Image>().fillAmount = (float)MapDatabase.LoadStars(startLevel, endLevel) / ((endLevel - startLevel + 1) * 3);
			
			MapsProgress.SetActive(false);
			
			
			
			_starsText.gameObject.SetActive(true);
			_starsText.text = MapDatabase.LoadStars(startLevel, endLevel) + "/" + ((endLevel - startLevel + 1) * 3);
			
			_timeText.gameObject.SetActive(true);
			// The format 0.### shows up to three decimals and drops trailing zeros, so 12.500
			// prints as "Time 12.5".
			_timeText.text = "Time " + string.Format("{0:0.###}", MapDatabase.LoadTimes(startLevel, endLevel));
			_timeText.alignment = TextAnchor.MiddleLeft;
			
			_clicksText.gameObject.SetActive(true);
			_clicksText.text = "Clicks " + MapDatabase.LoadClicks(startLevel, endLevel);
			
			_lockedText.gameObject.SetActive(false);

			LockedStar.gameObject.SetActive(false);
			Play.SetActive(true);
			Test.SetActive(false);
			Unlock.SetActive(false);

			background.color = new Color(1, 1, 1, 1);
			
		} else {
			//Not done
			StarsProgress.SetActive(true);
			StarsProgress.transform.FindChild("Image").GetComponentInChildren<Image>().fillAmount = (float)MapDatabase.LoadStars(startLevel, endLevel) / ((endLevel - startLevel + 1) * 3);
			
			MapsProgress.SetActive(true);
			// The map bar fill is unlocked levels over level count; for example, 7 of 20 gives
			// 0.35.
			MapsProgress.transform.FindChild("Image").GetComponentInChildren<Image>().fillAmount = (float)MapDatabase.LevelsUnlocked(startLevel, endLevel) / (endLevel - startLevel + 1);
			
			_starsText.gameObject.SetActive(true);
			_starsText.text = MapDatabase.LoadStars(startLevel, endLevel) + "/" + ((endLevel - startLevel + 1) * 3);
			
			_timeText.gameObject.SetActive(true);
			// The time text is reused here to show the map count, such as "Maps 7/20", and it is
			// centred instead of left-aligned.
			_timeText.text = "Maps " + MapDatabase.LevelsUnlocked(startLevel, endLevel) + "/" + (endLevel - startLevel + 1);
			_timeText.alignment = TextAnchor.MiddleCenter;
			
			_clicksText.gameObject.SetActive(false);
			_lockedText.gameObject.SetActive(false);
			
			LockedStar.gameObject.SetActive(false);
			Play.SetActive(true);
			Test.SetActive(false);
			Unlock.SetActive(false);

			// Restores full colour, undoing the grey tint that LockedCard sets.
			background.color = new Color(1, 1, 1, 1);

		}
	}
	
	/// <summary>
	/// The star lock applies when the total stars across levels 1..1000 are fewer than
	/// campaingUnlocked. In this base version, any BuyToUnlock card is reported as locked with the
	/// Unlock button shown, whatever the player owns.
	/// </summary>
	protected virtual bool IsLocked() {
		if (!BuyToUnlock && MapDatabase.LoadStars(1, 1000) < campaingUnlocked) {
			LockedCard();
			_lockedText.gameObject.SetActive(true);
			_lockedText.text = "Locked " + MapDatabase.LoadStars (1, 1000) + "/" + campaingUnlocked;
			LockedStar.gameObject.SetActive(true);
			Unlock.SetActive(false);

			return true;
		} else if (BuyToUnlock){ 
			LockedCard();
			_lockedText.gameObject.SetActive(true);
			_lockedText.text = "Locked";
			Unlock.SetActive(true);
			return true;
		}
		
		return false;
	}
	
	protected virtual bool IsCampaingUnlocked() {
		return false;
	}
	
	/// <summary>
	/// Hides all progress elements and Play, shows Test and greys the background. The caller then
	/// sets the lock text and the Unlock button.
	/// </summary>
	protected void LockedCard() {
		StarsProgress.SetActive(false);
		MapsProgress.SetActive(false);
		_starsText.gameObject.SetActive(false);
		_timeText.gameObject.SetActive(false);
		_clicksText.gameObject.SetActive(false);
		Play.SetActive(false);
		Test.SetActive(true);

		background.color = new Color(0.7f, 0.7f, 0.7f, 1);
	}

	protected void Update() {
		if (transform.position.x < Screen.width * 0.33f) {
			// In the left third the card shrinks as it moves left of the 25% mark: with a screen
			// width of 1000 and x = 100, the size is 1 - (250 - 100) * 0.001 = 0.85.
			_sizeX = 1f - (Screen.width * 0.25f - transform.position.x) * 0.001f;
		}
		if (transform.position.x > Screen.width * 0.66f) {
			// The right third mirrors this around the 75% mark: a width of 1000 and x = 900 gives
			// 1 + (750 - 900) * 0.001 = 0.85.
			_sizeX = 1f + (Screen.width * 0.75f - transform.position.x) * 0.001f;
		}

		// Values above 1, such as x = 300 in the left third, are clamped, and far-off cards never
		// go below three quarters.
		if (_sizeX > 1f)
			_sizeX = 1f;
		if (_sizeX < 0.75f)
			_sizeX = 0.75f;


		transform.localScale = new Vector3(_sizeX, _sizeX, 1);

		// The base IsCampaingUnlocked returns false, so only an override makes the card refresh
		// every frame.
		if (IsCampaingUnlocked()) {
			updateInfo();
		}
	}
	
	public void TestLevel() {
		// Stores this card's testLevels in the static GameManager.testLevels before TestLevel is
		// called on the object named GameManager.
		GameManager.testLevels = testLevels;
		GameObject.Find("GameManager").GetComponent<GameManager>().TestLevel();
	}
}
