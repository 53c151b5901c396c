// Stand-in for the ads SDK (UnityEngine.Advertisements) and its ad service: no ad is fetched or
// shown; Show logs the zone it would show.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool isSupported = true;
		public static bool allowPrecache;

		public static bool isReady(string zone) {
			return allowPrecache;
		}

		public static void Show(string zone) {
			Debug.Log("Advertisement shown: " + zone);
		}
	}
}
