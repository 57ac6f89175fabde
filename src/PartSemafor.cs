/*
 * Switches a traffic light between red and green by toggling its two pairs of lamp objects and
 * retagging its collider to match.
 */
using UnityEngine;

public class PartSemafor : MonoBehaviour {

	public GameObject green1;
	public GameObject green2;
	public GameObject red1;
	public GameObject red2;

	public bool isOn;

	#region Functions
	public void SetRed(){
		isOn = false;
		green1.SetActive(false);
		green2.SetActive(false);
		red1.SetActive(true);
		red2.SetActive(true);
		// Red tags the collider semaforOn and green tags it semaforOff; isOn is true only while
		// green.
		this.GetComponent<Collider>().tag = "semaforOn";
	}
	#endregion

	#region Functions	
	public void SetGreen(){
		isOn = true;
		green1.SetActive(true);
		green2.SetActive(true);
		red1.SetActive(false);
		red2.SetActive(false);
		this.GetComponent<Collider>().tag = "semaforOff";
	}
	#endregion
}
