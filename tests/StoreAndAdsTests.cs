/*
 * Checks ads, the skip button and in-app purchases against the managers the menu scene builds,
 * reading results from the captured console log, the loaded level and the store inventory.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Soomla.Store;
using Xunit;

public class StoreAndAdsTests : EngineTest {

	[Fact]
	public void AddManagerPrecachesShowsTheAdAndSkipsTheLevel() {
		MenuScene.Build();
		Assert.True(Advertisement.allowPrecache);
		// A second AddManager removes its own component, so only one is kept.
		Assert.Null(Build<AddManager>(a => { }).gameObject.GetComponent<AddManager>());

		AddManager.LoadAddNormal();
		Assert.Contains("Advertisement shown: defaultZone", log.ToString());
		// Clearing the log makes the next check prove that the skip ad was shown, not the earlier
		// one.
		log.GetStringBuilder().Clear();
		MenuScene.Manager.LoadLevel(7);
		// The skip ad passes level 7 and loads level 8.
		AddManager.LoadAddSkipLevel();
		Assert.Contains("Advertisement shown: defaultZone", log.ToString());
		Assert.Equal(8, Application.loadedLevel);
		Assert.Equal(1, MapDatabase.LevelsUnlocked(7, 7));
	}

	[Fact]
	public void TheSkipButtonOpensOnceARewardedVideoIsReady() {
		MenuScene.Build();
		Button button = Build<DisableSkipButton>(b => { }, typeof(Button)).GetComponent<Button>();
		MenuScene.Manager.LoadLevel(6);
		Engine.Frame();
		// Level 6 has no star, so a ready rewarded video alone opens the button.
		Assert.True(button.interactable);
	}

	[Fact]
	public void StoreLogicLogsThatTheStoreIsInitialized() {
		MenuScene.Build();
		Engine.Frame();
		Assert.Contains("SoomlaStoreInitialized", log.ToString());
	}

	[Fact]
	public void UnlockingOpensTheStorePageOrBuysAndBillingAnswersUnpaid() {
		MenuScene.Build();
		MenuScene.Manager.GetComponentInChildren<StoreLogic>().UnlockCampaing3();
		// Before the first frame the store holds no items yet, so the purchase only logs an error.
		Assert.Contains("Error: SOOMLA/UNITY The store holds no item campaing3", log.ToString());

		// After a frame, campaign 2 opens the store page while 3 and 4 go to billing, which
		// reports both unpaid and leaves their balances at 0.
		Engine.Frame();
		MenuScene.Select.UnlockCampaing2();
		Assert.Equal(GameManager.StoreLink, Application.lastURL);
		MenuScene.Select.UnlockCampaing3();
		MenuScene.Select.UnlockCampaing4();
		Assert.Contains("purchase of campaing3 was not paid", log.ToString());
		Assert.Contains("purchase of campaing4 was not paid", log.ToString());
		Assert.Equal(0, StoreInventory.GetItemBalance("campaing3"));
		Assert.Equal(0, StoreInventory.GetItemBalance("campaing4"));
	}

	[Fact]
	public void TheMountainCardOpensOnlyOnceCampaing3IsOwned() {
		MenuScene.Build();
		CampaingInfoPanel card = MenuScene.Cards[2];
		Assert.Equal("Locked | Test | Unlock", MenuScene.Shows(card));
		StoreInventory.GiveItem("campaing3", 1);
		// Reloading the menu refreshes the card, now owned but with no progress: 0/60 and Maps
		// 0/20.
		MenuScene.Manager.LoadLevel(0);
		Assert.Equal("0/60 | Maps 0/20 | Play", MenuScene.Shows(card));

		// With BuyToUnlock off the card falls back to a star lock, 0 earned of the 90 set here.
		card.BuyToUnlock = false;
		card.campaingUnlocked = 90;
		MenuScene.Manager.LoadLevel(0);
		Assert.Equal("Locked 0/90 | Test", MenuScene.Shows(card));
	}
}
