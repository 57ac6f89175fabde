/*
 * Turns touches on on-screen driving controls into vehicle input. Each button carries its own
 * instance with one role flag set, and OnPress runs the first role in its if-else chain whose flag
 * is true. That role either writes values shared through CarMain's static fields or calls the car
 * instance. Left, right and steering buttons remember the touch id that pressed them, so only that
 * finger steers or releases. Update then eases steering and animates the gear knob each frame, and
 * CheckSomethingPressed reports whether any held control is down.
 */
using UnityEngine;

public class InputController : MonoBehaviour {
	
	public bool accelerate;
	public bool brake;
	public bool left;
	public bool right;
	public bool cam;
	public bool pause;
	public bool gear;
	public bool steering;
	public bool signalLeft;
	public bool signalRight;
	public bool lights_switch;
	public bool gps_zoom;
	public bool horn;
	public bool cc;
	public CarMain carMain;
	public GpsFollowCamera gpsFollow;
	public Transform gearKnob;
	/// <summary>
	/// These are static, so all instances share one value; each is set on press and cleared on
	/// release of its button.
	/// </summary>
	public static bool gasPressed = false;
	public static bool brakePressed = false;
	public static bool leftPressed = false;
	public static bool rightPressed = false;
	public static bool sWheelPressed = false;
	public static bool gearPressed = false;
	public static bool hornPressed = false;
	/// <summary>
	/// Current gear: 1 for forward, -1 for reverse; each gear press toggles it.
	/// </summary>
	private int gearBox = 1;
	/// <summary>
	/// Target of the knob animation in Update: 1 or -1 while the knob moves, 0 once it has arrived.
	/// </summary>
	int direction = 0;
	bool goLeft = false;
	bool goRight = false;
	public Camera Cam;
	public Transform swImage;
	bool returnToNull = false;
	public Transform switcher;
	/// <summary>
	/// 1000 and 1001 mean no touch holds the button; otherwise they hold the id of the touch that
	/// pressed it, so another finger touching or lifting cannot release it. tId serves the left and
	/// steering roles, tId2 the right role.
	/// </summary>
	private int tId = 1000;
	private int tId2 = 1001;
					
	#region Functions
	void OnPress (bool isDown) {
		if(accelerate){
			if(isDown){
				CarMain.forwardValue = 1;
				if(carMain.cruise){
					carMain.ChangeCruise(true);
				}
				gasPressed = true;
			}else{
				CarMain.forwardValue = 0;
				gasPressed = false;
			}
		} else if(brake) {
			if(isDown){
				CarMain.reverseValue = 1;
				carMain.ChangeCruise(true);
				brakePressed = true;
			}else{
				CarMain.reverseValue = 0;
				brakePressed = false;
			}
		} else if(left) {
			// The first touch to arrive claims the button; a touch with another id then matches
			// neither branch below.
			if(tId == 1000) {
				tId = UICamera.currentTouchID;
			}
			if(isDown && tId == UICamera.currentTouchID){
				goLeft = true;
				leftPressed = true;
			}else if(!isDown && tId == UICamera.currentTouchID){
				tId = 1000;
				goLeft = false;
				// Releasing zeroes steering at once, and clearing goLeft stops the easing in
				// Update.
				CarMain.steerValue = 0;
				leftPressed = false;
			}
		} else if(right) {
			if(tId2 == 1001) {
				tId2 = UICamera.currentTouchID;
			}

			if(isDown && tId2 == UICamera.currentTouchID){
				goRight = true;
				rightPressed = true;
			}else if(!isDown && tId2 == UICamera.currentTouchID){
				tId2 = 1001;
				goRight = false;
				CarMain.steerValue = 0;
				rightPressed = false;
			}
		} else if (gear){
			if (isDown){
				gearPressed = true;
				if(gearBox == 1){
					gearBox = -1;
				} else {
					gearBox = 1;
				}
				
				// Setting direction starts Update moving the knob toward the new gear's position.
				direction = gearBox;
				CarMain.gear = gearBox;
				if(gearBox == -1){
					carMain.ReverseLights(true);
				} else {
					carMain.ReverseLights(false);
				}
			}else{
				gearPressed = false;
			}
		} else if (pause){
			if (isDown){
				// A zero time scale stops deltaTime-driven motion; the resume button sets it back
				// to 1.
				Time.timeScale = 0;
				carMain.Pause(true);
			}
		} else if (cam){
			if (isDown){
				carMain.MainCamera.Next();
			}
		} else if (steering){
			// Only the touch that claimed the wheel steers and releases it, as with left and right.
			if(isDown && (tId == 1000 || tId == UICamera.currentTouchID)){
				returnToNull = false;
				if(tId == 1000) {
					tId = UICamera.currentTouchID;
				}
						
						// Screen x of the wheel centre. Worked example with centre 200: a touch at
						// 300 gives value 100 over half-width 200, so steer is 0.5*40/100 = 0.2
						// and the image turns -45 degrees. A touch at 100 gives -0.2 and +45
						// degrees, and a touch beyond 400 changes nothing.
						float valx = Cam.WorldToScreenPoint(this.transform.position).x;
						float valx2 = valx*2;
						float value = 0;
						
						if(UICamera.lastTouchPosition.x > valx && UICamera.lastTouchPosition.x < valx2){
							value = UICamera.lastTouchPosition.x - valx;
							valx = 0;
							valx2 = valx2/2;
							CarMain.steerValue = (value/valx2*40) / 100;
							swImage.eulerAngles = new Vector3(0,0,(value/valx2*-90));
						} else if(UICamera.lastTouchPosition.x > 0 && UICamera.lastTouchPosition.x < valx) {
							value = valx - UICamera.lastTouchPosition.x;
							valx2 = valx2/2;
							CarMain.steerValue = -((value/valx2*40) / 100);
							swImage.eulerAngles = new Vector3(0,0,(value/valx2*90));
						}
			} else if(!isDown && tId == UICamera.currentTouchID) {
				tId = 1000;
				// Steering is handed to Update, which eases it back to zero rather than snapping
				// it.
				returnToNull = true;
				swImage.eulerAngles = Vector3.zero;
			}
		} else if (signalLeft){
			if(isDown){
				carMain.TurnSignals(-1);
			}
		} else if (signalRight){
			if(isDown){
				carMain.TurnSignals(1);
			}
		} else if (lights_switch){
			if(isDown){
				int _state = carMain.HeadlightSwitch();
				// The three states the car reports map to switch tilts of 35, 0 and -35 degrees;
				// any other value leaves the switch as it is.
				if(_state == 0){
					switcher.localEulerAngles = new Vector3(0,0,35);
				}
				if(_state == 1){
					switcher.localEulerAngles = new Vector3(0,0,0);
				}
				if(_state == 2){
					switcher.localEulerAngles = new Vector3(0,0,-35);
				}
			}
		} else if (gps_zoom){
			if(isDown){
				gpsFollow.NextZoom();
			}
		} else if (horn){
			if(isDown){
				carMain.Horn(true);
				hornPressed = true;
			} else {
				carMain.Horn(false);
				hornPressed = false;
			}
		} else if (cc){
			if(isDown){
				carMain.ChangeCruise(false);
			}
		}
	}
	#endregion
	
	#region Functions
	void OnDrag () {
		// Uses the same mapping as the press but with factor 60, so a drag reaches 0.6 at the edge
		// where the first press reached 0.4.
		if(steering && UICamera.currentTouchID == tId){
						
						float valx = Cam.WorldToScreenPoint(this.transform.position).x;
						float valx2 = valx*2;
						float value = 0;
						
						if(UICamera.lastTouchPosition.x > valx && UICamera.lastTouchPosition.x < valx2){
							value = UICamera.lastTouchPosition.x - valx;
							valx = 0;
							valx2 = valx2/2;
							CarMain.steerValue = (value/valx2*60) / 100;
							swImage.eulerAngles = new Vector3(0,0,(value/valx2*-90));
						} else if(UICamera.lastTouchPosition.x > 0 && UICamera.lastTouchPosition.x < valx) {
							value = valx - UICamera.lastTouchPosition.x;
							valx2 = valx2/2;
							CarMain.steerValue = -((value/valx2*60) / 100);
							swImage.eulerAngles = new Vector3(0,0,(value/valx2*90));
						}
		}
	}
	#endregion
	
	#region Functions
	void Update () {
		if(goLeft){
			// Each frame Lerp covers a deltaTime*0.3 share of the gap to full left. At 60 fps that
			// is about 0.5% of the gap, so steering builds slowly while the button is held.
			CarMain.steerValue = Mathf.Lerp(CarMain.steerValue,-1,Time.deltaTime*0.3f);
			if(CarMain.steerValue == -1){
				goLeft = false;
			}
		}
		if(goRight){
			CarMain.steerValue = Mathf.Lerp(CarMain.steerValue,1,Time.deltaTime*0.3f);
			if(CarMain.steerValue == 1){
				goRight = false;
			}
		}
		if(returnToNull){
			// A factor of 1.5 covers about 2.5% of the gap per frame at 60 fps.
			CarMain.steerValue = Mathf.Lerp(CarMain.steerValue,0,Time.deltaTime*1.5f);
			if(CarMain.steerValue == 0){
				returnToNull = false;
			}
		}
		if(direction != 0){
			if(direction == 1) {
				// Lerp only approaches its target, so the animation stops at .365, just short of
				// the forward height .37.
				gearKnob.position = new Vector3(gearKnob.position.x, Mathf.Lerp(gearKnob.position.y, .37f, Time.deltaTime*2), gearKnob.position.z);
				if(gearKnob.position.y > .365){
					direction = 0;
				}
			} else if(direction == -1){
				// Reverse height is .12, and the animation stops at .121 for the same reason.
				gearKnob.position = new Vector3(gearKnob.position.x, Mathf.Lerp(gearKnob.position.y, .12f, Time.deltaTime*2), gearKnob.position.z);
				if(gearKnob.position.y < .121){
					direction = 0;
				}
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Returns true as soon as any of the seven static pressed flags is set.
	/// </summary>
	public static bool CheckSomethingPressed(){
		if(gasPressed){
			return true;
		}
		if(brakePressed){
			return true;
		}
		if(leftPressed){
			return true;
		}
		if(rightPressed){
			return true;
		}
		if(sWheelPressed){
			return true;
		}
		if(gearPressed){
			return true;
		}
		if(hornPressed){
			return true;
		}
		return false;
	}
}
