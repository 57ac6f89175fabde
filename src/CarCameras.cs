using UnityEngine;

/// <summary>
/// The camera points of a truck.
/// </summary>
public class CarCameras : MonoBehaviour {

	public bool showFixedCams;
	public Transform CameraLookAtPoint;
}
