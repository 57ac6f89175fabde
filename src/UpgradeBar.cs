using UnityEngine;

/// <summary>
/// One upgrade of the truck tab. It steps from the saved level up to max, and each step above the
/// saved level adds its price to the cost of the upgrades.
/// </summary>
public class UpgradeBar : MonoBehaviour {

	//0 tires, 1 engine, 2 transmission
	public int part;
	public int val = 1;
	public int max = 5;
	public int price = 5000;
	public TruckPause truckPause;
	public UISprite bar;

	#region Functions
	//-------------------------------------------------------------
	// The three bars are reset together, so the cost starts again at 0.
	public void Reset(){
		val = Saved();
		truckPause.upgradeCost = 0;
		Show();
	}

	//-------------------------------------------------------------
	public void Increase(){
		if(val < max){
			val++;
			truckPause.upgradeCost += price;
			Show();
		}
	}

	//-------------------------------------------------------------
	public void Decrease(){
		if(val > Saved()){
			val--;
			truckPause.upgradeCost -= price;
			Show();
		}
	}

	//-------------------------------------------------------------
	int Saved(){
		if(part == 1){
			return Level.GetTruckEngine();
		}
		if(part == 2){
			return Level.GetTruckTransmission();
		}
		return Level.GetTruckTires();
	}

	//-------------------------------------------------------------
	void Show(){
		bar.fillAmount = (float)val/max;
		truckPause.UpdateCostUpgrades();
	}
	#endregion
}
