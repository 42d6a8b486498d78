// Stands in for the ChartBoost ad plug-in: it shows no ad.
public static class ChartBoostAndroid {
	public static void init(string id, string signature) { }
	public static void onStart() { }
	public static void cacheInterstitial(string location) { }
	public static void showInterstitial(string location) { System.Console.WriteLine("ad: interstitial"); }
}
