using UnityEngine;

/// <summary>
/// A trailer that the player's truck can pull.
/// </summary>
public class Trailer : MonoBehaviour {

	#region Functions
	//-------------------------------------------------------------
	// Hitches this trailer, loaded with a saved job, to the player's truck.
	public void Initiate2(){
		CarMain carMain = FindObjectOfType<CarMain>();
		carMain.Truck.cj.connectedBody = rigidbody;
		carMain.Truck.trailerAttached = true;
		carMain.PlaceDeliveryPoints();
	}
	#endregion
}
