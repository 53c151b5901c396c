// The start: does the engine's part for the menu scene. It builds the objects the scene would
// hold, wires their fields as the scene would, runs frames, then plays a level.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene {
	public static GameManager Manager;
	public static MusicManager Music;
	public static TouchLogic MapCamera;
	public static CampaingSelect Select;
	/// <summary>
	/// Build fills these in campaign order, so index 0 holds campaign 1. Main prints them in that
	/// order after the frames run.
	/// </summary>
	public static CampaingInfoPanel[] Cards = new CampaingInfoPanel[4];

	public static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		// The child is parented before any component is added, so on an inactive parent its new
		// components stay asleep. A component added to a still-parentless object would run Awake
		// and OnEnable at once.
		go.transform.SetParent(parent.transform);
		return go;
	}

	public static Text Label(GameObject parent, string name, string text = "") {
		Text label = Child(parent, name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>Builds the scene's objects inactive, wires them, then activates them as a load would.</summary>
	public static void Build() {
		GameObject manager = new GameObject("GameManager");
		// The object is switched off before any component goes on. That way no Awake or OnEnable
		// runs until the end of Build, after the fields below are set.
		manager.SetActive(false);
		Manager = manager.AddComponent<GameManager>();
		manager.AddComponent<FacebookMedia>();
		manager.AddComponent<AddManager>();
		manager.AddComponent<OptionsManager>();
		Music = manager.AddComponent<MusicManager>();
		Music.audioSource = manager.AddComponent<AudioSource>();
		Music.MenuSong = new AudioClip { name = "Menu" };
		Music.GrassWorldSong = new AudioClip { name = "GrassWorld" };
		Music.DesertWorldSong = new AudioClip { name = "DesertWorld" };
		Music.MountainWorldSong = new AudioClip { name = "MountainWorld" };
		Child(manager, "Store").AddComponent<StoreLogic>();

		GameObject camera = new GameObject("MapCamera");
		camera.SetActive(false);
		camera.AddComponent<Camera>();
		MapCamera = camera.AddComponent<TouchLogic>();
		camera.transform.position = new Vector3(0, 4, -10);

		GameObject select = new GameObject("CampaingSelect");
		select.SetActive(false);
		Select = select.AddComponent<CampaingSelect>();
		Select.Selections = Child(select, "Selections");
		Select.Gampaings = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			Cards[i] = Card(select, i + 1);
			Select.Gampaings[i] = Cards[i].gameObject;
		}
		Cards[1].campaingUnlocked = 30;
		Cards[2].BuyToUnlock = true;
		Cards[3].BuyToUnlock = true;

		// Each SetActive wakes its whole tree in turn, so the manager's components get Awake and
		// OnEnable before the camera's and the campaign select's. Start waits for the first
		// Engine.Frame.
		manager.SetActive(true);
		camera.SetActive(true);
		select.SetActive(true);
	}

	static CampaingInfoPanel Card(GameObject parent, int campaing) {
		GameObject go = Child(parent, "Campaing" + campaing);
		CampaingInfoPanel card = campaing == 3 ? go.AddComponent<CampaingInfoMountainWorld>() : go.AddComponent<CampaingInfoPanel>();
		// Each campaign spans 20 levels: campaing 2 gives startLevel 2 × 20 − 19 = 21 and endLevel
		// 40.
		card.startLevel = campaing * 20 - 19;
		card.endLevel = campaing * 20;
		card.testLevels = new int[] { card.startLevel };
		card.background = go.AddComponent<Image>();
		card.Stars = Label(go, "Stars").gameObject;
		card.StarsProgress = Child(go, "StarsProgress");
		Child(card.StarsProgress, "Image").AddComponent<Image>();
		card.MapsProgress = Child(go, "MapsProgress");
		Child(card.MapsProgress, "Image").AddComponent<Image>();
		card.Time = Label(go, "Time").gameObject;
		card.Clicks = Label(go, "Clicks").gameObject;
		card.Locked = Label(go, "Locked").gameObject;
		card.LockedStar = Child(go, "LockedStar");
		card.Play = Label(go, "Play", "Play").gameObject;
		card.Test = Label(go, "Test", "Test").gameObject;
		card.Unlock = Label(go, "Unlock", "Unlock").gameObject;
		return card;
	}

	/// <summary>The texts a card shows.</summary>
	public static string Shows(CampaingInfoPanel card) {
		// Texts come depth first: the card's own components, then its children in the order Card
		// added them. A child that is switched off is skipped along with its subtree, so only the
		// shown labels appear.
		return string.Join(" | ", card.GetComponentsInChildren<Text>().Select(t => t.text));
	}
}

public static class Program {
	public static void Main() {
		MenuScene.Build();
		// The first frame runs Start and then Update on each live behaviour; the other nine frames
		// run Update alone.
		for (int frame = 0; frame < 10; frame++) {
			Engine.Frame();
		}
		foreach (CampaingInfoPanel card in MenuScene.Cards) {
			Console.WriteLine("Levels " + card.startLevel + "-" + card.endLevel + ": " + MenuScene.Shows(card));
		}

		// Sets the state to Game, makes 1 the loaded level and sends OnLevelWasLoaded to every
		// live behaviour at once. The frame after it lets their Update react before the printout.
		MenuScene.Manager.LoadLevel(1);
		Engine.Frame();
		Console.WriteLine("Level " + Application.loadedLevel + ": state " + GameManager.GetState()
			+ ", song " + MenuScene.Music.audioSource.clip.name + (MenuScene.Music.audioSource.isPlaying ? " playing" : " stopped"));
	}
}
