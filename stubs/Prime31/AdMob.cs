// A plain stand-in for the Prime31 AdMob plug-in: no ad service, it prints the ads it would show.
namespace Prime31 {
	public enum AdMobBanner { IABBanner }

	public enum AdMobLocation { BottomCenter }

	public static class AdMob {
		internal static bool interstitialReady;

		public static void createBanner(string phoneAdUnitId, string tabletAdUnitId, AdMobBanner type, AdMobLocation placement) {
			System.Console.WriteLine("AdMob: banner " + type + " at " + placement);
		}

		public static void requestInterstital(string phoneAdUnitId, string tabletAdUnitId) {
			System.Console.WriteLine("AdMob: interstitial requested");
			interstitialReady = true;
		}

		public static bool isInterstitalReady() {
			return interstitialReady;
		}

		public static void displayInterstital() {
			if (interstitialReady) {
				System.Console.WriteLine("AdMob: interstitial shown");
				interstitialReady = false;
			}
		}
	}
}
