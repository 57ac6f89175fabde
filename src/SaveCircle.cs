using UnityEngine;

/// <summary>
/// The mark shown after a save. It uses real time, because the game is paused while it shows.
/// </summary>
public class SaveCircle : MonoBehaviour {

	public GameObject circle;
	float hideAt;

	#region Functions
	//-------------------------------------------------------------
	public void Go(){
		circle.SetActive(true);
		hideAt = Time.realtimeSinceStartup + 1;
	}
	#endregion

	void Update () {
		if(circle.activeSelf && Time.realtimeSinceStartup >= hideAt){
			circle.SetActive(false);
		}
	}
}
