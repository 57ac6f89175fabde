using UnityEngine;

/// <summary>
/// The on-screen steering wheel of driving mode 2. While enabled it shows or hides its wheel.
/// </summary>
public class SteeringWheel : MonoBehaviour {

	public GameObject wheel;
	public bool visible = true;

	void Update () {
		wheel.SetActive(visible);
	}
}
