/*
 * Drives the menu and game scenes through the shared engine and checks what a player sees:
 * campaign cards, extra maps, skip controls, in-game UI and music. Progress is written straight
 * into PlayerPrefs by Save, and the cards read it when built or refreshed, so whether a test saves
 * before or after MenuScene.Build decides what it sees. Levels group into campaigns of twenty,
 * starting at 1, 21 and 41, and level 0 is the menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameFlowTests : EngineTest {

	/// <summary>
	/// Writes stars, time, clicks and an unlock flag for every level from first to last inclusive,
	/// so Save(1, 10, ...) fills ten levels and a card sums ten entries.
	/// </summary>
	static void Save(int first, int last, int stars, float time, int clicks) {
		for (int level = first; level <= last; level++) {
			PlayerPrefs.SetInt("Stars" + level, stars);
			PlayerPrefs.SetFloat("Time" + level, time);
			PlayerPrefs.SetInt("Clicks" + level, clicks);
			PlayerPrefs.SetInt("Unlocked" + level, 1);
		}
	}

	/// <summary>
	/// Reads the fill of the bar's child named Image, which carries the ratio the card shows.
	/// </summary>
	static float Fill(GameObject progress) {
		return progress.transform.FindChild("Image").GetComponent<Image>().fillAmount;
	}

	[Fact]
	public void CardsShowTheirLockOrProgress() {
		// Ten levels at two stars give 20 of the 60 stars a twenty-level campaign can hold, so the
		// stars bar fills 20/60 = 1/3 and the maps bar 10/20 = 0.5.
		Save(1, 10, 2, 1, 1);
		MenuScene.Build();
		CampaingInfoPanel[] cards = MenuScene.Cards;
		Assert.Equal("20/60 | Maps 10/20 | Play", MenuScene.Shows(cards[0]));
		Assert.Equal(1f / 3, Fill(cards[0].StarsProgress), 4);
		Assert.Equal(0.5f, Fill(cards[0].MapsProgress));

		// The second card sets the 20 earned stars against its requirement of 30 and is greyed
		// out, while the fourth card shows Unlock, a lock that is bought rather than earned.
		Assert.Equal("Locked 20/30 | Test", MenuScene.Shows(cards[1]));
		Assert.True(cards[1].LockedStar.activeSelf);
		Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 1), cards[1].background.color);
		Assert.Equal("Locked | Test | Unlock", MenuScene.Shows(cards[3]));
	}

	[Fact]
	public void APassedCampaingShowsItsTimesAndClicks() {
		// Twenty levels at 1.25 seconds and 4 clicks each sum to Time 25 and Clicks 80, and with
		// every star earned these totals take the place of the Maps line.
		Save(1, 20, 3, 1.25f, 4);
		MenuScene.Build();
		Assert.Equal("60/60 | Time 25 | Clicks 80 | Play", MenuScene.Shows(MenuScene.Cards[0]));
		Assert.Equal(1f, Fill(MenuScene.Cards[0].StarsProgress));
	}

	[Fact]
	public void ACardShrinksTowardTheEdgesAndItsTestButtonLoadsATrialLevel() {
		MenuScene.Build();
		CampaingInfoPanel card = MenuScene.Cards[1];
		// Scale follows the card's position: at x = 0 it is 0.75, and a frame at x = 540 that
		// follows one at x = 1000 gives 0.81.
		card.transform.position = new Vector3(0, 0, 0);
		Engine.Frame();
		Assert.Equal(0.75f, card.transform.localScale.x);
		card.transform.position = new Vector3(1000, 0, 0);
		Engine.Frame();
		card.transform.position = new Vector3(540, 0, 0);
		Engine.Frame();
		Assert.Equal(0.81f, card.transform.localScale.x, 4);

		// The second card's test button loads level 21, the first level after the first campaign's
		// twenty, and puts the game into the Game state.
		card.TestLevel();
		Assert.Equal(21, Application.loadedLevel);
		Assert.Equal(State.Game, GameManager.GetState());
	}

	[Fact]
	public void PlayGampaingOpensACampaingAndResetUIBringsTheSelectionBack() {
		MenuScene.Build();
		CampaingSelect select = MenuScene.Select;
		// ResetUI hides the cards and brings back the campaign selection.
		select.ResetUI();
		Assert.False(MenuScene.Cards[0].gameObject.activeSelf);
		Assert.True(select.Selections.activeSelf);

		// Saved after the menu was built, so these numbers show only because PlayGampaing
		// refreshes the card: 20 levels × 2 seconds gives Time 40 and 20 × 3 clicks gives Clicks
		// 60.
		Save(1, 20, 1, 2, 3);
		select.PlayGampaing(0);
		Assert.False(select.Selections.activeSelf);
		Assert.Equal("20/60 | Time 40 | Clicks 60 | Play", MenuScene.Shows(MenuScene.Cards[0]));
	}

	[Fact]
	public void AnExtraMapOpensAtItsRequiredStars() {
		MenuScene.Build();
		// Level 3 holds two stars, enough for the map that needs 2 but not for the one that needs
		// 5.
		PlayerPrefs.SetInt("Stars3", 2);
		Color gold = new Color(1, 0.8f, 0, 1);
		Func<int, ExtraMap> extra = required => Build<ExtraMap>(map => {
			MenuScene.Label(map.gameObject, "Stars");
			map.stars = new Transform[3];
			for (int i = 0; i < 3; i++) {
				map.stars[i] = MenuScene.Child(map.gameObject, "Star").transform;
				map.stars[i].gameObject.AddComponent<Image>();
				map.stars[i].gameObject.AddComponent<Outline>();
			}
			map.requiredStars = required;
			map.levelToLoad = 3;
			map.CmpgInfo = MenuScene.Cards[0];
			map.activeStarColor = gold;
		}, typeof(Button));
		ExtraMap closed = extra(5), open = extra(2);
		Engine.Frame();
		Assert.Equal("2/5", closed.GetComponentInChildren<Text>().text);
		Assert.False(closed.GetComponent<Button>().interactable);
		Assert.Equal("2", open.GetComponentInChildren<Text>().text);
		Assert.True(open.GetComponent<Button>().interactable);
		// With two stars the first two of the three star images turn gold and the third keeps its
		// colour.
		Assert.Equal(gold, open.stars[1].GetComponent<Image>().color);
		Assert.NotEqual(gold, open.stars[2].GetComponent<Image>().color);

		// Clicking the open map loads its levelToLoad.
		open.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void WithoutAnAdTheSkipButtonNeedsAStarOnTheLevel() {
		// No menu scene is built here, so only a saved star on the level opens the button, unlike
		// the store test where level 6 opens without one.
		GameManager manager = Build<GameManager>(m => { });
		Button button = Build<DisableSkipButton>(b => { }, typeof(Button)).GetComponent<Button>();
		PlayerPrefs.SetInt("Stars5", 1);
		manager.LoadLevel(5);
		Engine.Frame();
		Assert.True(button.interactable);
		manager.LoadLevel(6);
		Engine.Frame();
		Assert.False(button.interactable);
	}

	[Fact]
	public void ASkipPassesTheLevelAndLoadsTheNextWhileSkipsAreLeft() {
		GameManager manager = Build<GameManager>(m => { });
		Text label = Build<SkipsLeft>(s => { }, typeof(Text)).GetComponent<Text>();
		// Outside a level the counter hides itself.
		Engine.Frame();
		Assert.False(label.gameObject.activeSelf);

		manager.LoadLevel(5);
		// One skip passes level 5 and moves on to 6, and the counter, shown again, then reads 2.
		GameManager.SkipLevelResult();
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal(1, MapDatabase.LevelsUnlocked(5, 5));
		label.gameObject.SetActive(true);
		Engine.Frame();
		Assert.Equal("Skips Left:2", label.text);

		// With no skips left the call changes nothing: level 6 stays loaded and is not passed.
		PlayerPrefs.SetInt("SkipsLeft", 0);
		GameManager.SkipLevelResult();
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal(0, MapDatabase.LevelsUnlocked(6, 6));
	}

	[Fact]
	public void BlocksLeftAndHideUIFollowTheGameState() {
		GameManager manager = Build<GameManager>(m => { });
		Text blocks = Build<BlocksLeft>(b => b.text = "Blocks 4", typeof(Text)).GetComponent<Text>();
		// HideWhenState is a set of flags, so one HideUI covers both Game and Pause.
		HideUI hide = Build<HideUI>(h => h.HideWhenState = State.Game | State.Pause, typeof(Text), typeof(Image));
		manager.LoadLevel(1);
		Engine.Frame();
		Assert.Equal("Blocks 4", blocks.text);
		Assert.All(hide.GetComponents<MaskableGraphic>(), g => Assert.False(g.enabled));
		// Back on the menu at level 0, the block text is cleared and the hidden graphics come
		// back.
		manager.LoadLevel(0);
		Engine.Frame();
		Assert.Equal("", blocks.text);
		Assert.All(hide.GetComponents<MaskableGraphic>(), g => Assert.True(g.enabled));
	}

	[Fact]
	public void TheCampaingsSongPlaysWhenTheCampaingChanges() {
		MenuScene.Build();
		AudioSource source = MenuScene.Music.audioSource;
		GameManager manager = MenuScene.Manager;
		// Each campaign has its own clip, and levels 1 and 2 share one, so the stopped source is
		// not restarted when moving between them.
		manager.LoadLevel(1);
		Assert.Equal("GrassWorld", source.clip.name);
		Assert.True(source.isPlaying);
		source.Stop();
		manager.LoadLevel(2);
		Assert.False(source.isPlaying);
		manager.LoadLevel(21);
		Assert.Equal("DesertWorld", source.clip.name);
		manager.LoadLevel(41);
		Assert.Equal("MountainWorld", source.clip.name);
		manager.LoadLevel(0);
		Assert.Equal("Menu", source.clip.name);

		// A disabled source is turned back on and restarted within one frame.
		source.enabled = false;
		Engine.Frame();
		Assert.True(source.enabled && source.isPlaying);
		// Only one MusicManager is kept: the second one removes its own component.
		MusicManager second = Build<MusicManager>(m => m.audioSource = m.GetComponent<AudioSource>(), typeof(AudioSource));
		Assert.Null(second.gameObject.GetComponent<MusicManager>());
	}
}
