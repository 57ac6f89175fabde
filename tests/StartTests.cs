/*
 * Checks what happens when a scene starts: where the truck is placed from saved values, which job
 * marks, controls, snow and ads are shown, and how a destination city and dock map to a delivery
 * point index. Each test seeds Level values or Host.Run settings, runs frames, then checks the
 * truck, objects and the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void NewArrivalPlacesTheSavedTruckAtTheEntryPointWithItsJob()
	{
		// Entry point 2 sets the truck's pose, dock 1 activates unload1 rather than unload0, and
		// city 3 dock 1 selects delivery point 5.
		Host.Run("map=3", "entrypoint=2", "destcity=3", "destdock=1", "trailerid=trailer1", "truckfuel=40", "truckdamage=80", "truckfatigue=700", "showads=1", "frames:2");
		Assert.Equal("truck0", Truck.gameObject.name);
		Assert.Equal(Host.Find("EntryPoint2").transform.position, Truck.transform.position);
		Assert.Equal(Host.Find("EntryPoint2").transform.rotation, Truck.transform.rotation);
		Assert.Equal(new[] { 40f, 80, 700 }, new[] { Truck.restFuel, Truck.damageLevel, Truck.fatigueSeconds });
		Assert.True(Active("unload1"));
		Assert.False(Active("unload0"));
		Assert.True(Truck.trailerAttached && Truck.cj.connectedBody == Get<Rigidbody>("trailer1"));
		Assert.True(Main.minimap_delivery.gameObject.activeSelf);
		Assert.Equal(Main.delivery_points[5].position.x, Main.lineRenderer.GetPosition(1).x);
		Assert.Equal(2, Main.traffics.Length);
		// showads=1 shows the interstitial after the billing and ads startup calls, and the flag
		// then drops to 0.
		Assert.Equal(new[] { "GoogleIAB.init", "GoogleIAB.queryInventory 2sute,5sute,ads,trucks: nothing owned", "HeyzapAds.start", "HZInterstitialAd.show default" }, StandIns.log);
		Assert.Equal(0, Level.showads);
	}

	[Fact]
	public void LoadedGamePutsTheTruckAtTheSavedPose()
	{
		Level.SetTruckCoords(12, 1, -30);
		Level.SetTruckRot(0, 0.6f, 0, 0.8f);
		// A saved game takes the stored coordinates and rotation instead of an entry point.
		Host.Run("savegame=true", "truckfuel=55", "truckdamage=70", "truckfatigue=900", "frames:1");
		Assert.Equal(new Vector3(12, 1, -30), Truck.transform.position);
		Assert.Equal(new Quaternion(0, 0.6f, 0, 0.8f), Truck.transform.rotation);
		Assert.Equal(new[] { 55f, 70, 900 }, new[] { Truck.restFuel, Truck.damageLevel, Truck.fatigueSeconds });
	}

	[Fact]
	public void FirstStartAtTheSpawnPointGivesTheStartingMoneyTruckAndTutorial()
	{
		// A first start at the spawn point grants the starting money, marks truck 0 owned and
		// opens tutorial image 0; with no job no unload mark shows.
		Host.Run("spawnpoint=true", "frames:1");
		Assert.Equal(Host.Find("SpawnPoint").transform.position, Truck.transform.position);
		Assert.Equal(901230123, Level.GetMoney());
		Assert.Equal(1, Level.GetTruckOwned(0));
		Assert.True(Main.tutActive && Active("tutorial_panel") && Active("tut0_img"));
		Assert.False(Active("unload0"));
	}

	[Fact]
	public void DrivingModeChoosesTheControlsAndAMogaHidesThemAll()
	{
		// Mode 1 shows the left and right buttons with the wheel script off, mode 2 turns the
		// wheel script on instead, and a connected controller hides both.
		Host.Run("drivingmode=1", "frames:1");
		Assert.True(Active("left") && Active("right"));
		Assert.False(Main.swheelScript.enabled);
		PlayerLoop.Clear();
		Host.Run("drivingmode=2", "frames:1");
		Assert.False(Active("left") || Active("right"));
		Assert.True(Main.swheelScript.enabled);
		PlayerLoop.Clear();
		Host.Run("mogaconnected=true", "frames:1");
		Assert.False(Active("left") || Active("right") || Main.swheelScript.enabled);
	}

	[Fact]
	public void SnowFallsOnlyOnTheSnowyMapsAndFollowsTheTruck()
	{
		// On map 27 the snow follows the truck, 0.2 behind it along x; map 24 has none.
		Host.Run("map=27", "frames:1", "velocity:10,0,0", "frames:2");
		Assert.Equal(Truck.transform.position.x - 0.2f, Host.Find("FX_Snow").transform.position.x, 3);
		PlayerLoop.Clear();
		Host.Run("map=24", "frames:1");
		Assert.False(Exists("FX_Snow"));
	}

	[Fact]
	public void PremiumAdsSkipTheInterstitial()
	{
		// With premium ads the interstitial is skipped and the showads flag stays 1.
		Level.SetPremiumAds(1);
		Host.Run("showads=1", "frames:1");
		Assert.DoesNotContain("HZInterstitialAd.show default", StandIns.log);
		Assert.Equal(1, Level.showads);
	}

	[Fact]
	public void DeliveryIndexTakesTwoPointsPerCityInTheCityOrder()
	{
		// Each row is destination city, dock, expected index: city 1 dock 1 gives 1, city 11 dock
		// 0 gives 20, city 12 dock 1 gives 0.
		int[,] cases = { { 1, 1, 1 }, { 11, 0, 20 }, { 23, 1, 23 }, { 26, 0, 24 }, { 28, 1, 27 }, { 12, 1, 0 } };
		for (int i = 0; i < cases.GetLength(0); i++)
		{
			Level.SetDestCity(cases[i, 0]);
			Level.SetDestDock(cases[i, 1]);
			Assert.Equal(cases[i, 2], new CarMain().GetDeliveryIndex());
		}
	}
}
