// Stand-in for the store SDK (Soomla.Store) and its billing service: it keeps the goods and
// balances in memory, and billing always answers unpaid, so a purchase gives nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {

	public interface IStoreAssets {
		VirtualGood[] GetGoods();
	}

	public class VirtualGood {
		public string Name;
		public string ItemId;

		public VirtualGood(string name, string itemId) {
			Name = name;
			ItemId = itemId;
		}
	}

	public static class StoreEvents {
		public static Action OnSoomlaStoreInitialized;
	}

	public static class SoomlaStore {
		public static void Initialize(IStoreAssets storeAssets) {
			foreach (VirtualGood good in storeAssets.GetGoods()) {
				StoreInventory.goods.Add(good.ItemId);
			}
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}
	}

	public static class StoreInventory {
		internal static readonly HashSet<string> goods = new HashSet<string>();
		static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		public static int GetItemBalance(string itemId) {
			return balances.TryGetValue(itemId, out int balance) ? balance : 0;
		}

		public static void BuyItem(string itemId) {
			if (!goods.Contains(itemId)) {
				throw new ArgumentException("The store holds no item " + itemId);
			}
			Debug.Log("Billing: the purchase of " + itemId + " was not paid");
		}

		/// <summary>For a test's own call alone.</summary>
		public static void GiveItem(string itemId, int amount) {
			balances[itemId] = GetItemBalance(itemId) + amount;
		}

		internal static void Reset() {
			goods.Clear();
			balances.Clear();
			StoreEvents.OnSoomlaStoreInitialized = null;
		}
	}
}
