using UnityEngine;

/// <summary>
/// Settings of a truck that CarMain switches when it takes control of it.
/// </summary>
public class CarSettings : MonoBehaviour {

	public bool externalInput;
	public bool bypassABS;
}
