/*
 * Overrides the card's lock check. A card with BuyToUnlock set stays locked only while the store
 * balance of the campaing3 item is zero, so owning that item unlocks the card. The star-count lock
 * works as in the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampaingInfoMountainWorld : CampaingInfoPanel {

	const string UNLOCKCAMPAINGID = "campaing3";

	protected override bool IsLocked() {
		if (!BuyToUnlock && MapDatabase.LoadStars(1, 1000) < campaingUnlocked) {
			LockedCard();
			Locked.gameObject.SetActive(true);
			_lockedText.text = "Locked " + MapDatabase.LoadStars (1, 1000) + "/" + campaingUnlocked;
			Unlock.SetActive(false);
			return true;
		} else if (BuyToUnlock && Soomla.Store.StoreInventory.GetItemBalance(UNLOCKCAMPAINGID) == 0) {
			LockedCard();
			Locked.gameObject.SetActive(true);
			_lockedText.text = "Locked";
			Unlock.SetActive(true);
			return true;
		}

		return false;
	}
}
