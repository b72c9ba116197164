/*
 * Drives a game menu. On load it reads saved audio levels, language and unlock flags from
 * PlayerPrefs and pushes them into sliders, price labels and the ship and track menu objects.
 * After that, UI events write changes straight back to PlayerPrefs. Awake runs first and fills
 * musicLevel and soundsLevel, which Start then hands to the sliders. In debug builds Start can
 * overwrite every track flag before CheckData reads them back. Purchases trade the saved
 * "TotalScore" for a ship and record it under a "ShipNBuyed" key, the same key CheckData reads on
 * the next load.
 */
using System;
using UnityEngine;

/// <summary>
/// Main class to handle menu events.
/// Use it as interface to trigger activity functions.
/// </summary>
public class SaveMenuPreferences : MonoBehaviour {
	public UISlider		musicSlider;
	public UISlider		soundFxSlider;
	public GameObject	mCamera;
	public GameObject	rateButton;
	
	public GameObject	languagePanel;
	/// <summary>
	/// Language name read from PlayerPrefs in Awake and passed to Localization as its starting
	/// language.
	/// </summary>
	private string		savedLanguage;
	
	
	
	/// <summary>
	/// When set, Start rewrites all 17 track flags from AllTracksActive before the menus are
	/// checked, so the saved unlock state is replaced.
	/// </summary>
	public bool			debug;
	public float		musicLevel;
	public float		soundsLevel;
	public bool			AllTracksActive;
	
	/* ship's prices */
	public UILabel		labelShip1Price;
	public UILabel		labelShip2Price;
	public UILabel		labelShip3Price;
	public UILabel		labelShip4Price;
	public UILabel		labelShip5Price;
	public UILabel		labelShip6Price;
	
	/// <summary>
	/// Prices in TotalScore credits; Start shows them on the matching labels and BuyShip compares
	/// against them. Ship 1 costs 0, so its purchase can never be refused.
	/// </summary>
	private int			ship1Price		= 0;
	private int			ship2Price		= 2500;
	private int 		ship3Price		= 3500;
	private int 		ship4Price		= 5000;
	private int 		ship5Price		= 8000;
	private int 		ship6Price		= 12000;
	
	/* locked menu */
	public GameObject	menuShip1;
	public GameObject	menuShip2;
	public GameObject	menuShip3;
	public GameObject	menuShip4;
	public GameObject	menuShip5;
	public GameObject	menuShip6;
	public GameObject	menuTrack1;
	public GameObject	menuTrack2;
	public GameObject	menuTrack3;
	public GameObject	menuTrack4;
	public GameObject	menuTrack5;
	public GameObject	menuTrack6;
	public GameObject	menuTrack7;
	public GameObject	menuTrack8;
	public GameObject	menuTrack9;
	public GameObject	menuTrack10;
	public GameObject	menuTrack11;
	public GameObject	menuTrack12;
	public GameObject	menuTrack13;
	public GameObject	menuTrack14;
	public GameObject	menuTrack15;
	public GameObject	menuTrack16;
	public GameObject	menuTrack17;
	
	
	/// <summary>
	/// Scratch values shared by BuyShip, Start and CheckData; nothing in them lasts between calls.
	/// </summary>
	private int			tempCredits;
	private int			tempValue;
	
	public int			advertValue;
	
	
	private DateTime	ora;
	
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake(){			
		// Runs before anything else so the "Advert" flag is written for today before any other
		// object reads it.
		AdvertSetter();
		
		// Missing keys read as 0, so a first run would start muted if the branch below did not
		// step in.
		musicLevel		= PlayerPrefs.GetFloat("MusicLevel");
		soundsLevel		= PlayerPrefs.GetFloat("SoundFxLevel");		
		savedLanguage	= PlayerPrefs.GetString("Language");
		
		
		// A stored 1 means setup has already been done, so the language panel is hidden and the
		// saved levels are kept. Otherwise the panel stays up and both levels are forced to full
		// volume; this value is not saved here.
		if (PlayerPrefs.GetInt("LanguagePanelActive")==1){
			languagePanel.SetActive(false);
		}else{
			musicLevel	= 1;	//send 1 the first time
			soundsLevel	= 1;	//send 1 the first time
		}
		
		
		Localization.instance.startingLanguage 	= savedLanguage;
		
		// Always 60; the "FPS" preference written by OnSelectionChange is not read back in this
		// class.
		Application.targetFrameRate				= 60;		
	}
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){		
		
		// Relies on Awake having already filled musicLevel and soundsLevel.
		musicSlider.sliderValue	= musicLevel;
		soundFxSlider.sliderValue	= soundsLevel;
		
		labelShip1Price.text	= ship1Price.ToString();
		labelShip2Price.text	= ship2Price.ToString();
		labelShip3Price.text	= ship3Price.ToString();
		labelShip4Price.text	= ship4Price.ToString();
		labelShip5Price.text	= ship5Price.ToString();
		labelShip6Price.text	= ship6Price.ToString();
		
		// AllTracks writes PlayerPrefs before CheckData runs below, so the forced values are the
		// ones the track menus show.
		if (debug){
			if (AllTracksActive){
				AllTracks(1);
			}else{
				AllTracks(0);
			}
		}
		
		
		// Only a stored 1 shows the rate button; a missing key reads 0 and hides it.
		tempValue	= PlayerPrefs.GetInt("RateButtonActive");
		if(tempValue == 1){
			rateButton.SetActive(true);
		}else{
			rateButton.SetActive(false);
		}
		
		// Must come after the debug override above so menus reflect the final flags.
		CheckData();
	}
	
	#region events
	void OnSelectionChange(string selectedItemName)
	{	
		
		// Item names other than these two are ignored and nothing is stored.
		switch(selectedItemName){
		case "30FPS":
			PlayerPrefs.SetInt("FPS", 30);
			break;
		case "60FPS":
			PlayerPrefs.SetInt("FPS", 60);
			break;
		}
	}
	
	void OnValueChangeMusic( float level )
	{
		PlayerPrefs.SetFloat("MusicLevel", level);
		// Applies the level right away to the camera's audio source as well as saving it; sound
		// effects below are only saved.
		mCamera.audio.volume	= level;
		
	}

	void OnValueChangeSoundFX( float level )
	{
		PlayerPrefs.SetFloat("SoundFxLevel",level);
	}
	
	#endregion
	
	#region functions
	/// <summary>
	/// Reads each saved ship and track flag and forwards it; CheckShip and CheckTrack only act on a
	/// value of exactly 1. A key that was never set reads 0, so that item stays locked.
	/// </summary>
	void CheckData(){
		
		//ship
		tempValue	= PlayerPrefs.GetInt("Ship1Buyed");
		CheckShip(1,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Ship2Buyed");
		CheckShip(2,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Ship3Buyed");
		CheckShip(3,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Ship4Buyed");
		CheckShip(4,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Ship5Buyed");
		CheckShip(5,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Ship6Buyed");
		CheckShip(6,tempValue);
		
		//track
		tempValue	= PlayerPrefs.GetInt("Track1IsActive");
		CheckTrack(1,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track2IsActive");
		CheckTrack(2,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track3IsActive");
		CheckTrack(3,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track4IsActive");
		CheckTrack(4,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track5IsActive");
		CheckTrack(5,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track6IsActive");
		CheckTrack(6,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track7IsActive");
		CheckTrack(7,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track8IsActive");
		CheckTrack(8,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track9IsActive");
		CheckTrack(9,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track10IsActive");
		CheckTrack(10,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track11IsActive");
		CheckTrack(11,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track12IsActive");
		CheckTrack(12,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track13IsActive");
		CheckTrack(13,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track14IsActive");
		CheckTrack(14,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track15IsActive");
		CheckTrack(15,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track16IsActive");
		CheckTrack(16,tempValue);
		
		tempValue	= PlayerPrefs.GetInt("Track17IsActive");
		CheckTrack(17,tempValue);
	}	
	
	/// <summary>
	/// Spends credits only when the saved total covers the price. Example: TotalScore 3000 and ship
	/// 2 (2500) leaves 500, activates the menu and stores Ship2Buyed=1. A later try for ship 3
	/// (3500) changes nothing. Numbers outside 1–6 match no case and do nothing.
	/// </summary>
	void BuyShip(int ship){
		//buys another skin
		
		switch(ship){
		case 1:
			tempCredits	= PlayerPrefs.GetInt("TotalScore");
			
			if (tempCredits >= ship1Price){
				tempCredits	-= ship1Price;
				// The new total is saved before the menu is activated and the ship marked as
				// bought.
				PlayerPrefs.SetInt("TotalScore", tempCredits);
				// DontRequireReceiver means no error is raised if the target has no Activate
				// method.
				menuShip1.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
				PlayerPrefs.SetInt("Ship1Buyed",1);
			}
			break;
			
		case 2:
			tempCredits	= PlayerPrefs.GetInt("TotalScore");
			
			if (tempCredits >= ship2Price){
				tempCredits	-= ship2Price;
				PlayerPrefs.SetInt("TotalScore", tempCredits);
				menuShip2.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
				PlayerPrefs.SetInt("Ship2Buyed",1);
			}
			break;
			
		case 3:
			tempCredits	= PlayerPrefs.GetInt("TotalScore");
			
			if (tempCredits >= ship3Price){
				tempCredits	-= ship3Price;
				PlayerPrefs.SetInt("TotalScore", tempCredits);
				menuShip3.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
				PlayerPrefs.SetInt("Ship3Buyed",1);
			}
			break;
			
		case 4:
			tempCredits	= PlayerPrefs.GetInt("TotalScore");
			
			if (tempCredits >= ship4Price){
				tempCredits	-= ship4Price;
				PlayerPrefs.SetInt("TotalScore", tempCredits);
				menuShip4.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
				PlayerPrefs.SetInt("Ship4Buyed",1);
			}
			break;
			
		case 5:
			tempCredits	= PlayerPrefs.GetInt("TotalScore");
			
			if (tempCredits >= ship5Price){
				tempCredits	-= ship5Price;
				PlayerPrefs.SetInt("TotalScore", tempCredits);
				menuShip5.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
				PlayerPrefs.SetInt("Ship5Buyed",1);
			}
			break;
		
		case 6:
			tempCredits	= PlayerPrefs.GetInt("TotalScore");
			
			if (tempCredits >= ship6Price){
				tempCredits	-= ship6Price;
				PlayerPrefs.SetInt("TotalScore", tempCredits);
				menuShip6.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
				PlayerPrefs.SetInt("Ship6Buyed",1);
			}
			break;		
			
		}		
	}
	
	/// <summary>
	/// Only sends Activate; a flag of 0 does not deactivate a menu that is already active. Ship
	/// numbers outside 1–6 are ignored.
	/// </summary>
	void CheckShip(int ship, int isActive){
		switch(ship){
		case 1:
			if(isActive == 1){
				menuShip1.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 2:
			if(isActive == 1){
				menuShip2.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 3:
			if(isActive == 1){
				menuShip3.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 4:
			if(isActive == 1){
				menuShip4.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 5:
			if(isActive == 1){
				menuShip5.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
		
		case 6:
			if(isActive == 1){
				menuShip6.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;		
			
		}		
	}
	
	/// <summary>
	/// Same pattern as CheckShip for 17 tracks; numbers outside 1–17 or flags other than 1 do
	/// nothing.
	/// </summary>
	void CheckTrack(int track, int isActive){
		switch(track){
		case 1:
			if(isActive == 1){
				menuTrack1.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 2:
			if(isActive == 1){
				menuTrack2.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 3:
			if(isActive == 1){
				menuTrack3.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 4:
			if(isActive == 1){
				menuTrack4.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 5:
			if(isActive == 1){
				menuTrack5.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
		
		case 6:
			if(isActive == 1){
				menuTrack6.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;		
			
		case 7:
			if(isActive == 1){
				menuTrack7.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;		
			
		case 8:
			if(isActive == 1){
				menuTrack8.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 9:
			if(isActive == 1){
				menuTrack9.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 10:
			if(isActive == 1){
				menuTrack10.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 11:
			if(isActive == 1){
				menuTrack11.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
		
		case 12:
			if(isActive == 1){
				menuTrack12.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;		
			
		case 13:
			if(isActive == 1){
				menuTrack13.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;		
			
		case 14:
			if(isActive == 1){
				menuTrack14.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 15:
			if(isActive == 1){
				menuTrack15.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 16:
			if(isActive == 1){
				menuTrack16.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
			
		case 17:
			if(isActive == 1){
				menuTrack17.SendMessage("Activate",SendMessageOptions.DontRequireReceiver);
			}
			break;
		
		}		
	}
	
	/// <summary>
	/// Writes the same value to every track key, so 1 unlocks all 17 and 0 locks all 17 in
	/// PlayerPrefs.
	/// </summary>
	void AllTracks(int val){
		
		PlayerPrefs.SetInt("Track1IsActive",val);
		PlayerPrefs.SetInt("Track2IsActive",val);
		PlayerPrefs.SetInt("Track3IsActive",val);
		PlayerPrefs.SetInt("Track4IsActive",val);
		PlayerPrefs.SetInt("Track5IsActive",val);
		PlayerPrefs.SetInt("Track6IsActive",val);
		PlayerPrefs.SetInt("Track7IsActive",val);
		PlayerPrefs.SetInt("Track8IsActive",val);	
		PlayerPrefs.SetInt("Track9IsActive",val);	
		PlayerPrefs.SetInt("Track10IsActive",val);	
		PlayerPrefs.SetInt("Track11IsActive",val);	
		PlayerPrefs.SetInt("Track12IsActive",val);	
		PlayerPrefs.SetInt("Track13IsActive",val);	
		PlayerPrefs.SetInt("Track14IsActive",val);	
		PlayerPrefs.SetInt("Track15IsActive",val);	
		PlayerPrefs.SetInt("Track16IsActive",val);	
		PlayerPrefs.SetInt("Track17IsActive",val);	
		
		
	}
	
	/// <summary>
	/// Sets "Advert" from the parity of the day of the month on the local clock. Example: on the
	/// 14th, 14 % 2 == 0 stores 1; on the 15th it stores 0. It is rewritten on every Awake.
	/// </summary>
	void AdvertSetter(){
		ora	= DateTime.Now;
		
		if(ora.Day%2==0){
			PlayerPrefs.SetInt("Advert",1);
			// Logs which branch was taken.
			Debug.Log("Giorno pari");
		}else{
			PlayerPrefs.SetInt("Advert",0);
			Debug.Log("Giorno dispari");
		}
	}
		
	#endregion
}
