/*
 * Checks the truck tab of the pause screen: upgrade steps add a pending cost that buying pays and
 * stores, appearance choices show on the preview before purchase, and the change-truck screen
 * buys, selects or refuses trucks. Pending costs live on the tab and are read through Tab; stored
 * levels and money are read back from Level.
 */
using UnityEngine;
using Xunit;

public class TruckTabTests : GameTest
{
	/// <summary>
	/// Shortcut to the pause screen's truck tab, whose pending costs the tests read.
	/// </summary>
	static TruckPause Tab { get { return Main.truckPause; } }

	[Fact]
	public void UpgradesCostTheirStepsAndBuyingStoresTheLevels()
	{
		Level.SetMoney(20000);
		// The two right tire steps and one left leave one net tire step, plus one transmission
		// step, for 10000.
		Paused("Truck_Btn.OnClick", "truckbtn_upgrade.OnClick", "truckbtn_tiresR.OnClick", "truckbtn_tiresR.OnClick", "truckbtn_transmissionR.OnClick", "truckbtn_tiresL.OnClick");
		Assert.Equal(10000, Tab.upgradeCost);
		Assert.Equal("10000$", Get<UILabel>("upgradeCostLabel").text);
		// Buying stores tires 2 and transmission 2, takes 10000, clears the pending cost and
		// updates the pause money label.
		Host.Run("buy_upgrades.OnClick");
		Assert.Equal(new[] { 2, 1, 2 }, new[] { Level.GetTruckTires(), Level.GetTruckEngine(), Level.GetTruckTransmission() });
		Assert.Equal(10000, Level.GetMoney());
		Assert.Equal(0, Tab.upgradeCost);
		Assert.Equal("10000$", Main.pauseMoney.text);
	}

	[Fact]
	public void UpgradeStepsStayBetweenTheSavedLevelAndMaxAndABuyNeedsACostAndTheMoney()
	{
		Level.SetTruckEngine(4);
		Level.SetMoney(4000);
		// A left step below the saved engine level 4 is ignored, so the cost stays 0 and the buy
		// neither spends nor opens the refusal panel.
		Paused("Truck_Btn.OnClick", "truckbtn_upgrade.OnClick", "truckbtn_engineL.OnClick", "buy_upgrades.OnClick");
		Assert.Equal(0, Tab.upgradeCost);
		Assert.False(Active("NotEnoughPanel"));
		// The second right step stops at the maximum, so only one step of 5000 is pending; with
		// 4000 the buy is refused.
		Host.Run("truckbtn_engineR.OnClick", "truckbtn_engineR.OnClick");
		Assert.Equal(5000, Tab.upgradeCost);
		Host.Run("buy_upgrades.OnClick");
		Assert.True(Active("NotEnoughPanel"));
		Assert.Equal(4, Level.GetTruckEngine());
		Assert.Equal(4000, Level.GetMoney());
		// Reopening the truck tab drops the pending cost.
		Host.Run("Truck_Btn.OnClick");
		Assert.Equal(0, Tab.upgradeCost);
	}

	[Fact]
	public void AppearancePicksShowOnThePreviewAndBuyingStoresThem()
	{
		Level.SetMoney(5000);
		Level.SetTruckLights(1);
		// The preview shows lights because level 1 is already saved.
		Paused("Truck_Btn.OnClick", "truckbtn_appearence.OnClick");
		Assert.True(Tab.sTruck.lights.activeSelf);
		// Toggling lights twice leaves them on, so only the bullbar adds to the 2000 cost.
		Host.Run("truckbtn_bullbar.OnClick", "truckbtn_lights.OnClick", "truckbtn_lights.OnClick");
		Assert.Equal(2000, Tab.appearenceCost);
		Assert.True(Tab.sTruck.bullbar.activeSelf && Tab.sTruck.lights.activeSelf);
		// Left from colour 0 wraps to 4, and two right steps wrap to 1; colour is stored at once
		// without buying.
		Host.Run("truckbtn_colorL.OnClick");
		Assert.Equal(4, Level.GetTruckColor());
		Host.Run("truckbtn_colorR.OnClick", "truckbtn_colorR.OnClick");
		Assert.Equal(1, Level.GetTruckColor());
		Host.Run("buy_appearence.OnClick");
		Assert.Equal(new[] { 1, 1, 3000 }, new[] { Level.GetTruckBullbar(), Level.GetTruckLights(), Level.GetMoney() });
		// With nothing pending a second buy takes no money.
		Host.Run("buy_appearence.OnClick");
		Assert.Equal(3000, Level.GetMoney());
	}

	[Fact]
	public void BuyingAnotherTruckPaysOwnsAndReloadsIntoIt()
	{
		Level.SetMoney(30000);
		Level.SetTruckEngine(3);
		// The truck is moved first to show that the reload keeps its position.
		Host.Run("frames:1", "velocity:5,0,0", "frames:10", "pause.OnPress:true", "Truck_Btn.OnClick", "truckbtn_change.OnClick", "truckbtn_nextTruck.OnClick");
		Assert.Equal("Yellow Truck", Get<UILabel>("nameLabel").text);
		Assert.Equal("25000$", Get<UILabel>("priceLabel").text);
		Vector3 at = Truck.transform.position;
		Host.Run("truckbtn_buyTruck.OnClick", "frames:3");
		// 30000 minus 25000 leaves 5000; the new truck is owned and selected, its engine starts at
		// 1, and time runs again.
		Assert.Equal(new[] { 5000, 1, 1, 1 }, new[] { Level.GetMoney(), Level.GetTruckOwned(1), Level.GetTruck(), Level.GetTruckEngine() });
		Assert.True(Logged("GPGSUnityPlugin.UnlockAchievement ACHIEVEMENT_ID_TRUCK_1"));
		Assert.Equal("truck1", Truck.gameObject.name);
		Assert.Equal(at, Truck.transform.position);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnOwnedTruckIsFreeTheSameTruckDoesNothingAndTooLittleMoneyIsRefused()
	{
		Level.SetMoney(1000);
		Level.SetTruckOwned(2, 1);
		// Buying the current truck does nothing and stays paused; previous from truck 0 wraps to
		// 12, which 1000 cannot buy.
		Paused("Truck_Btn.OnClick", "truckbtn_change.OnClick", "truckbtn_buyTruck.OnClick", "frames:1");
		Assert.Equal(0, Time.timeScale);
		Host.Run("truckbtn_prevTruck.OnClick", "truckbtn_buyTruck.OnClick");
		Assert.Equal(12, Main.changeTruck.curTruck);
		Assert.True(Active("NotEnoughPanel"));
		Assert.Equal(1000, Level.GetMoney());
		// Two steps forward reach truck 2, already owned, so it loads for free.
		Host.Run("notenough_close.OnClick", "truckbtn_nextTruck.OnClick", "truckbtn_nextTruck.OnClick");
		Assert.Equal("Owned", Get<UILabel>("priceLabel").text);
		Host.Run("truckbtn_buyTruck.OnClick", "frames:3");
		Assert.Equal(2, Level.GetTruck());
		Assert.Equal(1000, Level.GetMoney());
		Assert.Equal("truck2", Truck.gameObject.name);
	}
}
