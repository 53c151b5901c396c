/*
 * Initialises the Soomla store with the AndroidPurchases asset and buys the unlock goods for
 * campaigns 3 and 4 on request. The first instance is kept, and later ones remove this component.
 */
using System;
using UnityEngine;
using Soomla.Store;

public class StoreLogic : MonoBehaviour {

	
	private static StoreLogic instance;
	// Use this for initialization
	
	void Start () {
		if (instance == null) {
			instance = this;
		} else {
			Destroy(this);
		}

		// Subscribing first puts the handler in place before Initialize runs.
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		SoomlaStore.Initialize(new AndroidPurchases());


	}

	public void onSoomlaStoreInitialized() {
		Debug.Log("SoomlaStoreInitialized");
	}

	public void UnlockCampaing3() {
		PurchaseItem(AndroidPurchases.CAMPAING_3);
	}

	public void UnlockCampaing4() {
		PurchaseItem(AndroidPurchases.CAMPAING_4);

	}

	private void PurchaseItem(VirtualGood vg) {
		int balance = StoreInventory.GetItemBalance(vg.ItemId);
		
		Debug.Log("SOOMLA/UNITY wants to buy: " + vg.Name);
		
		try {
			// A failed purchase is only logged; the exception does not reach the caller.
			StoreInventory.BuyItem(vg.ItemId);
		} catch (Exception e) {
			
			Debug.LogError("SOOMLA/UNITY " + e.Message);
		}
	}


	
	public void RemoveItem () {
		
	}

}
