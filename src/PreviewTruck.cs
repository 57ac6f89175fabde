using UnityEngine;

/// <summary>
/// The truck shown in the truck tab of the pause menu, with its bullbar and lights.
/// </summary>
public class PreviewTruck : MonoBehaviour {

	public GameObject bullbar;
	public GameObject lights;

	#region Functions
	//-------------------------------------------------------------
	// Shows the saved bullbar and lights.
	public void Reset(){
		bullbar.SetActive(Level.GetTruckBullbar()==1);
		lights.SetActive(Level.GetTruckLights()==1);
	}
	#endregion
}
