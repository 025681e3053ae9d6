// Stand-ins (no-ops, global namespace) for: Prime31's Flurry analytics plug-in for Android (FlurryAndroid),
// Prime31's iAd plug-in (AdBinding: banners), and the Tapjoy plug-in (TapjoyPlugin, TapjoyViewType).
// Nothing is sent, shown or credited.

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool liveDataReporting, bool crashReporting) { }
	public static void onEndSession() { }
	public static void setUserID(string userId) { }
	public static void logEvent(string eventName) { }
}

public static class AdBinding
{
	public static void createAdBanner(bool bannerOnBottom) { }
	public static void destroyAdBanner() { }
}

public enum TapjoyViewType { }

public static class TapjoyPlugin
{
	public static void GetTapPoints() { }
	public static void SpendTapPoints(int points) { }
}
