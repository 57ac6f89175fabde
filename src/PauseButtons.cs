/*
 * Handles clicks on the pause menu's buttons. Each button carries its own instance with one flag
 * set, and OnClick runs the first matching branch of its if-else chain. Branches switch pause tabs
 * and truck sub-tabs through CarMain and TruckPause, and spawn or destroy the truck previews. They
 * also apply purchases by reading and writing the Level store, or pass store and share actions to
 * the billing plugin or the browser. A failed money check destroys the preview and shows the
 * shared not-enough panel.
 */
using UnityEngine;

public class PauseButtons : MonoBehaviour {
	
	//---------------------------------------------------------
	#region Settings
	public CarMain carMain;
	public TruckPause truckPause;
	public StatsPause statsPause;
	public ChangeTruck changeTruck;
	public SaveCircle saveCircle;
	#endregion

	#region Variables
	public bool Resume_Btn;
	public bool SaveGame_Btn;
	public bool MainMenu_Btn;
	public bool Map_Btn;
	public bool Stats_Btn;
	public bool Truck_Btn;
	public bool Help_Btn;
	public bool Rescue_Btn;
	public bool cancel_job;
	// truck
	public bool truckbtn_info;
	public bool truckbtn_change;
	public bool truckbtn_upgrade;
	public bool truckbtn_appearence;
	public bool truckbtn_buyTruck;
	public bool truckbtn_nextTruck;
	public bool truckbtn_prevTruck;
	public bool truckbtn_tiresR;
	public bool truckbtn_tiresL;
	public bool truckbtn_engineR;
	public bool truckbtn_engineL;
	public bool truckbtn_transmissionR;
	public bool truckbtn_transmissionL;
	public bool buy_upgrades;
	public bool Btn_200000;
	public bool Btn_500000;
	public bool Btn_unlock_trucks;
	public bool Btn_remove_ads;
	public bool Btn_restore_purchase;
	public bool notenough_close;
	public bool notenough_getmore;
	public UpgradeBar tires;
	public UpgradeBar engine;
	public UpgradeBar transmission;
	public bool truckbtn_bullbar;
	public bool truckbtn_lights;
	public bool truckbtn_colorL;
	public bool truckbtn_colorR;
	public bool buy_appearence;
	public bool tut_close;
	public bool tut_close_moga;
	public bool tut_next;
	public CheckBox bullbar;
	public CheckBox lights;
	public bool share_fb;
	public bool share_tw;
	public bool share_g;
	public ColorBar colorbar;
	#endregion

	#region Functions
	//---------------------------------------------------------
	void OnClick () {
		if(Resume_Btn){
			// Time scale is restored because the pause control set it to 0, and both truck
			// previews are removed so none stays in the scene.
			Time.timeScale = 1;
			truckPause.DestroyTruck();
			changeTruck.DestroyTruck();
			carMain.Pause(false);
		} else if(MainMenu_Btn){
			// Time scale is set back to 1 before the scene loads so the next scene does not start
			// frozen.
			Level.loadGame = 0;
			Time.timeScale = 1;
			Application.LoadLevel("LoadingScene");
		} else if(SaveGame_Btn){
			carMain.SaveGame();
			saveCircle.Go();
		} else if(Map_Btn){
			// Each tab follows the same steps: clear all highlights and close all pause tabs, then
			// open one panel and colour its button with activeColor.
			carMain.DeactivateColors();
			carMain.CloseTabsPause();
			carMain.mapPanel.SetActive(true);
			carMain.camera_map.SetActive(true);
			carMain.mapBtn.defaultColor = carMain.activeColor;
			truckPause.DestroyTruck();
		} else if(Stats_Btn){
			carMain.DeactivateColors();
			carMain.CloseTabsPause();
			carMain.statsPanel.SetActive(true);
			carMain.camera_map.SetActive(false);
			carMain.statsBtn.defaultColor = carMain.activeColor;
			truckPause.DestroyTruck();
			statsPause.Refresh();
		} else if(Truck_Btn){
			carMain.DeactivateColors();
			carMain.CloseTabsPause();
			carMain.truckPanel.SetActive(true);
			carMain.camera_map.SetActive(false);
			// The truck tab always opens on its info sub-tab, with the current truck spawned and
			// every upgrade and appearance control reset.
			truckPause.CloseTabsTruck();
			truckPause.DeactivateColors();
			truckPause.panelInfo.SetActive(true);
			truckPause.btnInfo.defaultColor = truckPause.activeColor;
			carMain.truckBtn.defaultColor = carMain.activeColor;
			truckPause.SpawnTruck(Level.GetTruck());
			changeTruck.RefreshInfo();
			tires.Reset();
			engine.Reset();
			transmission.Reset();
			bullbar.Reset();
			lights.Reset();
			colorbar.Reset();
			truckPause.sTruck.Reset();
		} else if(Help_Btn){
			carMain.DeactivateColors();
			carMain.CloseTabsPause();
			carMain.helpPanel.SetActive(true);
			carMain.camera_map.SetActive(false);
			carMain.helpBtn.defaultColor = carMain.activeColor;
			truckPause.DestroyTruck();
		}
		//truck
		
		else if(truckbtn_info){
			truckPause.DeactivateColors();
			truckPause.CloseTabsTruck();
			changeTruck.RefreshInfo();
			changeTruck.DestroyTruck();
			truckPause.SpawnTruck(Level.GetTruck());
			truckPause.panelInfo.SetActive(true);
			truckPause.btnInfo.defaultColor = truckPause.activeColor;
		} else if(truckbtn_change){
			truckPause.DeactivateColors();
			truckPause.CloseTabsTruck();
			// The change tab builds its own preview through Initiate, so both existing previews
			// are removed first.
			truckPause.DestroyTruck();
			changeTruck.DestroyTruck();
			changeTruck.Initiate();
			truckPause.panelChange.SetActive(true);
			truckPause.btnChange.defaultColor = truckPause.activeColor;
		} else if(truckbtn_upgrade){
			truckPause.DeactivateColors();
			truckPause.CloseTabsTruck();
			changeTruck.DestroyTruck();
			truckPause.SpawnTruck(Level.GetTruck());
			truckPause.panelUpgrade.SetActive(true);
			truckPause.btnUpgrade.defaultColor = truckPause.activeColor;
		} else if(truckbtn_appearence){
			truckPause.DeactivateColors();
			truckPause.CloseTabsTruck();
			changeTruck.DestroyTruck();
			truckPause.SpawnTruck(Level.GetTruck());
			truckPause.panelAppearence.SetActive(true);
			truckPause.btnAppearence.defaultColor = truckPause.activeColor;
		} else if(truckbtn_tiresR){
			// Upgrade bars only change the pending selection; nothing is saved until buy_upgrades.
			tires.Increase();
		} else if(truckbtn_tiresL){
			tires.Decrease();
		} else if(truckbtn_engineR){
			engine.Increase();
		} else if(truckbtn_engineL){
			engine.Decrease();
		} else if(truckbtn_transmissionR){
			transmission.Increase();
		} else if(truckbtn_transmissionL){
			transmission.Decrease();
		} else if(truckbtn_bullbar){
			bullbar.ChangeCheck();
			// The preview part follows the checkbox at once, before the appearance is bought.
			truckPause.sTruck.bullbar.SetActive(bullbar.check);
		} else if(truckbtn_lights){
			lights.ChangeCheck();
			truckPause.sTruck.lights.SetActive(lights.check);
		} else if(truckbtn_colorR){
			colorbar.NextColor();
		} else if(truckbtn_colorL){
			colorbar.PrevColor();
		} else if(buy_upgrades){
			// A zero cost means nothing is pending, so the click does nothing. Worked example: a
			// cost of 1500 with 2000 money saves the three levels and leaves 500; with 1000 money
			// the preview is destroyed and the not-enough panel opens.
			if(truckPause.upgradeCost == 0){ return; }
			if(truckPause.upgradeCost <= Level.GetMoney()){
				Level.SetTruckTires(tires.val);
				Level.SetTruckEngine(engine.val);
				Level.SetTruckTransmission(transmission.val);
				Level.SetMoney(Level.GetMoney() - truckPause.upgradeCost);
				// Cost is zeroed before UpdateCostUpgrades so the shown price and the next click
				// see nothing pending.
				truckPause.upgradeCost = 0;
				truckPause.UpdateCostUpgrades();
				carMain.pauseMoney.text = Level.GetMoney().ToString() + "$";
			} else {
				truckPause.DestroyTruck();
				truckPause.NotEnoughPanel.SetActive(true);
			}
		} else if(buy_appearence){
			if(truckPause.appearenceCost == 0){ return; }
			if(truckPause.appearenceCost <= Level.GetMoney()){
				// Checkbox states are stored as 1 or 0.
				if(bullbar.check){
					Level.SetTruckBullbar(1);
				} else {
					Level.SetTruckBullbar(0);
				}
				if(lights.check){
					Level.SetTruckLights(1);
				} else {
					Level.SetTruckLights(0);
				}
				Level.SetMoney(Level.GetMoney() - truckPause.appearenceCost);
				truckPause.appearenceCost = 0;
				truckPause.UpdateCostAppearence();
				carMain.pauseMoney.text = Level.GetMoney().ToString() + "$";
			} else {
				truckPause.DestroyTruck();
				truckPause.NotEnoughPanel.SetActive(true);
			}
		} else if(notenough_close){
			// The not-enough panel is shared: it closes back to the change tab's preview while that
			// tab is open, else to the truck preview, which the upgrade tabs destroyed to show it.
			if(!truckPause.panelChange.activeSelf){
				truckPause.SpawnTruck(Level.GetTruck());
			} else {
				changeTruck.Initiate();
			}
			truckPause.NotEnoughPanel.SetActive(false);
		} else if(notenough_getmore){
			truckPause.DestroyTruck();
			changeTruck.DestroyTruck();
			truckPause.NotEnoughPanel.SetActive(false);
			carMain.DeactivateColors();
			carMain.CloseTabsPause();
			carMain.getmorePanel.SetActive(true);
		}
		
		else if(cancel_job){
			// Needs a trailer other than none and money strictly above the cancel fee, so a fee of
			// 500 with 500 money opens the not-enough panel. On success the job fields are
			// cleared, the fee is paid and the trailer is detached. Any body still joined to the
			// truck's joint is then destroyed.
			if((Level.GetCancelJob() < Level.GetMoney()) && (Level.GetTrailerID() != "none")){
				Level.SetTrailerID("none");
				Level.SetJobValue(0);
				Level.SetDestCity(0);
				Level.SetDestDock(0);
				Level.SetMoney(Level.GetMoney()-Level.GetCancelJob());
				Level.SetCancelJob(0);
				statsPause.Refresh();
				carMain.RefreshMoney();
				carMain.DetachTrailer();
				if(carMain.Truck.cj.connectedBody != null){
					Destroy(carMain.Truck.cj.connectedBody.gameObject);
				}
			} else {
				truckPause.DestroyTruck();
				truckPause.NotEnoughPanel.SetActive(true);
			}
		}
		
		else if(truckbtn_buyTruck){
			// Choosing the truck already in use does nothing. An owned truck is switched to at no
			// cost; otherwise its price must not exceed the player's money. Either way, engine,
			// transmission and tires restart at 1 and colour at 0 before the truck reloads.
			if(changeTruck.curTruck == Level.GetTruck()){ return; }
			if(Level.GetTruckOwned(changeTruck.curTruck) == 1){
				Level.SetTruck(changeTruck.curTruck);
				Level.SetTruckEngine(1);
				Level.SetTruckTransmission(1);
				Level.SetTruckTires(1);
				Level.SetTruckColor(0);
				carMain.ReloadNewTruck();
			} else {
				if(changeTruck.GetTruckPrice(changeTruck.curTruck) <= Level.GetMoney()){
					Level.SetMoney(Level.GetMoney()-changeTruck.GetTruckPrice(changeTruck.curTruck));
					Level.SetTruckOwned(changeTruck.curTruck, 1);
					Level.SetTruck(changeTruck.curTruck);
					Level.SetTruckEngine(1);
					Level.SetTruckTransmission(1);
					Level.SetTruckTires(1);
					Level.SetTruckColor(0);
					carMain.ReloadNewTruck();
					changeTruck.UnlockTruckAchievement(changeTruck.curTruck);
				} else {
					changeTruck.DestroyTruck();
					changeTruck.NotEnoughPanel.SetActive(true);
				}
			}
		}
		
		else if(truckbtn_nextTruck){
			changeTruck.NextTruck();
		} else if(truckbtn_prevTruck){
			changeTruck.PrevTruck();
		}
		
		else if(Rescue_Btn){
			// Deducts a flat 2000, sets the load flags read on reload, restores time scale and
			// loads the gameplay scene.
			Level.SetMoney(Level.GetMoney()-2000);
			carMain.ReloadNewTruck();
			Level.loadGame = 1;
			Level.savegame = false;
			Level.spawnpoint = false;
			Level.entrypoint = 1;
			Level.loadingmap = 1;
			Time.timeScale = 1;
			Application.LoadLevel("LoadGameplay");
		}
		//Store
		else if(Btn_200000){
			// Each store button passes its product id to the billing plugin's purchase call.
			GoogleIAB.purchaseProduct("2sute");
		} else if(Btn_500000){
			GoogleIAB.purchaseProduct("5sute");
		} else if(Btn_unlock_trucks){
			GoogleIAB.purchaseProduct("trucks");
		} else if(Btn_remove_ads){
			GoogleIAB.purchaseProduct("ads");
		}
		
		else if(Btn_restore_purchase){			
			// Restoring queries the same four product ids that the store buttons buy.
			string[] testSkus = {"2sute", "5sute", "ads", "trucks" };
			GoogleIAB.queryInventory(testSkus);
		}
		
		//tutorial
		else if(tut_close){
			carMain.CloseTutorial();
		} else if(tut_close_moga){
			carMain.CloseMoga();
		} else if(tut_next){
			carMain.NextTutorial();
		}
		
		//Share
		else if(share_fb){
			// The share text embeds the finished job count, with spaces written as %20 for the
			// URL.
			Application.OpenURL("http://www.facebook.com/sharer/sharer.php?s=100&p[url]=https://play.google.com/store/apps/details?id=com.selvonex.trucksimulator3d&p[images][0]=http://www.selvonex.com/wp-content/uploads/2013/12/mini_logo.png&p[title]=Play%20Truck%20Simulator%203D!&p[summary]=I've%20just%20finished%20"+Level.GetJobsDone().ToString()+"%20jobs%20on%20Truck%20Simulator%203D!");
		} else if(share_g){
			Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.selvonex.trucksimulator3d");
		} else if(share_tw){
			Application.OpenURL("http://twitter.com/home?status=I've%20just%20finished%20"+Level.GetJobsDone().ToString()+"%20jobs%20on%20Truck%20Simulator%203D!");
		}
	}
	#endregion
}
