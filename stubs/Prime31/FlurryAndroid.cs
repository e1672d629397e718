// A plain stand-in for the Flurry analytics plug-in for Android: no analytics service, it prints that a
// session started.
public static class FlurryAndroid {
	public static void onStartSession(string apiKey, bool initializeInAppPurchasing, bool enableTestAds) {
		System.Console.WriteLine("Flurry: session started");
	}
}
