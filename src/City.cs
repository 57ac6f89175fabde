using UnityEngine;

/// <summary>
/// The root of a map: its number (the same as the map and the destination city), its docks and
/// its waypoint sets, one Transform each, whose children are the points.
/// </summary>
public class City : MonoBehaviour {

	public int ID;
	public Dock[] docks;
	public Transform[] waypoints;
}
