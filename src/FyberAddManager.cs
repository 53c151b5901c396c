/*
 * Shows an ad at the placement named by AddManager.defaultAddPlacement.
 */
using UnityEngine.Advertisements;

public static class FyberAddManager {

	public static void InitAndShowNormalAdd() {
		Advertisement.Show(AddManager.defaultAddPlacement);
	}
}
