/*
 * Holds the shared state of the truck tab for its controls: the panels and buttons that
 * CloseTabsTruck and DeactivateColors reset, the single preview instance that SpawnTruck replaces,
 * and the two pending costs. UpgradeBar and CheckBox change those costs directly and then ask for
 * the matching label to be refreshed.
 */
using UnityEngine;

/// <summary>
/// The truck tab of the pause menu: its four panels, the preview of the truck and the costs of
/// the upgrades and the appearance that are picked but not bought.
/// </summary>
public class TruckPause : MonoBehaviour {

	//Panels
	public GameObject panelInfo;
	public GameObject panelChange;
	public GameObject panelUpgrade;
	public GameObject panelAppearence;
	public GameObject NotEnoughPanel;

	//Buttons
	public UIButtonColor btnInfo;
	public UIButtonColor btnChange;
	public UIButtonColor btnUpgrade;
	public UIButtonColor btnAppearence;
	public Color baseColor = new Color(0.663f,0.239f,0.239f);
	public Color activeColor = new Color(1f,0f,0f);

	//Preview
	public Transform previewPoint;
	public GameObject Truck;
	public PreviewTruck sTruck;

	//Costs
	public int upgradeCost;
	/// <summary>
	/// The sum of the prices of the picks that differ from the saved ones, for example both picks
	/// changed at 2000 each gives 4000.
	/// </summary>
	public int appearenceCost;
	public UILabel upgradeCostLabel;
	public UILabel appearenceCostLabel;

	#region Functions
	//-------------------------------------------------------------
	public void CloseTabsTruck(){
		panelInfo.SetActive(false);
		panelChange.SetActive(false);
		panelUpgrade.SetActive(false);
		panelAppearence.SetActive(false);
	}

	//-------------------------------------------------------------
	public void DeactivateColors(){
		btnInfo.defaultColor = baseColor;
		btnInfo.OnHover(false);
		btnChange.defaultColor = baseColor;
		btnChange.OnHover(false);
		btnUpgrade.defaultColor = baseColor;
		btnUpgrade.OnHover(false);
		btnAppearence.defaultColor = baseColor;
		btnAppearence.OnHover(false);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public void SpawnTruck(int n){
		// The old preview is removed first, so only one instance ever exists.
		DestroyTruck();
		Truck = (GameObject) Instantiate(Resources.Load("Vehicles/previews/truck" + n), previewPoint.position, previewPoint.rotation);
		// Kept in step with Truck, so it always belongs to the current preview.
		sTruck = Truck.GetComponent<PreviewTruck>();
	}

	//-------------------------------------------------------------
	public void DestroyTruck(){
		if(Truck != null){
			Destroy(Truck);
			Truck = null;
		}
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public void UpdateCostUpgrades(){
		upgradeCostLabel.text = upgradeCost.ToString() + "$";
	}

	//-------------------------------------------------------------
	public void UpdateCostAppearence(){
		// The cost is shown as it stands, for example 4000 reads 4000$.
		appearenceCostLabel.text = appearenceCost.ToString() + "$";
	}
	#endregion
}
