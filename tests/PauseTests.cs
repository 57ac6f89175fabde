/*
 * Checks the pause screen: pausing stops time and swaps the driving view for the map, the tabs
 * switch panels, and the buttons on it save, rescue, leave to the menu, buy, share and close
 * tutorials. Each test seeds Level values, sends commands through Host.Run or the Paused helper,
 * then checks time scale, active objects, labels, Level values and the logged calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
	[Fact]
	public void PauseStopsTimeAndShowsTheMapUntilResume()
	{
		Level.SetMoney(1234);
		// Pausing sets the time scale to 0 and replaces the dashboard, day-night object and main
		// camera with the map panel and map camera.
		Host.Run("trailerid=trailer1", "frames:1", "pause.OnPress:true");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("PausePanel") && Active("mapPanel") && Active("camera_map") && Active("delivery_map"));
		Assert.False(Active("DashboardPanel") || Active("dayNight") || Active("MainCamera"));
		Assert.Equal("1234$", Main.pauseMoney.text);
		Assert.Equal("Jobs Done: [00CC00]0[-]", Main.jobsDone.text);
		// The player's map marker keeps the truck's x and z but sits at height 200.
		Assert.Equal(new Vector3(Truck.transform.position.x, 200, Truck.transform.position.z), Main.player_map.position);
		// The truck tab is opened first so there is a preview truck for resume to remove.
		Host.Run("Truck_Btn.OnClick", "Resume_Btn.OnClick", "frames:1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("PausePanel") || Exists("preview truck0"));
		Assert.True(Active("DashboardPanel") && Active("MainCamera"));
	}

	[Fact]
	public void EscapeResumesWithTheTuningAndKeepsTheInteriorViewBare()
	{
		// Escape toggles the pause: the first press pauses, the second below resumes.
		Host.Run("frames:1", "key:Escape");
		Assert.True(Main.pause && Time.timeScale == 0);
		// With the interior view on, resuming leaves the dashboard hidden, and engine level 3 set
		// while paused is applied, giving a tuned motor force of 3600.
		Main.interiorCam = true;
		Level.SetTruckEngine(3);
		Host.Run("key:Escape");
		Assert.False(Main.pause || Active("DashboardPanel"));
		Assert.Equal(3600, Truck.tunedMotorForce, 1);
	}

	[Fact]
	public void SaveGameStoresThePoseAndStateAndShowsTheMark()
	{
		// Fifty frames at velocity 10 along z move the truck before the save.
		Host.Run("frames:1", "velocity:0,0,10", "frames:50");
		Truck.fatigueSeconds = 600;
		Host.Run("pause.OnPress:true", "SaveGame_Btn.OnClick");
		Assert.Equal(Truck.transform.position, Level.GetTruckCoords());
		Assert.Equal(Truck.transform.rotation, Level.GetTruckRot());
		// The saved distance is the truck's distance divided by 1000; 0.01 here means the truck's
		// distance is 10.
		Assert.Equal(Truck.distance / 1000, Level.GetDistance());
		Assert.Equal(0.01f, Level.GetDistance(), 4);
		Assert.Equal(600, Level.GetTruckFatigue());
		Assert.Equal(Main.dayNight.timeInHours, Level.GetGameTime());
		// The save mark is still shown after 45 more frames and is hidden once 10 further frames
		// pass.
		Assert.True(Active("circle"));
		Host.Run("frames:45");
		Assert.True(Active("circle"));
		Host.Run("frames:10");
		Assert.False(Active("circle"));
	}

	[Fact]
	public void PauseTabsShowOnePanelAndColourOneButton()
	{
		Level.SetJobsDone(3);
		// Switching to the stats tab hides the map panel and map camera and gives the active
		// colour to the stats button and the base colour to the map button.
		Paused("Stats_Btn.OnClick");
		Assert.True(Active("statsPanel"));
		Assert.False(Active("mapPanel") || Active("camera_map"));
		Assert.Equal(Main.activeColor, Main.statsBtn.defaultColor);
		Assert.Equal(Main.baseColor, Main.mapBtn.shownColor);
		Assert.Equal("3", Get<UILabel>("jobsLabel").text);
		Host.Run("Truck_Btn.OnClick");
		Assert.True(Active("truckPanel") && Active("panelInfo") && Exists("preview truck0"));
		Assert.False(Active("statsPanel"));
		// The truck tab shows the current truck, truck 0, under the name "6 Wheeler".
		Assert.Equal("6 Wheeler", Get<UILabel>("infoName").text);
		// The frame lets the destroyed preview truck actually disappear before Exists is checked.
		Host.Run("Help_Btn.OnClick", "frames:1");
		Assert.True(Active("helpPanel"));
		Assert.False(Active("truckPanel") || Exists("preview truck0"));
	}

	[Fact]
	public void NotEnoughPanelClosesBackToAPreviewOrOpensGetMore()
	{
		// One tire step is bought with no money, so the refusal panel opens and the preview truck
		// is removed while it shows.
		Paused("Truck_Btn.OnClick", "truckbtn_upgrade.OnClick", "truckbtn_tiresR.OnClick", "buy_upgrades.OnClick", "frames:1");
		Assert.True(Active("NotEnoughPanel"));
		Assert.False(Exists("preview truck0"));
		// Closing the refusal panel brings the preview back and sets the tab's Truck again.
		Host.Run("notenough_close.OnClick");
		Assert.False(Active("NotEnoughPanel"));
		Assert.True(Exists("preview truck0"));
		Assert.NotNull(Main.truckPause.Truck);
		// Get more closes both the refusal panel and the truck tab and opens its own panel.
		Host.Run("buy_upgrades.OnClick", "notenough_getmore.OnClick");
		Assert.True(Active("getmorePanel"));
		Assert.False(Active("NotEnoughPanel") || Active("truckPanel"));
	}

	[Fact]
	public void RescueCostsAndReloadsAtTheFirstEntryPoint()
	{
		Level.SetMoney(500);
		// Rescue with 500 leaves -1500, so it costs 2000 and can push money below zero; the truck
		// reloads at EntryPoint1 despite entry point 3 being saved, and time runs again.
		Host.Run("entrypoint=3", "frames:1", "velocity:4,0,0", "frames:5", "pause.OnPress:true", "Rescue_Btn.OnClick", "frames:3");
		Assert.Equal(-1500, Level.GetMoney());
		Assert.Equal(Host.Find("EntryPoint1").transform.position, Truck.transform.position);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MainMenuEndsTheRunAtTheLoadingScene()
	{
		// Going to the main menu loads the loading scene, clears the load-game flag and restores
		// the time scale.
		Assert.False(Host.Run("loadgame=1", "frames:1", "pause.OnPress:true", "MainMenu_Btn.OnClick", "frames:1", "print:CarMain"));
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal(0, Level.loadGame);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void StoreButtonsAskBillingWhichAnswersUnpaid()
	{
		// Each store button logs one purchase request answered unpaid and restore logs an
		// inventory query; Skip(3) passes over the three calls logged at startup, and nothing is
		// credited.
		Paused("Btn_200000.OnClick", "Btn_500000.OnClick", "Btn_unlock_trucks.OnClick", "Btn_remove_ads.OnClick", "Btn_restore_purchase.OnClick", "frames:1");
		Assert.Equal(new[] { "GoogleIAB.purchaseProduct 2sute: unpaid", "GoogleIAB.purchaseProduct 5sute: unpaid", "GoogleIAB.purchaseProduct trucks: unpaid", "GoogleIAB.purchaseProduct ads: unpaid", "GoogleIAB.queryInventory 2sute,5sute,ads,trucks: nothing owned" }, StandIns.log.Skip(3));
		Assert.Equal(0, Level.GetMoney());
		Assert.Equal(0, Level.GetPremiumAds());
		Assert.Equal(0, Level.GetTruckOwned(12));
	}

	[Fact]
	public void TutorialStepsAndClosesAndTheMogaPictureCloses()
	{
		// Next moves the tutorial from image 0 to image 1 and clears tutActive while the panel
		// stays open.
		Host.Run("spawnpoint=true", "frames:1", "tut_next.OnClick");
		Assert.False(Active("tut0_img") || Main.tutActive);
		Assert.True(Active("tut1_img") && Active("tutorial_panel"));
		Host.Run("tut_close.OnClick");
		Assert.False(Active("tutorial_panel"));
		PlayerLoop.Clear();
		// A connected pro controller shows its own picture instead of tutorial image 0 and sets
		// tutActive until its close button is pressed.
		Host.Run("mogaconnected=true", "mogapro=true", "frames:1");
		Assert.True(Active("moga_pro_img") && Main.tutActive);
		Assert.False(Active("moga_pocket_img") || Active("tut0_img"));
		Host.Run("tut_close_moga.OnClick");
		Assert.False(Active("moga_pro_img") || Main.tutActive);
	}

	[Fact]
	public void ShareOpensTheAddressWithTheJobsDone()
	{
		// The count 7 is placed URL-encoded into each share message; entries 3 to 5 follow the
		// three startup entries.
		Level.SetJobsDone(7);
		Paused("share_tw.OnClick", "share_fb.OnClick", "share_g.OnClick");
		Assert.Equal("Application.OpenURL http://twitter.com/home?status=I've%20just%20finished%207%20jobs%20on%20Truck%20Simulator%203D!", StandIns.log[3]);
		Assert.Contains("summary]=I've%20just%20finished%207%20jobs", StandIns.log[4]);
		Assert.StartsWith("Application.OpenURL https://plus.google.com/share?url=", StandIns.log[5]);
	}

	[Fact]
	public void SleepRestsAndSavesAndTheOtherSceneCallsDoTheirPart()
	{
		// Sleeping at hour 10 with fatigue 200 restores fatigue to 1500, fills the fatigue sprite,
		// plays the yawn, moves the clock 6 hours to 16 and saves both.
		Host.Run("gametime=10", "truckfatigue=200", "drivingmode=2", "frames:1", "CarMain.Sleep");
		Assert.Equal(1500, Truck.fatigueSeconds);
		Assert.Equal(1, Main.fatigueSprite.fillAmount);
		Assert.True(Main.yawning.isPlaying);
		Assert.Equal(16, Level.GetGameTime(), 2);
		Assert.Equal(1500, Level.GetTruckFatigue());
		Truck.restFuel = 20;
		// SaveTimeAndSky stores the current fuel of 20, while SaveGameFirst stores a full 100.
		Host.Run("CarMain.SaveTimeAndSky");
		Assert.Equal(20, Level.GetTruckFuel());
		Host.Run("CarMain.SaveGameFirst");
		Assert.Equal(100, Level.GetTruckFuel());
		Host.Run("CarMain.ControlsVisibility:false", "frames:1");
		Assert.False(Active("DashboardPanel") || Active("wheel"));
		// ReloadNewTruck saves the pose and reloads the truck there; the two frames at velocity 5
		// left it 0.2 past EntryPoint1 along x.
		Host.Run("velocity:5,0,0", "frames:2", "CarMain.ReloadNewTruck", "frames:3");
		Assert.Equal(Level.GetTruckCoords(), Truck.transform.position);
		Assert.Equal(0.2f, Level.GetTruckCoords().x - Host.Find("EntryPoint1").transform.position.x, 3);
	}
}
