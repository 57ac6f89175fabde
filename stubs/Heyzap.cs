// Stand-in for the Heyzap ads plug-in (not the service): it records each request; no ad is shown.
public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options) { StandIns.Record("HeyzapAds.start"); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { StandIns.Record("HZInterstitialAd.show " + tag); }

	public static void fetch(string tag) { StandIns.Record("HZInterstitialAd.fetch " + tag); }
}
