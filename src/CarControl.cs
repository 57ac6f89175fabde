using UnityEngine;

/// <summary>
/// The player's truck. CarMain puts the inputs on it every frame; it keeps its speed, the distance
/// driven, its fuel, damage and fatigue, its lights and the tuning bought in the pause menu.
/// </summary>
public class CarControl : MonoBehaviour {

	//Inputs, set by CarMain.SendInput
	public float motorInput;
	public float brakeInput;
	public float steerInput;
	public float handbrakeInput;
	public int gearInput = 1;
	public bool readUserInput = true;

	//State, full on a new truck
	public float speed;//km/h
	public float distance;//metres
	public float restFuel = 100;
	public int damageLevel = 100;
	public int fatigueSeconds = 1500;
	public bool trailerAttached;
	public bool leftBlinkers;
	public bool rightBlinkers;
	public int headlight_phase;

	//Linked in the editor
	public ConfigurableJoint cj;
	public GameObject reverseLights;
	public float motorForce = 3000;
	public float topSpeed = 90;
	public float grip = 1;

	//Set by CarMain
	public UISprite damageSprite;
	public UISprite fatigueSprite;
	public CarMain carMain;

	//Values after the tuning
	public float tunedMotorForce;
	public float tunedTopSpeed;
	public float tunedGrip;

	void Start () {
		// The saved distance is kept in kilometres.
		distance = Level.GetDistance()*1000;
		ActivateTuning();
	}

	void Update () {
		float velocity = rigidbody.velocity.magnitude;
		speed = velocity*3.6f;
		distance += velocity*Time.deltaTime;
	}

	#region Functions
	//-------------------------------------------------------------
	// The values of a fresh save.
	public float GetInitFuel(){
		return 100;
	}

	//-------------------------------------------------------------
	public float GetInitDamage(){
		return 100;
	}

	//-------------------------------------------------------------
	public int GetInitFatigue(){
		return 1500;
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public void SetFatigue(){
		fatigueSprite.fillAmount = (float)fatigueSeconds/GetInitFatigue();
	}

	//-------------------------------------------------------------
	// -1 left, 1 right, 0 off.
	public void TurnSignals(int dir){
		leftBlinkers = dir == -1;
		rightBlinkers = dir == 1;
	}

	//-------------------------------------------------------------
	public void Headlights(int phase){
		headlight_phase = phase;
	}

	//-------------------------------------------------------------
	public void ReverseLights(bool on){
		reverseLights.SetActive(on);
	}

	//-------------------------------------------------------------
	// Each saved level above 1 adds a tenth to the motor force, the top speed and the grip.
	public void ActivateTuning(){
		tunedMotorForce = motorForce*(1 + 0.1f*(Level.GetTruckEngine()-1));
		tunedTopSpeed = topSpeed*(1 + 0.1f*(Level.GetTruckTransmission()-1));
		tunedGrip = grip*(1 + 0.1f*(Level.GetTruckTires()-1));
	}
	#endregion
}
