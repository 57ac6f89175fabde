using System.IO;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
	// Serves ad.txt (when given) and ad.png from a folder of the test's own.
	static string[] ShowBanner(string link, bool image)
	{
		// Each call gets its own folder, so the runs built in one test do not share ad.txt or
		// ad.png.
		string folder = Directory.CreateTempSubdirectory().FullName;
		if (link != null) File.WriteAllText(Path.Combine(folder, "ad.txt"), link);
		if (image) File.WriteAllBytes(Path.Combine(folder, "ad.png"), new byte[] { 137, 80, 78, 71 });
		return new[] { "adserver=" + folder, "frames:1", "pause.OnPress:true", "notenough_getmore.OnClick", "frames:3" };
	}

	[Fact]
	public void BannerShowsTheServedImageAndOpensItsLink()
	{
		Host.Run(ShowBanner("https://ads.example/trucks", true));
		FutureAd ad = Get<FutureAd>("ad_banner");
		Assert.Equal("https://ads.example/trucks", ad.link_url);
		// The texture is named by the ad server address, not by the local folder.
		Assert.Equal("http://www.adserver.example/ad.png", ad.texture_to_set.mainTexture.name);
		Host.Run("ad_banner.OnClick");
		Assert.True(Logged("Application.OpenURL https://ads.example/trucks"));
	}

	[Fact]
	public void BannerRemovesItselfOnAnEmptyOrNonWebLinkOrAMissingFile()
	{
		// All four runs are built before any of them runs. PlayerLoop.Clear between runs keeps a
		// banner left from one run out of the next.
		string[][] runs = { ShowBanner("", true), ShowBanner("ftp://ads.example/trucks", true), ShowBanner(null, true), ShowBanner("http://ads.example/trucks", false) };
		foreach (string[] run in runs)
		{
			PlayerLoop.Clear();
			Host.Run(run);
			Assert.True(Active("getmorePanel"));
			Assert.False(Exists("ad_banner"));
		}
	}

	[Fact]
	public void LoadingSceneClearsTheFlagFetchesAnAdAndLoadsGameplay()
	{
		Host.Run("loadingmap=1", "frames:1", "CarMain.ReloadNewTruck", "frames:1");
		// ReloadNewTruck goes through LoadGameplay first. The ad is fetched on the next frame, and
		// showads stays 1 until the interstitial shows a frame later.
		Assert.Equal("LoadGameplay", Application.loadedLevelName);
		Host.Run("frames:1");
		Assert.Equal(new[] { 0, 1 }, new[] { Level.loadingmap, Level.showads });
		Assert.True(Logged("HZInterstitialAd.fetch default"));
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Host.Run("frames:1");
		Assert.True(Logged("HZInterstitialAd.show default"));
		Assert.Equal(0, Level.showads);
	}
}
