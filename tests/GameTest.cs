using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new run: no scene, its own saved progress, the statics as a start has them.
// The scenes come from the example's host (Host.Run), as the start command builds them.
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		PlayerLoop.Clear();
		PlayerLoop.errors.Clear();
		StandIns.log.Clear();
		PlayerPrefs.Open(Path.GetTempFileName());
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		WWW.proxy = null;
		Level.savegame = Level.spawnpoint = false;
		Level.entrypoint = 1;
		Level.showads = 0;
		CarMain.mogaConnected = CarMain.mogaPro = false;
		CarMain.gear = 1;
		CarMain.forwardValue = CarMain.reverseValue = CarMain.steerValue = CarMain.slowForward = 0;
	}

	// No script may have thrown.
	public void Dispose() { Assert.Empty(PlayerLoop.errors); }

	protected static CarMain Main { get { return Get<CarMain>("CarMain"); } }
	protected static CarControl Truck { get { return Main.Truck; } }
	protected static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
	protected static bool Active(string name) { return Host.Find(name).activeSelf; }
	protected static bool Exists(string name) { return PlayerLoop.objects.Any(o => o.name == name); }
	protected static bool Logged(string entry) { return StandIns.log.Contains(entry); }
	protected static void Paused(params string[] clicks) { Host.Run("frames:1", "pause.OnPress:true"); Host.Run(clicks); }
}
