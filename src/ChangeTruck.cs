/*
 * Shows the trucks one at a time in the change tab. Initiate starts from the saved truck,
 * NextTruck and PrevTruck step around the list with wrap-around, and each step replaces the single
 * preview instance and relabels the name and the price from the saved ownership. RefreshInfo fills
 * the info tab from the saved truck and its upgrade levels. truckNames, prices and the preview
 * prefab path are all indexed by the same truck number.
 */
using UnityEngine;

/// <summary>
/// The change tab of the truck tab: it steps through the trucks with a preview, showing the name
/// and the price or that it is owned. It also fills the info tab with the player's truck.
/// </summary>
public class ChangeTruck : MonoBehaviour {

	public int curTruck;
	public string[] truckNames = {"6 Wheeler", "Yellow Truck", "Bison Truck", "Mustang Horse Truck", "Heavy Truck", "Eagle Hawk Truck", "Lumber Truck", "Rhino truck", "Red metal truck", "Black Metal Truck", "White Metal Truck", "Truck 11", "Invader"};
	//The first truck is free
	int[] prices = {0, 25000, 50000, 75000, 100000, 125000, 150000, 200000, 250000, 300000, 350000, 400000, 500000};
	public Transform previewPoint;
	public GameObject NotEnoughPanel;
	public UILabel nameLabel;
	public UILabel priceLabel;
	//Info tab
	public UILabel infoName;
	public UILabel infoLevels;
	GameObject preview;

	#region Functions
	//-------------------------------------------------------------
	public void Initiate(){
		curTruck = Level.GetTruck();
		ShowTruck();
	}

	//-------------------------------------------------------------
	public void NextTruck(){
		curTruck = (curTruck+1)%truckNames.Length;
		ShowTruck();
	}

	//-------------------------------------------------------------
	public void PrevTruck(){
		// Adding the length before the modulo wraps backwards, for example truck 0 with 13 names
		// gives (0+13-1)%13 = 12, the last truck.
		curTruck = (curTruck+truckNames.Length-1)%truckNames.Length;
		ShowTruck();
	}

	//-------------------------------------------------------------
	void ShowTruck(){
		// The old preview goes first, so only one instance ever stands at the preview point.
		DestroyTruck();
		preview = (GameObject) Instantiate(Resources.Load("Vehicles/previews/truck" + curTruck), previewPoint.position, previewPoint.rotation);
		nameLabel.text = truckNames[curTruck];
		// A saved flag of 1 shows Owned; any other value shows the price, for example truck 1
		// reads 25000$.
		if(Level.GetTruckOwned(curTruck) == 1){
			priceLabel.text = "Owned";
		} else {
			priceLabel.text = GetTruckPrice(curTruck).ToString() + "$";
		}
	}

	//-------------------------------------------------------------
	public void DestroyTruck(){
		if(preview != null){
			Destroy(preview);
			preview = null;
		}
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public void RefreshInfo(){
		infoName.text = truckNames[Level.GetTruck()];
		infoLevels.text = "Engine " + Level.GetTruckEngine() + ", Transmission " + Level.GetTruckTransmission() + ", Tires " + Level.GetTruckTires();
	}

	//-------------------------------------------------------------
	public int GetTruckPrice(int n){
		return prices[n];
	}

	//-------------------------------------------------------------
	public void UnlockTruckAchievement(int n){
		GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_TRUCK_" + n);
	}
	#endregion
}
