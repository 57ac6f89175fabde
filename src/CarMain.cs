using UnityEngine;
/// <summary>
/// This script takes the player's input and applies it to the player's truck.
/// It controls the camera also,changes from Truck,Pause and initializes the map for the current level. 
/// </summary>
public class CarMain : MonoBehaviour 
{
	/// <summary>
	/// GameObjects that are linked to it in the editor.
	/// </summary>
	public CarControl Truck;
	public CameraControl MainCamera;
	public GpsFollowCamera gpsCamera;
	public DayNight dayNight;
	/// <summary>
	/// CarControl Component assigned to an Car 
	/// </summary>
	private CarControl m_Car;
	/// <summary>
	/// CarSettings Component assigned to an Car
	/// </summary>
    private CarSettings m_CarSettings;
	/// <summary>
	/// CarCameras Component assigned to an Car
	/// </summary>
    private CarCameras m_CarCameras;

	/// <summary>
	/// Private helper bool and others to determine if the gas/accelerator has been released
	/// </summary>
    private bool m_bBrakeRelease;
	public static float steerValue;
	public static float forwardValue;
	public static float reverseValue;
	public static int gear = 1;
	public static float slowForward;
	public static float slowTurn;
	public static float handbrakeValue;
	//moga values
	public static bool mogaConnected;
	public static bool mogaPro;
	
	/// <summary>
	/// Point Minimap attributes
	/// </summary>
	//delivery point
	public Transform minimap_delivery;
	//There are two delivery points per city.
	public Transform[] delivery_points;
	//linerenderer between delivery point and truck
	public GameObject truck_pos_minimap;
	public LineRenderer lineRenderer;
	public AudioSource blinker_sound;
	public AudioSource reverse_sound;
	private Vector3 spawnlocationPos;
	private Quaternion spawnlocationRot;
	
	/// <summary>
	/// Controls UI attributes
	/// </summary>
	public GameObject steerLeftBtn;
	public GameObject steerRightBtn;
	public SteeringWheel swheelScript;
	/// <summary>
	/// Panels atributes
	/// </summary>
	public GameObject PausePanel;
	public GameObject DashboardPanel;
	public GameObject MainPanel;
	public bool interiorCam;
	public GameObject GasFillPanel;
	public GameObject ServicePanel;
	public GameObject SleepPanel;
	public GameObject RescuePanel;
	public GameObject sleepBtn;
	public AudioSource yawning;
	public GameObject gasRefillBtn;
	public GameObject serviceRepairBtn;
	/// <summary>
	/// UI atributes
	/// </summary>
	public UISprite damageSprite;
	public UISprite fatigueSprite;
	public UILabel gasCostText;
	public UILabel gasYourMoney;
	public UILabel serviceCostText;
	public UILabel serviceYourMoney;
	
	/// <summary>
	/// Atribute to change the intensity of the fuel-light when fuel < 25%
	/// </summary>
	public UISprite orangeLightFuel;
	
	/// <summary>
	/// Popup gameobject that shows messages on the pause menu
	/// </summary>
	public Popup popup;
	
	/// <summary>
	/// Tutorial Atributes
	/// </summary>
	public GameObject tutorial_panel;
	public GameObject moga_pocket_img;
	public GameObject moga_pro_img;
	public GameObject tut0_img;
	public GameObject tut1_img;
	
	/// <summary>
	/// Truck Windows atributes
	/// </summary>
	public UILabel jobsDone;
	
	/// <summary>
	/// Scripts asociated to specific gameobjects
	/// </summary>
	public TruckPause truckPause;
	public ChangeTruck changeTruck;
	
	/// <summary>
	/// Game state efers to PAUSE or GAME
	/// </summary>
	public bool pause = false;

	/// <summary>
	/// Pause atributes
	/// </summary>
	public GameObject camera_map;
	public Transform player_map;
	public Transform delivery_map;
	public GameObject pauseCam;
	//pause money on pause menu
	public UILabel pauseMoney;
	
	//Panels
	public GameObject helpPanel;
	public GameObject mapPanel;
	public GameObject truckPanel;
	public GameObject statsPanel;
	public GameObject getmorePanel;
	
	//Buttons
	public UIButtonColor helpBtn;
	public UIButtonColor mapBtn;
	public UIButtonColor statsBtn;
	public UIButtonColor truckBtn;
	public Color baseColor = new Color(0.663f,0.239f,0.239f);
	public Color activeColor = new Color(1f,0f,0f);
	
	/// <summary>
	/// TutActive determines if a tutorial is being displayed. 
	/// </summary>
	public bool tutActive = false;
	public bool cruise = false;
	public float cSpeed;
	
	/// <summary>
	///  Horn atributes
	/// </summary>
	public AudioSource hornSound;
	//Horn clips depending on truck type
	public AudioClip[] horns;
	private City city;
	public AI_Traffic[] traffics;

	
	void Awake () 
	{
		// Cap the frame rate at 50
		Application.targetFrameRate = 50;
	}
	
	// Use this for initialization
	void Start () 
	{
		/// <summary>
		/// GooglePlay IAB stuff
		/// </summary>
		string public_key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
	
		GoogleIAB.init( public_key );
	
		//Query Purchases
		string[] skus = {"2sute","5sute","ads","trucks"};
		GoogleIAB.queryInventory( skus );
		
		HeyzapAds.start( "YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS );
		// The interstitial shows only without the premium ad purchase, and at most once per
		// showads flag.
		if(Level.GetPremiumAds()==0)
		{
			if(Level.showads==1)
			{
				HZInterstitialAd.show("default");
				Level.showads=0;
			}
		}
		/// <summary>
		/// If the user enters to a map
		///  1) Instantiate city prefab
		///  2) Set the destination dock as active. This only applies to cities, because highways do not have docks.
		/// </summary>
		if (Level.savegame)
		{
			GameObject map1 = (GameObject) Instantiate(Resources.Load("Maps/" + GetMapName(Level.GetMap())), Vector3.zero, new Quaternion(0,0,0,0));
			city = map1.GetComponent<City>();
			// Only maps below 12 and maps 23, 26 and 28 are cities with docks. Every other number
			// is a highway, so city.docks is never touched there. This list must match the city
			// cases in GetDeliveryIndex.
			if (Level.GetMap() < 12 || Level.GetMap() == 23 || Level.GetMap() == 26 || Level.GetMap() == 28 ) 
			{
				if(Level.GetDestCity()==city.ID)
				{
					// GetDestDock is used as a direct index into city.docks, so it must be in
					// range for this city.
					city.docks[Level.GetDestDock()].ActivateUnload();
				}
			}
		}
		else if(Level.spawnpoint)
		{
			// The spawn-point start gives a large money balance and owns truck 0 before anything
			// else runs.
			Level.SetMoney(901230123);//Give Infinite Money
			Level.SetTruckOwned(0,1);//Give the First truck in the garage
			GameObject map2 = (GameObject) Instantiate(Resources.Load("Maps/" + GetMapName(Level.GetMap())), Vector3.zero, new Quaternion(0,0,0,0));
			// The spawn point map must contain an object named SpawnPoint, because its position
			// and rotation are where the truck is placed.
			Transform sp = GameObject.Find("SpawnPoint").transform;
			spawnlocationPos=sp.transform.position;
			spawnlocationRot=sp.transform.rotation;
			city = map2.GetComponent<City>();
			//Do not active the dock on spawn point map.
		}
		else
		{
			GameObject map1 = (GameObject) Instantiate(Resources.Load("Maps/" + GetMapName(Level.GetMap())), Vector3.zero, new Quaternion(0,0,0,0));
			city = map1.GetComponent<City>();
			if (Level.GetMap() < 12 || Level.GetMap() == 23 || Level.GetMap() == 26 || Level.GetMap() == 28 ) 
			{
				if(Level.GetDestCity()==city.ID)
				{
					city.docks[Level.GetDestDock()].ActivateUnload();
				}
			}
		}	
		
		/// <summary>
		/// Instantiate the Truck at the spawn point, the saved position or an entry point of the current city/highway. 
		/// </summary>
		if(Level.spawnpoint)
		{
			GameObject truck = (GameObject) Instantiate(Resources.Load("Vehicles/trucks/truck" + Level.GetTruck()), spawnlocationPos, spawnlocationRot);
			Truck = truck.GetComponent<CarControl>();	
		}
		else if(Level.savegame)
		{
			// On a save load spawnlocationPos is never set, so the snow effect below starts at the
			// origin until LateUpdate moves it.
			GameObject truck = (GameObject) Instantiate(Resources.Load("Vehicles/trucks/truck" + Level.GetTruck()), Level.GetTruckCoords(), Level.GetTruckRot());
			Truck = truck.GetComponent<CarControl>();	
			Truck.fatigueSeconds = Level.GetTruckFatigue();
			Truck.damageLevel = (int) Level.GetTruckDamage();
			Truck.restFuel = Level.GetTruckFuel();
		}
		else
		{
			// A new arrival uses the map object named EntryPoint followed by Level.entrypoint.
			// That same pose also positions the snow effect.
			Transform ep = GameObject.Find("EntryPoint" + Level.entrypoint.ToString()).transform;
			spawnlocationPos=ep.transform.position;
			spawnlocationRot=ep.transform.rotation;
			GameObject truck = (GameObject) Instantiate(Resources.Load("Vehicles/trucks/truck" + Level.GetTruck()), spawnlocationPos, spawnlocationRot);
			Truck = truck.GetComponent<CarControl>();
			Truck.fatigueSeconds = Level.GetTruckFatigue();
			Truck.damageLevel = (int) Level.GetTruckDamage();
			Truck.restFuel = Level.GetTruckFuel();	
		}		
		//Instantiate snow on the snowy maps

		if(Level.GetMap()==26 || Level.GetMap()==25 || Level.GetMap()==27 || Level.GetMap()==28 )
		{
			snowFx = (GameObject) Instantiate(Resources.Load("FX_Snow"), spawnlocationPos, spawnlocationRot);
		}
		

		//Instantiate Trailer if the player was Carrying a trailer
		if(!Level.spawnpoint)
		{
			if(Level.GetTrailerID()!="none")
			{
				GameObject trailer = (GameObject) Instantiate(Resources.Load("Vehicles/trailers/" + Level.GetTrailerID()), Truck.transform.position, Truck.transform.rotation);
				Trailer t = trailer.GetComponent<WTrailer>().trailer;
				t.Initiate2();
			}
		}
		
		//The minimap point is spawned when the player buys a trailer. The delivery is scanned.
		if(Level.GetTrailerID()!="none")
		{
			minimap_delivery.gameObject.SetActive(true);
		}
		else
		{
			minimap_delivery.gameObject.SetActive(false);
		}
		
		// One AI_Traffic component is added per waypoint set of the loaded map, each bound to the
		// player truck. This relies on city having been set by one of the map branches above.
		traffics = new AI_Traffic[city.waypoints.Length];
		for(int i=0;i<city.waypoints.Length;i++)
		{
			traffics[i]=gameObject.AddComponent<AI_Traffic>();
			traffics[i].dayNight = dayNight;
			traffics[i].Go(city.waypoints[i],Truck.gameObject,100, 200, false,city.waypoints[i].GetComponent<DrawWaypoints>().Highway,city.waypoints[i].GetComponent<DrawWaypoints>().AllowTrucks);
		}
		/// <summary>
		/// Set the conditions for the controller state using the user setting on the play menu.
		/// 0=Accelerometer
		/// 1=Buttons
		/// 2=Steering Wheel
		/// </summary>
		if (Level.GetDrivingMode() == 1)
		{
			steerLeftBtn.SetActive(true);
			steerRightBtn.SetActive(true);
			swheelScript.enabled=false;
		}
		else if (Level.GetDrivingMode() == 2)
		{
			steerLeftBtn.SetActive(false);
			steerRightBtn.SetActive(false);
			swheelScript.enabled=true;
		}
		else
		{
			steerLeftBtn.SetActive(false);
			steerRightBtn.SetActive(false);
			swheelScript.enabled=false;
		}
		// A connected Moga controller hides every on-screen steering control, overriding the
		// driving mode chosen above.
		if(mogaConnected)
		{
			steerLeftBtn.SetActive(false);
			steerRightBtn.SetActive(false);
			swheelScript.enabled=false;
		}
		
		Truck.damageSprite = damageSprite;
		Truck.fatigueSprite = fatigueSprite;
		//Create and point the desired camera into the truck
		Truck.carMain = this;
		gpsCamera.target = Truck.transform;
		dayNight.carMain=this;
		dayNight.attachedTo = Truck.transform;
		// Touch input flags and gas are cleared so no press carries over from a previous scene.
		InputController.gasPressed = false;
		InputController.brakePressed = false;
		InputController.leftPressed = false;
		InputController.rightPressed = false;
		InputController.sWheelPressed = false;
		InputController.gearPressed = false;
		forwardValue = 0;
		if(Level.spawnpoint)
		{
			tutActive = true;
			tutorial_panel.SetActive(true);
			if(mogaConnected)
			{
				if(mogaPro)
				{
					moga_pro_img.SetActive(true);
				}
				else
				{
					moga_pocket_img.SetActive(true);
				}
				
			}
			else
			{
				tutorial_panel.SetActive(true);
				tut0_img.SetActive(true);
			}
		}
        // SelectCar must run last, after Truck exists, because Update reads m_CarSettings, which
        // is set there.
        SelectCar(Truck);
	}

	public void PlaceDeliveryPoints()
	{
		int current_delivery_point = GetDeliveryIndex();
		minimap_delivery.position = new Vector3(delivery_points[current_delivery_point].position.x, minimap_delivery.position.y, delivery_points[current_delivery_point].position.z);
		delivery_map.position = new Vector3(delivery_points[current_delivery_point].position.x, delivery_map.position.y, delivery_points[current_delivery_point].position.z);
		lineRenderer = truck_pos_minimap.GetComponent<LineRenderer>();
        if(lineRenderer == null)
        {
            lineRenderer = truck_pos_minimap.AddComponent<LineRenderer>();
            // The line's material is made once, with the line, and destroyed with it.
            lineRenderer.material = new Material(Shader.Find("Mobile/Particles/Additive"));
        }
        lineRenderer.SetColors(Color.green, Color.green);
        // A width of 15 matches the minimap camera's scale.
        lineRenderer.SetWidth(15,15);
        lineRenderer.SetPosition(0, truck_pos_minimap.transform.position);
        lineRenderer.SetPosition(1, minimap_delivery.position);
	}
	//Save the game in Level 
	public void SaveGame()
	{
		Level.SetGameTime(dayNight.timeInHours);
		Level.SetSkyState(dayNight.GetCurrentState());
		Level.SetTruckCoords(Truck.transform.position.x,Truck.transform.position.y,Truck.transform.position.z);
		// The quaternion is stored as its four raw components, which is what Level.GetTruckRot
		// returns on load.
		Level.SetTruckRot(Truck.transform.rotation.x,Truck.transform.rotation.y,Truck.transform.rotation.z,Truck.transform.rotation.w);
		Level.SetTruckFuel(Truck.restFuel);
		Level.SetTruckDamage(Truck.damageLevel);
		Level.SetTruckFatigue(Truck.fatigueSeconds);
		
		if(Truck!=null)
		{
			if(Truck.distance!=0)
			{
				// The distance is stored divided by 1000. A distance of 0 never overwrites the
				// stored value.
				Level.SetDistance(Truck.distance/1000);
			}
		}
	}
	
	public void SaveGameFirst()
	{
		Level.SetGameTime(dayNight.timeInHours);
		Level.SetSkyState(dayNight.GetCurrentState());
		Level.SetTruckCoords(Truck.transform.position.x,Truck.transform.position.y,Truck.transform.position.z);
		Level.SetTruckRot(Truck.transform.rotation.x,Truck.transform.rotation.y,Truck.transform.rotation.z,Truck.transform.rotation.w);
		// Unlike SaveGame, this stores the truck's initial fuel, damage and fatigue instead of
		// their current values.
		Level.SetTruckFuel(Truck.GetInitFuel());
		Level.SetTruckDamage(Truck.GetInitDamage());
		Level.SetTruckFatigue(Truck.GetInitFatigue());
		
		if(Truck!=null)
		{
			if(Truck.distance!=0)
			{
				Level.SetDistance(Truck.distance/1000);
			}
		}
	}
	public void ReloadNewTruck()
	{
		Level.SetGameTime(dayNight.timeInHours);
		Level.SetSkyState(dayNight.GetCurrentState());
		Level.SetTruckCoords(Truck.transform.position.x,Truck.transform.position.y,Truck.transform.position.z);
		Level.SetTruckRot(Truck.transform.rotation.x,Truck.transform.rotation.y,Truck.transform.rotation.z,Truck.transform.rotation.w);
		Level.SetTruckFuel(Truck.GetInitFuel());
		Level.SetTruckDamage(Truck.GetInitDamage());
		Level.SetTruckFatigue(Truck.GetInitFatigue());
		if(Truck!=null)
		{
			if(Truck.distance!=0)
			{
				Level.SetDistance(Truck.distance/1000);
			}
		}
		// timeScale is reset first because this can be called from the pause menu, where it is 0.
		Time.timeScale = 1;
		// These flags make the next load restore the saved truck pose instead of using an entry
		// point or the spawn point.
		Level.savegame=true;//Next time we load we will load the gameplay
		Level.spawnpoint=false;
		Level.loadGame=1;//black loading screen
		Application.LoadLevel("LoadGameplay");
	}
	
	public void SaveTimeAndSky()
	{
		Level.SetGameTime(dayNight.timeInHours);
		Level.SetSkyState(dayNight.GetCurrentState());
		Level.SetTruckFuel(Truck.restFuel);
		Level.SetTruckDamage(Truck.damageLevel);
		Level.SetTruckFatigue(Truck.fatigueSeconds);
		if(Truck!=null)
		{
			if(Truck.distance!=0)
			{
				Level.SetDistance(Truck.distance/1000);
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Capture the input and set car values
	/// </summary>
	private void Update()
	{
		if (!m_CarSettings.externalInput)
		{
			//Fetch the desired player input from our new Input Manager
			m_bBrakeRelease = SendInput(m_Car, m_bBrakeRelease);
		}
		if(Input.GetKeyDown( KeyCode.C) )
		{
			ChangeCruise(false);
		}
		
		if(Input.GetKeyDown( KeyCode.A) )
		{
			TurnSignals(-1);
		}
		if(Input.GetKeyDown( KeyCode.S) )
		{
			TurnSignals(1);
		}
		if(Input.GetKeyDown( KeyCode.L))
		{
			HeadlightSwitch();
		}
	}
	public void ChangeCruise(bool off)
	{
		// Passing true always switches cruise off, whatever its state. Passing false toggles it.
		if (off)
		{
			forwardValue = 0;
			cruise=false;
		}
		else if(cruise==true)
		{
			//Desactivate Cruise
			forwardValue = 0;
			cruise=false;
		}
		else if(cruise==false)
		{
			// The current speed becomes the cruise cap used in LateUpdate.
			cSpeed = Truck.rigidbody.velocity.magnitude;
			cruise=true;
		}
	}
	public void Sleep()
	{
		yawning.Play();
		Truck.fatigueSeconds = Truck.GetInitFatigue();
		Truck.SetFatigue();
		// Sleeping restores full rest and moves the clock forward six hours before saving.
		dayNight.AdvanceTime(6.0f);
		SaveGame();
	}
	
	public int HeadlightSwitch()
	{
		// Headlights cycle through phases 0, 1, 2 and back to 0. The new phase is returned to the
		// caller.
		if(Truck.headlight_phase==0)
		{
			Truck.Headlights(1);
		}
		else if(Truck.headlight_phase==1)
		{
			Truck.Headlights(2);
		}
		else if(Truck.headlight_phase==2)
		{
			Truck.Headlights(0);
		}
		return Truck.headlight_phase;
	}
	
	/// <summary>
	/// Disable a car
	/// </summary>
	/// <param name="Car"></param>
	private void DisableCar(CarControl Car)
	{
		//Stop receiving any player input
        CarCameras Cams = Car.GetComponent<CarCameras>();
        Cams.showFixedCams = false;
        
		Car.motorInput = 0;
		Car.brakeInput = 1.0f;
		
        //Set CarSettings to default state
        CarSettings carSettings = Car.GetComponent<CarSettings>();
        if (carSettings)
        {
            carSettings.bypassABS = true;
        }

		//Disable the Car's input readings
		Car.readUserInput = false;
	}
	
	/// <summary>
	/// Enable a Car
	/// </summary>
	/// <param name="Car"></param>
	private void SelectCar(CarControl Car)
	{
		//Disable the Main Camera from following the previous car
        if (m_Car)
        {
            // The previous car's look-at point becomes the camera's second target before the new
            // car replaces it.
            MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
        }
		
		//Assign the newly selected Car Control Component to our member variable
		m_Car = Car;
		
		//Fetch the newly selected Car Cameras Component
        m_CarSettings = m_Car.GetComponent<CarSettings>();
        m_CarCameras = m_Car.GetComponent<CarCameras>();
		
		//Enable our Main Camera to follow the newly selected Car
		MainCamera.Target = m_Car.transform;
        m_CarCameras.showFixedCams = true;

        //Set CarSettings to default state
        m_CarSettings.bypassABS = false;
	}
	
	/// <summary>
	/// Disable UI stuff when the truck is attached or renable if not.
	/// </summary>
	/// <param name="b"></param>
	public void ControlsVisibility(bool b)
	{
		DashboardPanel.SetActive(b);
		swheelScript.visible=b;
	}
	
	public void DetachTrailer()
	{
		Truck.trailerAttached=false;
		// Destroying the truck's joint is what releases the trailer physically. Detaching also
		// counts as a finished job for the achievements.
		Destroy(Truck.cj);	
		
		minimap_delivery.gameObject.SetActive(false);
		if(lineRenderer!=null)
		{
			Destroy(lineRenderer.material);
			Destroy(lineRenderer);
			lineRenderer=null;
		}

		DoAchievements();
	}
	
	/// <summary>
	/// Pause/Resume the game
	/// </summary>
	/// <param name="p"></param>
	public void Pause(bool p)
	{
		//If pause we will show the PAUSE SCREEN
		pause=p;
		if(p)
		{
			dayNight.gameObject.SetActive(false);
			MainCamera.gameObject.SetActive(false);
			pauseCam.SetActive(true);
			camera_map.SetActive(true);//camera for map
			UpdatePauseMap();
			pauseMoney.text=Level.GetMoney().ToString() + "$";//we update the money label on the pause screen
			DashboardPanel.SetActive(false);
			MainPanel.SetActive(false);
			PausePanel.SetActive(true);
			
			DeactivateColors();
			CloseTabsPause();
			mapPanel.SetActive(true);
			mapBtn.defaultColor=activeColor;
			
			//We hide the steering wheel if enabled
			if(Level.GetDrivingMode()==2)
			{
				swheelScript.visible=false;
			}
			jobsDone.text="Jobs Done: [00CC00]" + Level.GetJobsDone() + "[-]";
		}
		else
		{
			dayNight.gameObject.SetActive(true);
			PausePanel.SetActive(false);
			// The dashboard stays hidden after resume while the interior camera is in use.
			if(!interiorCam)
			{
				DashboardPanel.SetActive(true);
			}
			MainPanel.SetActive(true);
			
			
			camera_map.SetActive(false);//camera for map
			pauseCam.SetActive(false);
			MainCamera.gameObject.SetActive(true);

			//We do the tuning now because it waas setted up on the truck pause options.
			DoTuning();
			//We restore on the steering wheel if enabled
			if(Level.GetDrivingMode()==2)
			{
				swheelScript.visible=true;
			}
		}
	}
	
	/// <summary>
	/// When horn button is hold
	/// </summary>
	/// <param name="on"></param>
	public void Horn(bool on)
	{
		if(on)
		{
			// Truck numbers map to one of three clips, so horns must hold at least three. Unknown
			// trucks use horns[1].
			int truck = Level.GetTruck();
			//each truck has a different horn
			if(truck==0) // 6 Wheeler				
			{
				hornSound.clip = horns[0];
				hornSound.Play();
			}
			else if(truck==1) // Yellow Truck				
			{
				hornSound.clip = horns[1];
				hornSound.Play();	
			}
			else if(truck==2) // Bison Truck										
			{
				hornSound.clip = horns[2];
				hornSound.Play();	
			}
			else if(truck==3) // Mustang Horse Truck									
			{
				hornSound.clip = horns[1];
				hornSound.Play();	
			}
			else if(truck==4) // Heavy Truck									
			{
				hornSound.clip = horns[0];
				hornSound.Play();	
			}
			else if(truck==5) // Eagle Hawk Truck									
			{
				hornSound.clip = horns[1];
				hornSound.Play();	
			}
			else if(truck==6) // Lumber Truck 									
			{
				hornSound.clip = horns[2];
				hornSound.Play();	
			}
			else if(truck==7) // Rhino truck									
			{
				hornSound.clip = horns[1];
				hornSound.Play();	
			}
			else if(truck==8) // Red metal truck								
			{
				hornSound.clip = horns[0];
				hornSound.Play();	
			}
			else if(truck==9) // Black Metal Truck								
			{
				hornSound.clip = horns[1];
				hornSound.Play();	
			}
			else if(truck==10) // White Metal Truck								
			{
				hornSound.clip = horns[2];
				hornSound.Play();	
			}
			else if(truck==11) // Truck 11								
			{
				hornSound.clip = horns[1];
				hornSound.Play();	
			}
			else // Invader and any other truck								
			{
				hornSound.clip = horns[1];
				hornSound.Play();	
			}
		}
		else
		{
			hornSound.Stop();	
		}
	}
	
	/// <summary>
	/// If the player enters a job we update the money on the pause menu.
	/// </summary>
	public void RefreshMoney()
	{
		pauseMoney.text=Level.GetMoney().ToString() + "$";//we update the money label on the pause screen
	}
	/// <summary>
	/// Apply the players values to the car.
	/// </summary>
	/// <param name="Car"></param>
	/// <param name="brakeRelease"></param>
	public static bool SendInput(CarControl Car, bool brakeRelease)
	{
		if(!mogaConnected)
		{
			//Accelerometer
			if(Level.GetDrivingMode()==0)
			{
				//Accelerometer smoothness from 0 - 500
				Vector3 dir = Vector3.zero;
				float sens = Level.GetSensitivity();
				dir.x = Input.acceleration.x*sens;
				
				if(Car.speed<50 && Car.speed>=25)
				{
					dir.x = dir.x*0.6f;//medium speed
				}
				else if(Car.speed<25 && Car.speed>=25)
				{
					dir.x = dir.x*0.6f;
				}
				else if(Car.speed>=50)
				{
					dir.x = dir.x*0.3f;//high speed
				}
				steerValue =dir.x;
			}
			// While gas is held, forwardValue is replaced by a value easing toward 1. With
			// Time.deltaTime of 0.02 at 50 fps, each frame closes 2.4% of the gap to full
			// throttle. Releasing the gas resets the ramp to 0.
			if(forwardValue>0)
			{
				slowForward = Mathf.Lerp (slowForward,1,Time.deltaTime*1.2f);
				forwardValue=slowForward;
			}
			else
			{
				slowForward=0;
			}
			
		}
		
				
		float forward;
		float reverse;
		// Both gears pass the same forward and reverse values. Only gearInput changes, which sets
		// the direction the motor drives.
		if (gear == 1)
		{
			Car.gearInput = 1;
			forward = forwardValue;
			reverse = reverseValue;	
		}
		else
		{
			Car.gearInput = -1;
			forward = forwardValue;
			reverse = reverseValue;
		}
		// Any brake input marks the brake as not released. This flag is returned to the caller and
		// kept in m_bBrakeRelease.
		if(reverse>0)
		{
			brakeRelease=false;	
		}

		Car.steerInput = steerValue;
		
		// With an empty tank the motor input is left at whatever value it last had, not set from
		// this frame's gas.
		if(Car.restFuel>0)
		{
			Car.motorInput = forward;
		}
		

		Car.brakeInput = reverse;
		Car.handbrakeInput = handbrakeValue;
        return brakeRelease;
    }
	/// <summary>
	/// Update the position of the pause map elements based on the players position
	/// </summary>
	public void UpdatePauseMap()
	{
		// A height of 200 keeps the marker above the map for the pause-map camera. The 180-degree
		// turn matches the marker's orientation.
		player_map.position = new Vector3(Truck.transform.position.x,200,Truck.transform.position.z);
		player_map.eulerAngles = new Vector3(0,Truck.transform.eulerAngles.y+180,0);
		//update delivery point
		if(Truck.trailerAttached==true)
		{
			delivery_map.gameObject.SetActive(true);
			int current_delivery_point = GetDeliveryIndex();
			delivery_map.position = new Vector3(delivery_points[current_delivery_point].position.x, delivery_map.position.y, delivery_points[current_delivery_point].position.z);
		}
		else
		{
			delivery_map.gameObject.SetActive(false);
		}
	}
	
	private void LateUpdate()
	{
		if(Truck!=null) // Make sure the truck exists
		{
			// The minimap marker is held at height 150. Only the line's truck end is updated each
			// frame, and its delivery end is set in PlaceDeliveryPoints.
			truck_pos_minimap.transform.position = new Vector3(Truck.gameObject.transform.position.x, 150, Truck.gameObject.transform.position.z);
			
			if(lineRenderer!=null)
			{
				lineRenderer.SetPosition(0, truck_pos_minimap.transform.position);
			}
		}
		//Pause System
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Pausing freezes physics and time through timeScale 0. Resuming restores 1 and
			// destroys both truck previews before the game view returns.
			if(!pause)
			{
				Time.timeScale = 0.0f;			
				Pause(true);
			}
			else
			{
				Time.timeScale = 1;
				truckPause.DestroyTruck();
				changeTruck.DestroyTruck();
				Pause(false);
			}
		}
		
		//Cruise implementation
		if(cruise)
		{
			// Cruise holds the gas fully down and caps the truck's speed at the speed it had when
			// cruise was turned on. The truck can slow down below that speed but never go above
			// it.
			forwardValue = 1;
			Truck.rigidbody.velocity = Vector3.ClampMagnitude(Truck.rigidbody.velocity,cSpeed);	
		}
		if(snowFx!=null)
		{
			snowFx.transform.position = new Vector3(Truck.gameObject.transform.position.x, Truck.gameObject.transform.position.y+10, Truck.gameObject.transform.position.z);	
		}
	}
	
	public void ReverseLights(bool on)
	{
		Truck.ReverseLights(on);
		if(on)
		{
			reverse_sound.Play();
		}
		else
		{
			reverse_sound.Stop();
		}
	}
	
	public void TurnSignals(int dir)
	{ 
		// Pressing the side already blinking turns it off. Pressing the other side switches over
		// to it. With nothing blinking, the pressed side turns on. The blinker sound then follows
		// whether any side is lit.
		if(Truck.leftBlinkers && dir==-1)
		{
			Truck.TurnSignals(0);
		}
		else if(Truck.rightBlinkers && dir==1)
		{
			Truck.TurnSignals(0);
		}
		else if(Truck.leftBlinkers && dir==1)
		{
			Truck.TurnSignals(1);
		}
		else if(Truck.rightBlinkers && dir==-1)
		{
			Truck.TurnSignals(-1);
		}
		else if(!Truck.rightBlinkers && !Truck.leftBlinkers)
		{
			Truck.TurnSignals(dir);
		}
		if((Truck.leftBlinkers || Truck.rightBlinkers) )
		{
			blinker_sound.Play();
		}
		else
		{
			
			blinker_sound.Stop();
		}
	}
	public string GetMapName(int m)
	{
		//Get the string name of the map
		string mapName=string.Empty;
		// The returned names are resource paths under Maps, so they must match the prefab names
		// exactly.
		switch(m)
		{
			case 1: mapName = "bismarck";//Get Current map
				break;
			case 2: mapName = "chicago";//Get Current map
				break;
			case 3: mapName = "denver";//Get Current map
				break;
			case 4: mapName = "los_angeles";//Get Current map
				break;
			case 5: mapName = "memphis";//Get Current map
				break;
			case 6: mapName = "miami";//Get Current map
				break;
			case 7: mapName = "new_york";//Get Current map
				break;
			case 8: mapName = "san_francisco";//Get Current map
				break;
			case 9: mapName = "sanantonio";//Get Current map
				break;
			case 10: mapName = "seattle";//Get Current map
				break;
			case 11: mapName = "washington";//Get Current map
				break;
			case 12: mapName = "hw1";//Get Current map
				break;
			case 13: mapName = "hw2";//Get Current map
				break;
			case 14: mapName = "hw3";//Get Current map
				break;
			case 15: mapName = "hw4";//Get Current map
				break;
			case 16: mapName = "hw5";//Get Current map
				break;
			case 17: mapName = "hw6";//Get Current map
				break;
			case 18: mapName = "hw7";//Get Current map
				break;
			case 19: mapName = "hw8";//Get Current map
				break;
			case 20: mapName = "hw9";//Get Current map
				break;
			case 21: mapName = "hw10";//Get Current map
				break;
			case 22: mapName = "hw11";//Get Current map
				break;
			case 23: mapName = "mexico";//Get Current map
				break;
			case 24: mapName = "hw12";//Get Current map
				break;
			case 25: mapName = "hw13";//Get Current map
				break;
			case 26: mapName = "vancouver";//Get Current map
				break;
			case 27: mapName = "hw14";//Get Current map
				break;
			case 28: mapName = "Winnipeg";//Get Current map
				break;
			default: mapName = "bismarck";//Get Current map
				break;
		}
		return mapName;
	}
	//Close the trucks,health,maps and stats menu
	public void CloseTabsPause()
	{
		helpPanel.SetActive(false);
		mapPanel.SetActive(false);
		statsPanel.SetActive(false);
		truckPanel.SetActive(false);
		getmorePanel.SetActive(false);
	}
	//Remove colors from the buttons
	public void DeactivateColors()
	{
		helpBtn.defaultColor = baseColor;
		helpBtn.OnHover(false);
		mapBtn.defaultColor = baseColor;
		mapBtn.OnHover(false);
		statsBtn.defaultColor = baseColor;
		statsBtn.OnHover(false);
		truckBtn.defaultColor = baseColor;
		truckBtn.OnHover(false);	
	}
	//Do the speed tuning if applicable.
	public void DoTuning()
	{
		Truck.ActivateTuning();
	}
	
	//Start Delivery Point Functions
	public int GetDeliveryIndex()
	{
		// Each city owns two consecutive entries in delivery_points, so the index is twice the
		// city's position in the city list plus the dock. For example, city 3 with dock 1 gives 4
		// + 1 = 5. Cities 23, 26 and 28 follow city 11 at offsets 22, 24 and 26, so
		// delivery_points needs at least 28 entries.
		int index=0;
		if(Level.GetDestCity()==1)
		{
			index=0+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==2)
		{
			index=2+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==3)
		{
			index=4+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==4)
		{
			index=6+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==5)
		{
			index=8+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==6)
		{
			index=10+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==7)
		{
			index=12+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==8)
		{
			index=14+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==9)
		{
			index=16+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==10)
		{
			index=18+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==11)
		{
			index=20+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==23)
		{
			index=22+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==26)
		{
			index=24+Level.GetDestDock();
		}
		else if(Level.GetDestCity()==28)
		{
			index=26+Level.GetDestDock();
		}
		// Any destination city not listed above falls back to index 0.
		return index;
	}
	//End Delivery Ppoint Functions
	
	//Start Achievement Functions
	void DoAchievements()
	{
		// Sign-in is only started here, and the unlock calls below run right away without waiting
		// for it.
		if (!GPGSUnityPlugin.IsSignedIn()) {
			GPGSUnityPlugin.BeginUserInitiatedSignIn();
		} 
		//ACHIEVEMENT - LEVEL 1
		Level.SetJobsDone(Level.GetJobsDone()+1);
		if(Level.GetJobsDone()>=1)
		{
			GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_JOBS_1");
		}
		
		//ACHIEVEMENT - LEVEL 5
		if(Level.GetJobsDone()>=5)
		{
			GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_JOBS_5");
		}	
		
		//ACHIEVEMENT - LEVEL 10
		if(Level.GetJobsDone()>=10)
		{
			GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_JOBS_10");
		}
		
		//ACHIEVEMENT - LEVEL 15
		if(Level.GetJobsDone()>=15)
		{
			GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_JOBS_15");
		}
		
		//ACHIEVEMENT - LEVEL 20
		if(Level.GetJobsDone()>=20)
		{
			GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_JOBS_20");
		}
		
		//ACHIEVEMENT - LEVEL 50
		if(Level.GetJobsDone()>=50)
		{
			GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_JOBS_50");	
		}

		//ACHIEVEMENT - LEVEL 100
		if(Level.GetJobsDone()>=100)
		{
			GPGSUnityPlugin.UnlockAchievement("ACHIEVEMENT_ID_JOBS_100");	
		}
	}
	
	//End Achievement Functions
	
	//Start Tutorial Functions
	public void CloseTutorial()
	{
		tutorial_panel.SetActive(false);
		tutActive = false;
	}
	public void NextTutorial()
	{
		tut0_img.SetActive(false);
		tut1_img.SetActive(true);
		// tutActive is cleared here while the second tutorial image is still shown.
		tutActive = false;
	}
	
	public void CloseMoga()
	{
		moga_pocket_img.SetActive(false);
		moga_pro_img.SetActive(false);
		tutActive = false;
	}
	//End Tutorial Functions
	GameObject snowFx;
}
