// The host's scenes and prefabs (stand-ins for the editor's, which are not in this code), built
// from blank placeholders: each field that a script links in the editor gets the placeholder named
// after it, made on first use and shared by every script that links a field of that name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	// Fields that the scripts fill themselves at run time; the editor leaves them empty.
	static readonly string[] runtime = { "Truck", "sTruck", "lineRenderer", "Target", "Target2", "target", "attachedTo" };
	static Dictionary<string, GameObject> placeholders;

	static Scene() { RegisterPrefabs(); }

	public static void Build(string level)
	{
		if (level == "LoadGameplay") new GameObject("LoadMap").AddComponent<LoadMap>();
		if (level == "Gameplay") Gameplay();
	}

	// CarMain with all it links, one button object per InputController and PauseButtons flag,
	// named after the flag, and the FutureAd banner on the get-more panel.
	static void Gameplay()
	{
		GameObject left = new GameObject("left"), right = new GameObject("right");
		placeholders = new Dictionary<string, GameObject> { { "carMain", new GameObject("CarMain") }, { "left", left }, { "steerLeftBtn", left }, { "right", right }, { "steerRightBtn", right } };
		CarMain carMain = (CarMain)Linked("carMain", typeof(CarMain));
		// Two delivery points for each city, in the order of CarMain.GetDeliveryIndex.
		carMain.delivery_points = Enumerable.Range(0, 28).Select(i => Child("delivery_point" + i, new Vector3(1000 + 100 * i, 0, 500), null).transform).ToArray();
		carMain.horns = Enumerable.Range(0, 3).Select(i => new AudioClip { name = "horn" + i }).ToArray();
		placeholders["gpsFollow"] = carMain.gpsCamera.gameObject;
		foreach (Type buttons in new[] { typeof(InputController), typeof(PauseButtons) })
			foreach (FieldInfo flag in buttons.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(bool)))
				flag.SetValue(Linked(flag.Name, buttons), true);
		placeholders["steering"].transform.position = new Vector3(200, 0, 0);
		placeholders["gearKnob"].transform.position = new Vector3(0, 0.37f, 0);
		((UpgradeBar)Linked("engine", typeof(UpgradeBar))).part = 1;
		((UpgradeBar)Linked("transmission", typeof(UpgradeBar))).part = 2;
		((CheckBox)Linked("lights", typeof(CheckBox))).part = 1;
		Wire(Child("ad_banner", Vector3.zero, carMain.getmorePanel).AddComponent<FutureAd>());
	}

	static object Linked(string name, Type type)
	{
		GameObject go;
		if (!placeholders.TryGetValue(name, out go))
		{
			go = placeholders[name] = new GameObject(name);
			// Panels, pictures and the pause cameras start hidden; the scripts show them.
			go.SetActive(!(name.ToLower().Contains("panel") && name != "DashboardPanel" && name != "MainPanel") && !name.EndsWith("_img") && name != "pauseCam" && name != "camera_map");
		}
		if (type == typeof(GameObject)) return go;
		Component c = go.GetComponent(type);
		if (c == null) Wire(c = go.AddComponent(type));
		return c;
	}

	static void Wire(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if ((f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component))) && f.GetValue(c) == null && !runtime.Contains(f.Name))
				f.SetValue(c, Linked(f.Name, f.FieldType));
	}

	static GameObject Child(string name, Vector3 position, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static void RegisterPrefabs()
	{
		CarMain names = new CarMain();
		for (int n = 1; n <= 28; n++)
		{
			int map = n;
			Resources.Register("Maps/" + names.GetMapName(map), () => Map(map));
		}
		for (int n = 0; n < 13; n++)
		{
			int truck = n;
			Resources.Register("Vehicles/trucks/truck" + truck, () => Truck(truck));
			Resources.Register("Vehicles/previews/truck" + truck, () => Preview(truck));
		}
		for (int n = 1; n <= 3; n++)
		{
			string id = "trailer" + n;
			Resources.Register("Vehicles/trailers/" + id, () => Trailer(id));
		}
		Resources.Register("Vehicles/traffic/car", () => new GameObject("traffic car"));
		Resources.Register("Vehicles/traffic/truck", () => new GameObject("traffic truck"));
		Resources.Register("FX_Snow", () => new GameObject("FX_Snow"));
	}

	// A city has two docks, a highway none; two waypoint sets, entry points 1 to 3, the spawn point
	// and a traffic light.
	static GameObject Map(int n)
	{
		GameObject map = new GameObject("map" + n);
		City city = map.AddComponent<City>();
		city.ID = n;
		bool hasDocks = n < 12 || n == 23 || n == 26 || n == 28;
		city.docks = new Dock[hasDocks ? 2 : 0];
		for (int i = 0; i < city.docks.Length; i++)
		{
			GameObject dock = Child("Dock" + i, new Vector3(-200, 0, 100 * i), map);
			city.docks[i] = dock.AddComponent<Dock>();
			city.docks[i].unload = Child("unload" + i, dock.transform.position, dock);
			city.docks[i].unload.SetActive(false);
		}
		city.waypoints = new Transform[2];
		for (int s = 0; s < 2; s++)
		{
			GameObject set = Child("Waypoints" + s, Vector3.zero, map);
			DrawWaypoints draw = set.AddComponent<DrawWaypoints>();
			draw.Highway = !hasDocks;
			draw.AllowTrucks = s == 0;
			for (int p = 0; p < 13; p++) Child("point" + p, new Vector3(-300 + 50 * p, 0, 40 * s), set);
			city.waypoints[s] = set.transform;
		}
		for (int e = 1; e <= 3; e++) Child("EntryPoint" + e, new Vector3(100 * e, 0, -50), map).transform.rotation = Quaternion.Euler(0, 90 * e, 0);
		Child("SpawnPoint", new Vector3(20, 0, 10), map).transform.rotation = Quaternion.Euler(0, 45, 0);
		GameObject semafor = Child("Semafor", new Vector3(0, 0, 20), map);
		semafor.AddComponent<Collider>();
		PartSemafor lamps = semafor.AddComponent<PartSemafor>();
		lamps.green1 = Child("green1", Vector3.zero, semafor);
		lamps.green2 = Child("green2", Vector3.zero, semafor);
		lamps.red1 = Child("red1", Vector3.zero, semafor);
		lamps.red2 = Child("red2", Vector3.zero, semafor);
		return map;
	}

	static GameObject Truck(int n)
	{
		GameObject truck = new GameObject("truck" + n);
		truck.AddComponent<Rigidbody>();
		CarControl car = truck.AddComponent<CarControl>();
		car.cj = truck.AddComponent<ConfigurableJoint>();
		car.reverseLights = Child("reverseLights", Vector3.zero, truck);
		car.reverseLights.SetActive(false);
		truck.AddComponent<CarSettings>();
		truck.AddComponent<CarCameras>().CameraLookAtPoint = Child("CameraLookAtPoint", Vector3.zero, truck).transform;
		return truck;
	}

	static GameObject Preview(int n)
	{
		GameObject truck = new GameObject("preview truck" + n);
		PreviewTruck preview = truck.AddComponent<PreviewTruck>();
		preview.bullbar = Child("bullbar", Vector3.zero, truck);
		preview.lights = Child("lights", Vector3.zero, truck);
		return truck;
	}

	static GameObject Trailer(string id)
	{
		GameObject trailer = new GameObject(id);
		trailer.AddComponent<Rigidbody>();
		trailer.AddComponent<WTrailer>().trailer = trailer.AddComponent<Trailer>();
		return trailer;
	}
}
