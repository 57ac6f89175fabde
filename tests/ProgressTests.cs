/*
 * Checks that Level values written to a PlayerPrefs file are read back after the file is reopened,
 * that NewGame resets the truck and job but keeps the money, and that the traffic light switches
 * its lamps and tag.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void SavedProgressKeepsItsKeysAcrossARunAndNewGameResetsTheTruck()
	{
		// Defaults before anything is saved: game time 12, no trailer, fatigue 1500.
		Assert.Equal(12f, Level.GetGameTime());
		Assert.Equal("none", Level.GetTrailerID());
		Assert.Equal(1500, Level.GetTruckFatigue());
		string file = Path.GetTempFileName();
		PlayerPrefs.Open(file);
		Level.SetMoney(900);
		Level.SetTruck(5);
		Level.SetTruckEngine(3);
		Level.SetTruckBullbar(1);
		Level.SetDestCity(7);
		Level.SetTrailerID("trailer2");
		Level.SetTruckCoords(1.5f, 2, -3);
		// Reopening the same file reloads what the setters wrote, so the values outlive the run.
		PlayerPrefs.Open(file);
		Assert.Equal(5, Level.GetTruck());
		Assert.Equal(new Vector3(1.5f, 2, -3), Level.GetTruckCoords());
		// NewGame puts truck, engine, bullbar, destination and trailer back to their defaults but
		// leaves the money at 900.
		Level.NewGame();
		PlayerPrefs.Open(file);
		Assert.Equal(0, Level.GetTruck());
		Assert.Equal(1, Level.GetTruckEngine());
		Assert.Equal(0, Level.GetTruckBullbar());
		Assert.Equal(0, Level.GetDestCity());
		Assert.Equal("none", Level.GetTrailerID());
		Assert.Equal(900, Level.GetMoney());
	}

	[Fact]
	public void TrafficLightSwitchesItsLampsAndTag()
	{
		// SetRed clears isOn and shows both red lamps, and the tag becomes "semaforOn"; SetGreen
		// does the reverse with tag "semaforOff".
		Host.Run("map=5", "frames:1", "Semafor.SetRed");
		PartSemafor light = Get<PartSemafor>("Semafor");
		Assert.False(light.isOn || light.green1.activeSelf || light.green2.activeSelf);
		Assert.True(light.red1.activeSelf && light.red2.activeSelf);
		Assert.Equal("semaforOn", light.tag);
		Host.Run("Semafor.SetGreen");
		Assert.True(light.isOn && light.green1.activeSelf && light.green2.activeSelf);
		Assert.False(light.red1.activeSelf || light.red2.activeSelf);
		Assert.Equal("semaforOff", light.tag);
	}
}
