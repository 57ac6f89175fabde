/*
 * Fills the stats labels from the saved values each time Refresh is called: distance is shown with
 * one decimal in kilometres, and the job line reads No job when the saved trailer id is "none".
 */
using UnityEngine;

/// <summary>
/// The stats tab of the pause menu.
/// </summary>
public class StatsPause : MonoBehaviour {

	public UILabel moneyLabel;
	public UILabel jobsLabel;
	public UILabel distanceLabel;
	public UILabel jobLabel;

	#region Functions
	//-------------------------------------------------------------
	public void Refresh(){
		moneyLabel.text = Level.GetMoney().ToString() + "$";
		jobsLabel.text = Level.GetJobsDone().ToString();
		distanceLabel.text = Level.GetDistance().ToString("0.0") + " km";
		if(Level.GetTrailerID() == "none"){
			jobLabel.text = "No job";
		} else {
			jobLabel.text = Level.GetTrailerName() + ": " + Level.GetJobValue() + "$, cancel fee " + Level.GetCancelJob() + "$";
		}
	}
	#endregion
}
