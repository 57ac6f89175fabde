// The start (a stand-in for the engine and its player, which do not run here): it builds the
// Gameplay scene from Scene's placeholders, runs frames, delivers the input that the arguments
// give, follows Application.LoadLevel, and prints what the stand-ins record and, at the end, the
// saved PlayerPrefs (the file named by the PLAYERPREFS setting, playerprefs.txt by default).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static int Main(string[] args)
	{
		string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		PlayerPrefs.Open(prefs);
		try { Run(args); }
		catch (Exception e) { PlayerLoop.errors.Add(e.Message); Console.WriteLine(e.Message); }
		Console.WriteLine("Saved PlayerPrefs (" + prefs + "):");
		if (File.Exists(prefs)) Console.Write(File.ReadAllText(prefs));
		return PlayerLoop.errors.Count == 0 ? 0 : 1;
	}

	// Returns false where the run ends: the main menu (LoadingScene) is not in this code.
	public static bool Run(params string[] args)
	{
		foreach (string arg in args)
		{
			int eq = arg.IndexOf('='), colon = arg.IndexOf(':');
			if (eq > 0 && (colon < 0 || eq < colon)) Set(arg.Substring(0, eq).ToLowerInvariant(), arg.Substring(eq + 1));
			else if (!Act(arg)) return false;
		}
		return true;
	}

	public static GameObject Find(string name)
	{
		return PlayerLoop.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
	}

	// A static of Level (or CarMain's Moga flags), else a Level setter. Money, premium ads and the
	// truck come from play or a purchase only.
	static void Set(string name, string value)
	{
		if (name == "adserver")
		{
			WWW.proxy = "http://127.0.0.1:" + AdServer.Start(value);
			return;
		}
		if (name == "money" || name == "premiumads" || name == "truck")
		{
			Console.WriteLine(name + ": only play or a purchase gives it");
			return;
		}
		const BindingFlags statics = BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase;
		FieldInfo field = typeof(Level).GetField(name, statics) ?? (name.StartsWith("moga") ? typeof(CarMain).GetField(name, statics) : null);
		MethodInfo setter = typeof(Level).GetMethod("Set" + name, statics);
		if (field != null) field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
		else if (setter != null && setter.GetParameters().Length == 1) setter.Invoke(null, new[] { Convert.ChangeType(value, setter.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
		else Console.WriteLine("unknown setting " + name);
	}

	static bool Act(string arg)
	{
		if (PlayerLoop.objects.Count == 0) Scene.Build("Gameplay");
		string[] parts = arg.Split(new[] { ':' }, 2);
		string value = parts.Length > 1 ? parts[1] : null;
		switch (parts[0])
		{
			case "frames":
				for (int i = int.Parse(value); i > 0; i--) if (!Frame()) return false;
				return true;
			case "key":
				Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), value));
				return Frame();
			case "tilt":
				Input.acceleration = new Vector3(Number(value), 0, 0);
				return true;
			case "touch":
				UICamera.lastTouchPosition = new Vector2(Number(value), 0);
				return true;
			case "velocity":
				float[] v = value.Split(',').Select(Number).ToArray();
				Find("CarMain").GetComponent<CarMain>().Truck.rigidbody.velocity = new Vector3(v[0], v[1], v[2]);
				return true;
			case "print":
				Print(Find(value));
				return true;
		}
		int dot = parts[0].IndexOf('.');
		Find(parts[0].Substring(0, dot)).SendMessage(parts[0].Substring(dot + 1), value);
		return true;
	}

	static bool Frame()
	{
		if (!PlayerLoop.Frame()) return true;
		Console.WriteLine("Level loaded: " + Application.loadedLevelName);
		if (Application.loadedLevelName == "LoadingScene") return false;
		Scene.Build(Application.loadedLevelName);
		return true;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Print(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeSelf ? " (active)" : " (inactive)"));
		foreach (Component c in go.GetComponents<Component>())
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Show(f.GetValue(c)))));
	}

	static string Show(object value)
	{
		switch (value)
		{
			case null: return "null";
			case Component c: return c.gameObject.name;
			case UnityEngine.Object o: return o.name;
			case string s: return s;
			case IEnumerable list: return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
			default: return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
