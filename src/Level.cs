/*
 * Keeps the game's progress and settings as static wrappers over PlayerPrefs, one getter and
 * setter pair per key, so any script can read or write them without a reference to this component.
 * A handful of static fields also carry flags between scene loads without being saved. NewGame
 * overwrites a chosen group of keys to start a fresh run. None of these methods calls
 * PlayerPrefs.Save, so writes reach disk when Unity next saves its prefs, such as on a normal
 * quit.
 */
using UnityEngine;

/// <summary>
/// Every value here is saved in PlayerPrefs under a fixed key. The second argument of each getter
/// is the value used on a fresh install, so renaming a key makes saved progress fall back to that
/// value.
/// </summary>
public class Level : MonoBehaviour {

	//Cache
	public static bool savegame;
	/// <summary>
	/// These statics are never written to PlayerPrefs: they keep their values across
	/// Application.LoadLevel calls but start as false or 0 on each launch. The rescue button in
	/// PauseButtons sets savegame, spawnpoint, entrypoint and loadingmap just before it loads the
	/// gameplay scene.
	/// </summary>
	public static bool spawnpoint;
	public static int entrypoint;
	public static int currentLevel;
	public static int loadingmap;
	public static int showads;

	/// <summary>
	/// The main menu button sets this to 0 and the rescue button sets it to 1, each time before a
	/// scene load.
	/// </summary>
	public static int loadGame = 0;
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetSpeed(){
		// Like the driving mode below, speed is stored as an int and reads as 0 until something
		// writes it.
		return PlayerPrefs.GetInt("speed", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetSpeed(int b){
		PlayerPrefs.SetInt("speed", b);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetDrivingMode(){
		return PlayerPrefs.GetInt("drivingmode", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetDrivingMode(int b){
		PlayerPrefs.SetInt("drivingmode", b);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static float GetSensitivity(){
		// Sensitivity is a float that reads as 1 until something saves it.
		return PlayerPrefs.GetFloat("sensitivity", 1);
	}
	
	//-------------------------------------------------------------
	public static void SetSensitivity(float b){
		PlayerPrefs.SetFloat("sensitivity", b);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static float GetDistance(){
		// The setter replaces the stored total, so a caller that adds distance must read it, add
		// to it and write the sum back.
		return PlayerPrefs.GetFloat("distance", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetDistance(float t){
		PlayerPrefs.SetFloat("distance", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetTimesPlayed(){
		return PlayerPrefs.GetInt("timesplayed", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetTimesPlayed(int t){
		PlayerPrefs.SetInt("timesplayed", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetPremiumAds(){
		return PlayerPrefs.GetInt("premiumads", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetPremiumAds(int t){
		PlayerPrefs.SetInt("premiumads", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetJobsDone(){
		// The share buttons in PauseButtons write this count into their message text.
		return PlayerPrefs.GetInt("jobsdone", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetJobsDone(int t){
		PlayerPrefs.SetInt("jobsdone", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetTruckOwned(int t){
		// Each truck index has its own key, for example index 3 uses "truckowned3". A value of 1
		// means owned and anything missing reads as 0.
		return PlayerPrefs.GetInt("truckowned"+t.ToString(), 0);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckOwned(int t, int i){
		// The truck purchase writes 1 here only after taking the price, using the index from
		// changeTruck.curTruck.
		PlayerPrefs.SetInt("truckowned"+t.ToString(), i);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetFirstTime(){
		return PlayerPrefs.GetInt("firsttime", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetFirstTime(int t){
		PlayerPrefs.SetInt("firsttime", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static Vector3 GetTruckCoords(){
		// A missing save reads as the origin, so the caller must know whether a position was ever
		// stored.
		return new Vector3(PlayerPrefs.GetFloat("truck_x", 0), PlayerPrefs.GetFloat("truck_y", 0), PlayerPrefs.GetFloat("truck_z", 0));
	}
	
	//-------------------------------------------------------------
	public static void SetTruckCoords(float x, float y, float z){
		// Each axis has its own key, and GetTruckCoords rebuilds the position from them in x, y, z
		// order.
		PlayerPrefs.SetFloat("truck_x", x);
		PlayerPrefs.SetFloat("truck_y", y);
		PlayerPrefs.SetFloat("truck_z", z);
	}
	#endregion
	

	#region Functions
	//-------------------------------------------------------------
	public static Quaternion GetTruckRot(){
		// With nothing saved, every component is 0 and the result is not a valid rotation, so only
		// use it after SetTruckRot has run.
		return new Quaternion(PlayerPrefs.GetFloat("rot_x", 0), PlayerPrefs.GetFloat("rot_y", 0), PlayerPrefs.GetFloat("rot_z", 0), PlayerPrefs.GetFloat("rot_w", 0));
	}
	
	//-------------------------------------------------------------
	public static void SetTruckRot(float x, float y, float z, float w){
		// The components are stored as given, with no normalising, and GetTruckRot passes them
		// back to the Quaternion constructor in the same x, y, z, w order.
		PlayerPrefs.SetFloat("rot_x", x);
		PlayerPrefs.SetFloat("rot_y", y);
		PlayerPrefs.SetFloat("rot_z", z);
		PlayerPrefs.SetFloat("rot_w", w);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetMap(){
		// The map and destination city default to 1, but NewGame sets the destination city to 0,
		// so the two starting values differ.
		return PlayerPrefs.GetInt("map", 1);
	}
	
	//-------------------------------------------------------------
	public static void SetMap(int t){
		PlayerPrefs.SetInt("map", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetTruck(){
		// The index of the truck in use. PauseButtons spawns the preview from it and compares it
		// with changeTruck.curTruck to skip choosing the current truck again.
		return PlayerPrefs.GetInt("truck", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetTruck(int t){
		PlayerPrefs.SetInt("truck", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetMoney(){
		return PlayerPrefs.GetInt("money", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetMoney(int t){
		// The value is stored as given with no lower bound. The rescue button subtracts 2000
		// regardless, and purchases read GetMoney, subtract the cost and write the result back.
		PlayerPrefs.SetInt("money", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetXp(){
		return PlayerPrefs.GetInt("xp", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetXp(int t){
		PlayerPrefs.SetInt("xp", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetDestCity(){
		return PlayerPrefs.GetInt("destcity", 1);
	}
	
	//-------------------------------------------------------------
	public static void SetDestCity(int t){
		PlayerPrefs.SetInt("destcity", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetDestDock(){
		// The cancel-job button and NewGame both set the destination city and dock to 0.
		return PlayerPrefs.GetInt("destdock", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetDestDock(int t){
		PlayerPrefs.SetInt("destdock", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static string GetTrailerID(){
		// The text "none" marks that no trailer is attached, and PauseButtons compares against
		// that exact string.
		return PlayerPrefs.GetString("trailerid", "none");
	}
	
	//-------------------------------------------------------------
	public static void SetTrailerID(string t){
		// Any text other than "none" counts as an attached trailer in the cancel-job check, and
		// both the cancel button and NewGame clear it by writing "none".
		PlayerPrefs.SetString("trailerid", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetJobValue(){
		// Cancelling a job sets this back to 0 along with the trailer and destination.
		return PlayerPrefs.GetInt("jobvalue", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetJobValue(int t){
		PlayerPrefs.SetInt("jobvalue", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetCancelJob(){
		// The cancel fee is subtracted from money when a job is cancelled and then set to 0, so a
		// second cancel costs nothing until a new fee is saved.
		return PlayerPrefs.GetInt("canceljob", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetCancelJob(int t){
		PlayerPrefs.SetInt("canceljob", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static string GetTrailerName(){
		// NewGame resets the trailer ID but not this name, so after a new game the name keeps
		// whatever was last saved.
		return PlayerPrefs.GetString("trailername", "none");
	}
	
	//-------------------------------------------------------------
	public static void SetTrailerName(string t){
		PlayerPrefs.SetString("trailername", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static float GetGameTime(){
		// The clock starts at 12 when nothing is saved.
		return PlayerPrefs.GetFloat("gametime", 12);
	}
	
	//-------------------------------------------------------------
	public static void SetGameTime(float t){
		PlayerPrefs.SetFloat("gametime", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetSkyState(){
		// The sky state reads as 2 until something saves it.
		return PlayerPrefs.GetInt("skystate", 2);
	}
	
	//-------------------------------------------------------------
	public static void SetSkyState(int t){
		PlayerPrefs.SetInt("skystate", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static float GetTruckFuel(){
		return PlayerPrefs.GetFloat("truckfuel", 100);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckFuel(float t){
		// Fuel reads as 100 until something saves it, and nothing in NewGame resets it.
		PlayerPrefs.SetFloat("truckfuel", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static float GetTruckDamage(){
		// Damage defaults to 100, the same as full fuel, which suggests a health-style scale where
		// 100 is the start.
		return PlayerPrefs.GetFloat("truckdamage", 100);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckDamage(float t){
		PlayerPrefs.SetFloat("truckdamage", t);
	}
	#endregion

	#region Functions
	//-------------------------------------------------------------
	public static int GetTruckFatigue(){
		// Fatigue starts at 1500 on a fresh save.
		return PlayerPrefs.GetInt("truckfatigue", 1500);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckFatigue(int t){
		// Fatigue is an int, unlike fuel and damage, which are floats.
		PlayerPrefs.SetInt("truckfatigue", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetTruckEngine(){
		// Upgrade levels start at 1, not 0. NewGame and a truck change both reset them to 1.
		return PlayerPrefs.GetInt("truckengine", 1);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckEngine(int t){
		PlayerPrefs.SetInt("truckengine", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetTruckTransmission(){
		return PlayerPrefs.GetInt("trucktransmission", 1);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckTransmission(int t){
		// The upgrade purchase writes tires, engine and transmission from the UpgradeBar values,
		// and only when the cost is nonzero and no greater than the money.
		PlayerPrefs.SetInt("trucktransmission", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetTruckTires(){
		return PlayerPrefs.GetInt("trucktires", 1);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckTires(int t){
		PlayerPrefs.SetInt("trucktires", t);
	}
	#endregion
	#region Functions
	//-------------------------------------------------------------
	public static int GetTruckColor(){
		return PlayerPrefs.GetInt("truckcolor", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckColor(int t){
		// Both NewGame and a truck change set the colour index back to 0.
		PlayerPrefs.SetInt("truckcolor", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetTruckBullbar(){
		// The appearance purchase stores 1 when the bullbar checkbox is ticked and 0 otherwise.
		// The lights key below follows the same rule.
		return PlayerPrefs.GetInt("truckbullbar", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckBullbar(int t){
		PlayerPrefs.SetInt("truckbullbar", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static int GetTruckLights(){
		return PlayerPrefs.GetInt("trucklights", 0);
	}
	
	//-------------------------------------------------------------
	public static void SetTruckLights(int t){
		PlayerPrefs.SetInt("trucklights", t);
	}
	#endregion
	
	#region Functions
	//-------------------------------------------------------------
	public static void NewGame(){
		// Only the truck choice, its look and upgrades, the destination and the trailer are reset
		// here. Money, xp, owned trucks, fuel, damage, fatigue, position, rotation, map, job
		// value, cancel fee and trailer name keep their saved values.
		SetTruck(0);
		SetTruckBullbar(0);
		SetTruckColor(0);
		SetTruckLights(0);
		SetTruckEngine(1);
		SetTruckTires(1);
		SetTruckTransmission(1);
		SetDestCity(0);
		SetDestDock(0);
		// This is the same "none" text that GetTrailerID returns by default, so after a new game
		// the cancel check sees no trailer.
		SetTrailerID("none");
	}
	#endregion
}
