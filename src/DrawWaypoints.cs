using UnityEngine;

/// <summary>
/// A waypoint set of a map and the kind of road it lies on.
/// </summary>
public class DrawWaypoints : MonoBehaviour {

	public bool Highway;
	public bool AllowTrucks;
}
