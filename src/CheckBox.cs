using UnityEngine;

/// <summary>
/// The bullbar or lights pick of the truck tab. Its price is in the appearance cost while the
/// pick differs from the saved one.
/// </summary>
public class CheckBox : MonoBehaviour {

	//0 bullbar, 1 lights
	public int part;
	public bool check;
	public int price = 2000;
	public TruckPause truckPause;
	public GameObject mark;

	#region Functions
	//-------------------------------------------------------------
	// Both picks are reset together, so the cost starts again at 0.
	public void Reset(){
		check = Saved();
		truckPause.appearenceCost = 0;
		Show();
	}

	//-------------------------------------------------------------
	public void ChangeCheck(){
		check = !check;
		if(check != Saved()){
			truckPause.appearenceCost += price;
		} else {
			truckPause.appearenceCost -= price;
		}
		Show();
	}

	//-------------------------------------------------------------
	bool Saved(){
		if(part == 1){
			return Level.GetTruckLights() == 1;
		}
		return Level.GetTruckBullbar() == 1;
	}

	//-------------------------------------------------------------
	void Show(){
		mark.SetActive(check);
		truckPause.UpdateCostAppearence();
	}
	#endregion
}
