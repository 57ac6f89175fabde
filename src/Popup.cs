using UnityEngine;

/// <summary>
/// The popup that shows messages on the pause menu.
/// </summary>
public class Popup : MonoBehaviour {
}
