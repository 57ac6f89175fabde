using UnityEngine;

/// <summary>
/// A dock of a city, where a trailer is unloaded.
/// </summary>
public class Dock : MonoBehaviour {

	public GameObject unload;

	#region Functions
	//-------------------------------------------------------------
	public void ActivateUnload(){
		unload.SetActive(true);
	}
	#endregion
}
