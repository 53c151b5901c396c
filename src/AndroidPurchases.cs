using Soomla.Store;

/// <summary>
/// The store's goods: the campaigns that are bought to unlock.
/// </summary>
public class AndroidPurchases : IStoreAssets {

	public static readonly VirtualGood CAMPAING_3 = new VirtualGood("Campaing 3", "campaing3");
	public static readonly VirtualGood CAMPAING_4 = new VirtualGood("Campaing 4", "campaing4");

	public VirtualGood[] GetGoods() {
		return new VirtualGood[] { CAMPAING_3, CAMPAING_4 };
	}
}
