using UnityEngine;

/// <summary>
/// The clock of the game and its sky. The time goes on with the game time, and each change of
/// state (night, morning, day, evening) is saved through CarMain.
/// </summary>
public class DayNight : MonoBehaviour {

	public float timeInHours;
	//Game seconds that pass in one second of play
	public float timeSpeed = 60;
	public CarMain carMain;
	public Transform attachedTo;
	int state;

	void Start () {
		timeInHours = Level.GetGameTime();
		state = GetCurrentState();
	}

	void Update () {
		AdvanceTime(Time.deltaTime*timeSpeed/3600);
		if(GetCurrentState() != state){
			state = GetCurrentState();
			carMain.SaveTimeAndSky();
		}
	}

	void LateUpdate () {
		if(attachedTo != null){
			transform.position = attachedTo.position;
		}
	}

	#region Functions
	//-------------------------------------------------------------
	public void AdvanceTime(float hours){
		timeInHours = (timeInHours + hours)%24;
	}

	//-------------------------------------------------------------
	// 0 night, 1 morning (5-8), 2 day (8-18), 3 evening (18-21).
	public int GetCurrentState(){
		if(timeInHours >= 5 && timeInHours < 8){
			return 1;
		}
		if(timeInHours >= 8 && timeInHours < 18){
			return 2;
		}
		if(timeInHours >= 18 && timeInHours < 21){
			return 3;
		}
		return 0;
	}
	#endregion
}
