/*
 * Runs the main menu scene as a set of panels (title, level selection, vehicle upgrade, settings
 * and store) that share one scene. Each panel is shown or hidden by tweening its GUITextures on or
 * off screen. Every frame, Update sends a released mouse press to CheckForTap, which hit-tests
 * every button and calls the matching In/Out pair. Player state lives in PlayerPrefs: money,
 * unlocked levels and cars, and the sound flag. Static fields carry the chosen level, chosen car
 * and first-visit flag across scene loads. Purchases go to GoogleIAB, and the sku index depends on
 * the button pressed.
 */
using System;
using UnityEngine;
using Prime31;
public class Menu : MonoBehaviour {
	/// <summary>
	/// Horizontal step, in world units, between neighbouring vehicles in the Bikes row.
	/// VehicleAnimationNext/Prev move Bikes to x = index * -17, so index 2 puts it at -34.
	/// </summary>
	private int increase=17;
	
	public enum GUI_State{Title_Page,Level_Selection_Page,Upgrade_Car_Page,In_Game,Pause_Screen,Level_Complete,Level_Fail,Setting_Page,Store_Page};

	/// <summary>
	/// Records which panel opened settings or the store, so closing returns there. 1 means settings
	/// from the title, 2 settings from level selection, 3 the store from upgrade, and 4 the store
	/// from the title. 0 means none.
	/// </summary>
	private int backValue=0 ;

	public Texture[] SoundBTNS;
	public AudioSource ButtonClickSound;
	
	//Level failed
	public static int FailValue=0;
	
	/// <summary>
	/// Holds a name of the form "Level" plus a 1-based number. It is set by a level tap, and Start
	/// reads it back to move on to the next level.
	/// </summary>
	public static string Level_Selected="";
	/// <summary>
	/// Counts visits to level selection while levels remain locked. On the third visit the
	/// unlock-all dialog shows and the count resets to 0.
	/// </summary>
	public int level_selection_counter=0;
	/// <summary>
	/// Counts visits to the upgrade page while any car is locked. Visits one to three only raise it
	/// to 3; the fourth opens the unlock-all dialog and resets it.
	/// </summary>
	public int vehicle_selection_counter=0;
	/// <summary>
	/// When Start sees 1 here, it moves Level_Selected on by one before opening the upgrade page,
	/// then sets it back to 0.
	/// </summary>
	public static int levelcomplete=0;
	
	private float increment=0;
	public GameObject Bikes;

	
	private int modeclicked=0;
	
	//Title GUITextures
	public GUITexture title_bg,Reckless,play_btn,menu_settings_btn,menu_rateus_btn,menu_store_btn,menu_moregames_btn,removeAds_btn;
	public GUITexture UnlockAllLevelsBTN,UnlockAllVehiclesBTN;
	
	//Level Selection GUITextures
	public GUITexture level_selection_bg,mode_selection_bg,Achievement,moregames, leaderboard,back,settings,Arrow;
		public GUITexture[] level;
	
	//Upgrade Car GUITextures
	public GUITexture upgrade_bg,Store_Btn,FreeMode_BTN,CareerMode_BTN,FreeMode_Locked_BTN;
	
	//Store GUITextures
	public GUITexture Store_Bg,back_upgrade,back_ModeSelection,back_store;
	public GUITexture next,prev;
	/// <summary>
	/// Ten cards, matching the cars car1 to car10. Indexes here are 0-based, while the PlayerPrefs
	/// keys are 1-based.
	/// </summary>
	public GameObject[] vehicle;
	public GUITexture[] card;
	public Texture2D[] unlock;
	public Texture2D[] locked;
	/// <summary>
	/// 0-based index of the car shown on the upgrade page, from 0 to 9. The next/prev guards keep
	/// it in that range. PlayerPrefs key "car"+(counter+1) tells whether that car is owned.
	/// </summary>
	public int counter = 0;
	public GUITexture play_upgrade;
	
	//Settings GUITextures
	public GUITexture setting_bg,setting_close,setting_moregames,Upgrade_moregames, setting_sound;
	
	//about GUITextures
	public GUITexture about_bg, about_close;
	
	//IAPs
	public GUITexture moneystrip, noads, boosterpack, propack, megapack;
	public GUITexture noads_btn, boosterpack_btn, propack_btn, megapack_btn;
	
	//money
	public GUIText money,Menumoney;
	
	//vehicle selected
	public static int car_selected=0 ;
	/// <summary>
	/// Its y position shows whether the level grid has finished sliding in. Swipes are tracked only
	/// at local y 0, and level taps count only at world y 0.03.
	/// </summary>
	public GameObject levels;
		/// <summary>
		/// Mutes all audio until Start has read the stored sound flag, so nothing sounds before the
		/// setting is known.
		/// </summary>
		void Awake()
	{
		AudioListener.volume = 0;
	}
	
	/// <summary>
	/// Static, so it survives scene loads. The first Start plays the title intro. Any later Start,
	/// such as a return from a race, opens the upgrade page instead.
	/// </summary>
	public static bool onlyonce =false;
	/// <summary>
	/// Before this runs, the scene must contain objects with every name that SetGUITexture and the
	/// ButtonClickSound lookup search for. The arrays are allocated before SetGUITexture fills
	/// them.
	/// </summary>
	void Start () {
		if(gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.MENU_page);
		}
		ButtonClickSound=GameObject.Find("ButtonClickSound").GetComponent<AudioSource>();
		level=new GUITexture[15];
		card=new GUITexture[10];
		SetGUITexture();
		
		// SoundKey 0 means sound on and 1 means muted. On a first run the key is missing, GetInt
		// returns 0, and sound starts on even before CheckForPlayerPrefs stores it.
		if(PlayerPrefs.GetInt("SoundKey")==0)
		{
			AudioListener.volume = 1;
			setting_sound.guiTexture.texture=SoundBTNS[0];
		}
		else if(PlayerPrefs.GetInt("SoundKey")==1)
		{
			if(Camera.main.GetComponent<AudioSource>())
				Camera.main.GetComponent<AudioSource>().playOnAwake=false;
			AudioListener.volume = 0;
			setting_sound.guiTexture.texture=SoundBTNS[1];
		}
		if(!onlyonce)
		{
			TitleIn();
			onlyonce=true;
		}
		else
		{
			if(levelcomplete==1){
				// Level15 wraps to Level1. Any other name is parsed past its five-letter prefix:
				// "Level7" gives the substring "7", which becomes 7 and then "Level8".
				if(Level_Selected != "Level15"){
					dummy_levelnumber = Level_Selected.Substring(5,Level_Selected.Length-5);
					dummy_levelnumber1 = int.Parse(dummy_levelnumber);
					Level_Selected = "Level" +(dummy_levelnumber1+1);
					levelcomplete = 0;
				}
				else{
					Level_Selected = "Level1";
					levelcomplete = 0;	
				}
			}
			UpgradeIn();
		}

		// Runs after the sound check, so the stored defaults only affect later reads such as the
		// money text below.
		CheckForPlayerPrefs();
		money.text = "$ " + PlayerPrefs.GetInt("Money");
		Menumoney.text = "$ " + PlayerPrefs.GetInt("Money");
	}

	/// <summary>
	/// Seeds first-run defaults only when the "db" marker key is missing. These are: no extra
	/// levels unlocked, car1 owned, cars 2 to 10 locked, free mode locked, 100 money and sound on.
	/// Setting "db" last stops the values being reset on later runs.
	/// </summary>
	private void CheckForPlayerPrefs()
	{
		if(!PlayerPrefs.HasKey("db"))
		{
			PlayerPrefs.SetInt("levels_unlock",0);
			PlayerPrefs.SetInt("car1",1);
			for(int i=2;i<=10;i++){
				PlayerPrefs.SetInt("car"+i,0);
			}
			PlayerPrefs.SetInt("Freemode_Unlocked",0);

			PlayerPrefs.SetInt("Money",100);
			PlayerPrefs.SetInt("SoundKey",0);
			PlayerPrefs.SetInt("db",1);
		}
	}
	
	
	/// <summary>
	/// Rebuilds the texture's pixelInset at offset 0,0, keeping its current width and height, and
	/// passes it through ScaleController.scaledRect. Full-screen backgrounds get this; buttons go
	/// through GUIUtils.FindAndFit.
	/// </summary>
	public static void SetToScaleController(GUITexture guiObject) {
		guiObject.pixelInset = ScaleController.scaledRect(0f, 0f, guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
	}
	
	/// <summary>
	/// Looks up every menu element by its scene object name and caches it in the public fields.
	/// Every panel method depends on these fields, so this must run before any In/Out call or tap
	/// check.
	/// </summary>
	public void SetGUITexture(){
		
		title_bg=GameObject.Find("Title BG").guiTexture;
		SetToScaleController(title_bg);
		Reckless=GUIUtils.FindAndFit("Reckless");
		play_btn=GUIUtils.FindAndFit("PlayBtn");
		menu_settings_btn=GUIUtils.FindAndFit("SettingsBtn");
		menu_moregames_btn=GUIUtils.FindAndFit("MoreGamesBtn");
		menu_rateus_btn=GUIUtils.FindAndFit("RateUsBtn");
		menu_store_btn=GUIUtils.FindAndFit("StoreBtn");
		removeAds_btn=GUIUtils.FindAndFit("RemoveAdsBtn");
		
		Achievement=GUIUtils.FindAndFit("Achievements");
		leaderboard=GUIUtils.FindAndFit("Leaderboards");
		moregames=GUIUtils.FindAndFit("Moregames");
		back=GUIUtils.FindAndFit("Back");
		settings=GUIUtils.FindAndFit("Settings");
		
		level_selection_bg=GameObject.Find("Levels_BG").guiTexture;
		SetToScaleController(level_selection_bg);
		
		mode_selection_bg=GameObject.Find("ModeBG").guiTexture;
		SetToScaleController(mode_selection_bg);
		
		FreeMode_BTN=GUIUtils.FindAndFit("FreeModeButton");
		FreeMode_Locked_BTN=GUIUtils.FindAndFit("FreeModeLockedButton");
		CareerMode_BTN=GUIUtils.FindAndFit("CareerModeButton");
		back_ModeSelection=GUIUtils.FindAndFit("Back_ModeSelection");
		
		upgrade_bg=GameObject.Find("Upgrade_Car BG").guiTexture;
		SetToScaleController(upgrade_bg);
		Store_Btn=GUIUtils.FindAndFit("Store_Btn");
		UnlockAllLevelsBTN=GUIUtils.FindAndFit("UnlockAllLevels");
		UnlockAllVehiclesBTN=GUIUtils.FindAndFit("UnlockAllVehicles");
		back_upgrade=GUIUtils.FindAndFit("Back_Upgrade");
		next=GUIUtils.FindAndFit("Next");
		prev=GUIUtils.FindAndFit("Prev");
		play_upgrade=GUIUtils.FindAndFit("Play_Upgrade");
		
		moneystrip=GUIUtils.FindAndFit("Money_Strip");
		money=GameObject.Find("Money").guiText;
		// Font sizes follow screen width with integer division. A 1280-pixel-wide screen gives
		// 1280/35 = 36 and 1280/40 = 32.
		money.fontSize=Screen.width/35;
		Menumoney=GameObject.Find("MenuMoney").guiText;
		Menumoney.fontSize=Screen.width/40;
		
		Upgrade_moregames=GUIUtils.FindAndFit("Upgrade_moregames");
		
		setting_bg=GameObject.Find("Settings_Bg").guiTexture;
		SetToScaleController(setting_bg);
		setting_close=GameObject.Find("Settings_Close").guiTexture;
		SetToScaleController(setting_close);
		setting_moregames=GameObject.Find("Settings_MoreGames").guiTexture;
		SetToScaleController(setting_moregames);
		setting_sound=GameObject.Find("Settings_Sound").guiTexture;
		SetToScaleController(setting_sound);
		
		Store_Bg=GameObject.Find("Store_BG").guiTexture;
		SetToScaleController(Store_Bg);
		back_store=GUIUtils.FindAndFit("Back_Store");
		
		noads=GUIUtils.FindAndFit("noads");
		noads_btn=GUIUtils.FindAndFit("noads_btn");
		boosterpack=GUIUtils.FindAndFit("boosterpack");
		boosterpack_btn=GUIUtils.FindAndFit("boosterpack_btn");
		megapack=GUIUtils.FindAndFit("megapack");
		megapack_btn=GUIUtils.FindAndFit("megapack_btn");
		propack=GUIUtils.FindAndFit("propack");
		propack_btn=GUIUtils.FindAndFit("propack_btn");
		
		about_bg=GUIUtils.FindAndFit("About_Bg");
		about_close=GUIUtils.FindAndFit("About_Close");
		
		// Level1..Level15 go into level[0..14]. This 1-based name to 0-based index shift is used
		// everywhere levels are unlocked or chosen.
		for(int i=0;i<15;i++){
			level[i]=GUIUtils.FindAndFit("Level"+(i+1));
		}
		
		
		for(int i=0;i<10;i++){
			card[i]=GUIUtils.FindAndFit("Card"+(i+1));
		}
			
	}
	
	
	string dummy_levelnumber;
	int dummy_levelnumber1;
	Vector3 intpos,secondpos;
	float diff=0;
	/// <summary>
	/// Only a release (mouse button up) counts as a tap. The swipe tracker runs only while the
	/// level grid is at local y 0, and it keeps diff updated for CheckForTap's level test.
	/// </summary>
	void Update () {
		if(Input.GetMouseButtonUp(0)) {
			CheckForTap(Input.mousePosition);
		}
		if(levels.transform.localPosition.y == 0)
		{
			SwipeWindow();
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Each button has its own independent if, so one tap is tested against every button in this
	/// order, even after an earlier match starts a transition. Hidden panels are tweened to
	/// positions such as y 2 or y -1, off screen, so their rects miss taps on the visible screen.
	/// The click sound plays only while SoundKey is 0.
	/// </summary>
	void CheckForTap(Vector3 tap){
		
		if(play_btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			TitleOut();
			LevelIn();
		}
		
		if(menu_settings_btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			backValue=1;
			TitleOut();
			SettingsIn();
		}
		if(settings.GetScreenRect ().Contains (tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			backValue=2;
			LevelOut ();
			SettingsIn ();
		}
		
		
		if(Store_Btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			backValue=3;
			StoreIn();
			UpgradeOut();
		}
		
		if(menu_store_btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			backValue=4;
			StoreIn();
			TitleOut();
		}
		
		if(menu_rateus_btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print("Menu rate us");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en");
		}

		if(removeAds_btn.GetScreenRect ().Contains (tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print ("remove ads");
			// Sku index 0 is also used by the store's no-ads button. Indexes 1 and 2 go to the
			// unlock-all levels and vehicles buttons and their dialogs; 3, 4 and 5 go to megapack,
			// boosterpack and propack.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
		}
		
		if(menu_moregames_btn.GetScreenRect().Contains(tap)||setting_moregames.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print("Menu moregames ");
			GameConfigs2015.moreGames();
		}

		if(UnlockAllLevelsBTN.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			// Redraws the grid from the current levels_unlock value before starting the purchase.
			// Level i is drawn open when i <= levels_unlock, so 0 opens only Level1.
			for(int i=0;i<15;i++){
				if(i <= PlayerPrefs.GetInt("levels_unlock")){
					level[i].texture=Resources.Load("Level/level"+(i+1)) as Texture;
				}
				else{
					level[i].texture=Resources.Load("Level/level"+(i+1)+"_lock") as Texture;
				}
			}
			print("UnlockAllLevelsBTN ");
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
		}

		if(UnlockAllVehiclesBTN.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();

			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
			print("UnlockAllVehiclesBTN ");
		}

		if(noads_btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print("noads_btn ");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
		}

		if(boosterpack_btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print("boosterpack_btn ");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[4]);
		}

		if(megapack_btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print("megapack_btn ");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[3]);
		}

		if(propack_btn.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print("propack_btn ");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[5]);
		}

		if(Upgrade_moregames.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print("upgrade moregames ");
			GameConfigs2015.moreGames();
		}
		
		// Toggles between the two states and stores the result. Going from muted to on, the first
		// sound check still reads 1, so only the play after SetInt(0) is heard.
		if(setting_sound.GetScreenRect().Contains(tap)){
			print("Sound");
			if(PlayerPrefs.GetInt("SoundKey")==0)
			{
				AudioListener.volume = 0;
				setting_sound.guiTexture.texture=SoundBTNS[1];
				PlayerPrefs.SetInt("SoundKey",1);
			}
			else if(PlayerPrefs.GetInt("SoundKey")==1)
			{
				AudioListener.volume = 1;
				if(PlayerPrefs.GetInt("SoundKey")==0)
				if(ButtonClickSound!=null)ButtonClickSound.Play();
				setting_sound.guiTexture.texture=SoundBTNS[0];
				PlayerPrefs.SetInt("SoundKey",0);
				if(PlayerPrefs.GetInt("SoundKey")==0)
				if(ButtonClickSound!=null)ButtonClickSound.Play();
			}
		}
		
		if(back.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			print("Level Selection Back");
			TitleIn();
			LevelOut();
		}
		
		if(back_upgrade.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			LevelIn();
			UpgradeOut();
		}
		
		// Returns to whichever panel opened settings, using backValue, then clears it so a later
		// close has no stale target.
		if(setting_close.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			if(backValue==2){
				LevelIn();
			}
			if(backValue==1){
				TitleIn ();
			}
			backValue=0;
			SettingsOut ();
		}
		
		// A level tap needs three things: no horizontal drag (diff 0), the grid tween finished at
		// y 0.03, and the level unlocked. With levels_unlock 2, taps on level[0..2] open the
		// upgrade page with "Level1".."Level3".
		for(int i=0;i<15;i++){
			if(level[i].GetScreenRect().Contains(tap) && diff==0){
				if(levels.transform.position.y == 0.03f && i <= PlayerPrefs.GetInt("levels_unlock")){
					Level_Selected="Level"+(i+1);
					if(PlayerPrefs.GetInt("SoundKey")==0)
					if(ButtonClickSound!=null)ButtonClickSound.Play();
					UpgradeIn ();
					LevelOut();
					modeclicked = 1;
			
				}
			}
		}
		
		if(Achievement.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			Debug.Log ("Achievement pressed");
		}
		
		if(leaderboard.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			Debug.Log ("leaderboard pressed");
		}
		
		if(moregames.GetScreenRect().Contains(tap)){
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			Debug.Log ("more games pressed");
			GameConfigs2015.moreGames();
		}
		
		
		// The guard allows counter 0 to 8, so after the increment it is at most 9, the last card
		// index. The play button texture then swaps to play or buy depending on whether that car
		// is owned.
		if(next.GetScreenRect().Contains (tap) && counter>=0 && counter<9)
		{
			counter++;
			
			VehicleAnimationNext(counter);
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			if(PlayerPrefs.GetInt("car"+(counter+1))==1){
				play_upgrade.texture=Resources.Load("play_upgrade") as Texture;
			}
			else{
				play_upgrade.texture=Resources.Load("buy_upgrade") as Texture;
			}
		}
		
		// Allows counter 1 upward, so after the decrement it is never below 0 and card[count+1] in
		// VehicleAnimationPrev stays in range.
		if(prev.GetScreenRect().Contains (tap) && counter>0 && counter<=10){
			counter--;

			VehicleAnimationPrev (counter);
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			if(PlayerPrefs.GetInt("car"+(counter+1))==1){
				play_upgrade.texture=Resources.Load("play_upgrade") as Texture;
			}
			else{
				play_upgrade.texture=Resources.Load("buy_upgrade") as Texture;
			}
		}

		// Which action runs depends on the texture name, which matches the resource loaded
		// ("play_upgrade" or "buy_upgrade"). A successful buy swaps the texture during the later
		// if, so the same tap does not also start the race.
		if(play_upgrade.GetScreenRect().Contains (tap)  && play_upgrade.texture.name=="play_upgrade")
		{
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			// Stores the 1-based car number for the next scene, then loads the "Loading" scene.
			car_selected=counter +1;
			print("Current level" + Level_Selected);
			Application.LoadLevel("Loading");
		}
		
		if(play_upgrade.GetScreenRect().Contains (tap)  && play_upgrade.texture.name=="buy_upgrade")
		{
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			CheckCarPurchase(counter);
		}	
		
		// Like the settings close, this returns to the panel stored in backValue: 3 means upgrade,
		// 4 means title.
		if(back_store.GetScreenRect().Contains (tap))
		{
			if(PlayerPrefs.GetInt("SoundKey")==0)
			if(ButtonClickSound!=null)ButtonClickSound.Play();
			if(backValue==3){
				UpgradeIn();
			}
			if(backValue==4){
				TitleIn();
			}
			backValue=0;
			StoreOut();
		}
	}
	
	/// <summary>
	/// car_id is the 0-based counter; the switch works on the 1-based car number. Prices run from
	/// 5000 for car2 to 300000 for car10. Example: counter 3 is car4 at 25000, so Money 30000
	/// becomes 5000 and car4 is set to 1. If money is short, nothing is stored, and the texture
	/// refresh below keeps the buy button.
	/// </summary>
	private void CheckCarPurchase(int car_id){
		switch(car_id + 1){
		 	case 1:break;
			case 2:
			Debug.Log("buy car2");
			if(PlayerPrefs.GetInt("Money") >= 5000){
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-5000);
			PlayerPrefs.SetInt("car2",1);
			}
			break;
		case 3:
			Debug.Log (" buy car3");
			if(PlayerPrefs.GetInt("Money") >= 10000){
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-10000);
			PlayerPrefs.SetInt("car3",1);
			}
			break;
		case 4:
			Debug.Log ("buy car4");
			if(PlayerPrefs.GetInt("Money") >= 25000){
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-25000);
			PlayerPrefs.SetInt("car4",1);
			}
			break;
		case 5:
			Debug.Log ("buy car5");
			if(PlayerPrefs.GetInt("Money") >= 50000){
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-50000);
			PlayerPrefs.SetInt("car5",1);
			}
			break;
		case 6:
			Debug.Log ("buy car6");
			if(PlayerPrefs.GetInt("Money") >= 75000){
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-75000);
			PlayerPrefs.SetInt("car6",1);
			}
			break;
		case 7:
			Debug.Log ("buy car7");
			if(PlayerPrefs.GetInt("Money") >= 125000){

			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-125000);
			PlayerPrefs.SetInt("car7",1);
			}
			break;
		case 8:
			Debug.Log ("buy car8");
			if(PlayerPrefs.GetInt("Money") >= 150000){
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-150000);
			PlayerPrefs.SetInt("car8",1);
			}
			break;
		case 9:
			Debug.Log ("buy car9");
			if(PlayerPrefs.GetInt("Money") >= 200000){
			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-200000);
			PlayerPrefs.SetInt("car9",1);
			}
			break;
		case 10:
			Debug.Log ("buy car10");
			if(PlayerPrefs.GetInt("Money") >= 300000){

			PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-300000);
			PlayerPrefs.SetInt("car10",1);
			}
			break;
		default:break;
		}
		// Refreshes both money labels and the play/buy texture after any outcome, so the upgrade
		// page matches PlayerPrefs.
		money.text = "$ " + PlayerPrefs.GetInt("Money");
		Menumoney.text = "$ " + PlayerPrefs.GetInt("Money");
		if(PlayerPrefs.GetInt("car"+(counter+1))==1){
			play_upgrade.texture=Resources.Load("play_upgrade") as Texture;
		}
		else{
			play_upgrade.texture=Resources.Load("buy_upgrade") as Texture;
		}
	}
	/// <summary>
	/// Slides the vehicle row so car `count` is in view, brings its card to x 0.7 and pushes the
	/// previous card out to x 2. Example: count 1 moves Bikes to x -17.
	/// </summary>
	void VehicleAnimationNext(int count){
		
		
		iTween.MoveTo(Bikes.gameObject,iTween.Hash("x",count*-increase,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(card[count].gameObject,iTween.Hash("x",0.7f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(card[count-1].gameObject,iTween.Hash("x",2f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
	}
	/// <summary>
	/// Mirrors VehicleAnimationNext in the other direction. For index 0 the row goes to x -3, the
	/// same start position UpgradeIn uses, instead of 0 * -17.
	/// </summary>
	void VehicleAnimationPrev(int count){
		if(count != 0)
		iTween.MoveTo(Bikes.gameObject,iTween.Hash("x",count*-increase,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		else
		iTween.MoveTo(Bikes.gameObject,iTween.Hash("x",-3f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(card[count].gameObject,iTween.Hash("x",0.7f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(card[count+1].gameObject,iTween.Hash("x",2f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Fades in the title background and brings the buttons in one after another. Delays run from
	/// 0.4s for the logo to 2.3s for the bottom row.
	/// </summary>
	private void TitleIn(){
		iTween.FadeTo(title_bg.gameObject,iTween.Hash("alpha",1,"time",0.1f));
		iTween.MoveTo(Reckless.gameObject,iTween.Hash("y",0.5f,"time",0.5f,"delay",0.4f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(menu_store_btn.gameObject,iTween.Hash("x",0.68f,"y",0.9f,"time",0.5f,"delay",1f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Menumoney.gameObject,iTween.Hash("x",0.85f,"y",0.93f,"time",0.5f,"delay",1f,"easeType",iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(removeAds_btn.gameObject,iTween.Hash("x",0.03f,"y",0.03f, "time",0.5f,"delay",2.3f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(menu_rateus_btn.gameObject,iTween.Hash("x",0.39f,"y",0.03f,"time",0.5f,"delay",2.3f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(menu_settings_btn.gameObject,iTween.Hash("x",0.73f,"y",0.61f,"time",0.5f,"delay",1.6f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(play_btn.gameObject,iTween.Hash("x",0.818f,"y",0.44f,"time",0.5f,"delay",1.8f,"easeType",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(menu_moregames_btn.gameObject,iTween.Hash("x",0.73f,"y",0.27f,"time",0.5f,"delay",2f,"easeType",iTween.EaseType.easeInOutExpo));
								
	}
	
	/// <summary>
	/// Sends every title element off screen, above or below, with short times and no delay, so the
	/// next panel can come in at once.
	/// </summary>
	private void TitleOut(){
			iTween.MoveTo(Reckless.gameObject,iTween.Hash("y",2f,"time",0.1f,"delay",0f,"easeType",iTween.EaseType.easeInOutExpo));
			iTween.MoveTo(Menumoney.gameObject,iTween.Hash("y",2f,"time",0.2f,"delay",0f,"easeType",iTween.EaseType.easeInOutExpo));
		
			iTween.MoveTo(play_btn.gameObject,iTween.Hash("y",-2f,"time",0.1f,"delay",0f,"easeType",iTween.EaseType.easeOutExpo));
			iTween.MoveTo(menu_settings_btn.gameObject,iTween.Hash("y",-2f,"time",0.2f,"delay",0f,"easeType",iTween.EaseType.easeInOutExpo));
			iTween.MoveTo(menu_moregames_btn.gameObject,iTween.Hash("y",-2f,"time",0.2f,"delay",0f,"easeType",iTween.EaseType.easeInOutExpo));
			iTween.MoveTo(menu_store_btn.gameObject,iTween.Hash("y",2f,"time",0.2f,"delay",0f,"easeType",iTween.EaseType.easeInOutExpo));
			iTween.MoveTo(menu_rateus_btn.gameObject,iTween.Hash("y",-2f,"time",0.2f,"delay",0f,"easeType",iTween.EaseType.easeInOutExpo));
			iTween.MoveTo(removeAds_btn.gameObject,iTween.Hash("y",-2f,"time",0.2f,"delay",0f,"easeType",iTween.EaseType.easeInOutExpo));
								
			iTween.FadeTo(title_bg.gameObject,iTween.Hash("alpha",0,"time",0.1f));

	}
	/// <summary>
	/// Called when the unlock-all-levels dialog closes. YES starts the purchase of sku 1, the same
	/// product as the UnlockAllLevels button.
	/// </summary>
	private void OnDialogClose1(MNDialogResult result)
	{
	    switch(result)
	    {
			case MNDialogResult.YES:
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
      		Debug.Log("Yes button pressed");
      		break;
			case MNDialogResult.NO:
			Debug.Log("No button pressed");
      		break;
	
		}
	}
	
	/// <summary>
	/// Called when the unlock-all-vehicles dialog closes. YES starts the purchase of sku 2, the
	/// same product as the UnlockAllVehicles button.
	/// </summary>
	private void OnDialogClose2(MNDialogResult result)
	{
	    switch(result)
	    {
		case MNDialogResult.YES:
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
      		Debug.Log("Yes button pressed");
      		break;
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
      		break;
	
		}
	}

	/// <summary>
	/// Shows level selection and redraws each level's open or locked texture from levels_unlock. A
	/// stored value of 15 is the only one that keeps the unlock-all button hidden and the visit
	/// counter from running.
	/// </summary>
	private void LevelIn(){
		
		iTween.FadeTo(level_selection_bg.gameObject,iTween.Hash("alpha",1,"time",0.1f));
		iTween.MoveTo(Achievement.gameObject,iTween.Hash("y",0.04f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(leaderboard.gameObject,iTween.Hash("y",0.04f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",0.03f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(back.gameObject,iTween.Hash("y",0.87f,"delay",0.3f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(settings.gameObject,iTween.Hash("y",0.87f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		// The grid ends at y 0.03, the exact value CheckForTap needs before it accepts a level
		// tap, so taps during the tween are ignored.
		iTween.MoveTo(GameObject.Find("Levels").gameObject,iTween.Hash("y",0.03f,"delay",0.1f,"easeType",iTween.EaseType.easeInBounce,"oncomplete","Complete","oncompletetarget",this.gameObject));
		if(PlayerPrefs.GetInt("levels_unlock") != 15)
		{
			iTween.MoveTo(UnlockAllLevelsBTN.gameObject,iTween.Hash("y",0.03f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		}
		
		for(int i=0;i<15;i++){
			if(i <= PlayerPrefs.GetInt("levels_unlock")){
				level[i].texture=Resources.Load("Level/level"+(i+1)) as Texture;
			}
			else{
				level[i].texture=Resources.Load("Level/level"+(i+1)+"_lock") as Texture;
			}
		}

			
		if(PlayerPrefs.GetInt("levels_unlock") != 15){
			// Counts up to 3 and stops. When it reaches 3 the dialog opens and the count drops to
			// 0, so the dialog shows on every third visit.
			if(level_selection_counter<3){
				level_selection_counter++;
			}
			
			if(level_selection_counter==3){
				print("level selection visited thrice_____unlock all levels popup");
					MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Levels", 
							"Do you want to Unlock All Levels ?");
					dialog.OnComplete += OnDialogClose1; 
					level_selection_counter = 0;
			}
		}
	}
	/// <summary>
	/// With free mode locked, money at or below 10000 only slides in the locked button. Money above
	/// 10000 takes 10000 and marks free mode unlocked. Exactly 10000 matches the first branch, so
	/// nothing is taken.
	/// </summary>
	private void ModeSelectionIn(){
		if(PlayerPrefs.GetInt("Money") <= 10000 && PlayerPrefs.GetInt("Freemode_Unlocked")==0){
			iTween.MoveTo(FreeMode_Locked_BTN.gameObject,iTween.Hash("x",0.55f,"time",0.4f,"delay",0.1f,"easeType",iTween.EaseType.linear));
		}
		else if(PlayerPrefs.GetInt("Money") >= 10000 && PlayerPrefs.GetInt("Freemode_Unlocked") == 0){
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - 10000);
			PlayerPrefs.SetInt("Freemode_Unlocked", 1);
		}
		iTween.FadeTo(mode_selection_bg.gameObject,iTween.Hash("alpha",1,"time",0.1f));
		iTween.MoveTo(FreeMode_BTN.gameObject,iTween.Hash("x",0.55f,"time",0.4f,"delay",0.1f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(CareerMode_BTN.gameObject,iTween.Hash("x",0.17f,"time",0.4f,"delay",0.1f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(back_ModeSelection.gameObject,iTween.Hash("y",0.87f,"time",0.4f,"delay",0.2f,"easeType",iTween.EaseType.linear));
	}
	
	private void ModeSelectionOut(){
		iTween.FadeTo(mode_selection_bg.gameObject,iTween.Hash("alpha",0,"time",0.1f));
		iTween.MoveTo(FreeMode_BTN.gameObject,iTween.Hash("x",1f,"time",0.1f,"delay",0.1f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(FreeMode_Locked_BTN.gameObject,iTween.Hash("x",1f,"time",0.1f,"delay",0.1f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(CareerMode_BTN.gameObject,iTween.Hash("x",-1f,"time",0.1f,"delay",0.1f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(back_ModeSelection.gameObject,iTween.Hash("y",2f,"time",0.1f,"delay",0f,"easeType",iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Hides every level-selection element, including the grid, which moves to y 1. That takes the
	/// grid off y 0.03, and so blocks level taps.
	/// </summary>
	private void LevelOut(){
		
		iTween.FadeTo(level_selection_bg.gameObject,iTween.Hash("alpha",0,"time",0.1f));
		iTween.MoveTo(Achievement.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(leaderboard.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(back.gameObject,iTween.Hash("y",2f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(settings.gameObject,iTween.Hash("y",1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo(UnlockAllLevelsBTN.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(GameObject.Find("Levels").gameObject,iTween.Hash("y",1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
	}	
	
	/// <summary>
	/// Shows the upgrade page and always resets it to the first car: counter 0, card[0] in view and
	/// Bikes at x -3.
	/// </summary>
	private void UpgradeIn(){
		iTween.FadeTo(upgrade_bg.gameObject,iTween.Hash("alpha",1,"time",0.5f));
		iTween.MoveTo(back_upgrade.gameObject,iTween.Hash("y",0.87f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",0.27f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(prev.gameObject,iTween.Hash("y",0.27f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(play_upgrade.gameObject,iTween.Hash("y",0.03f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Store_Btn.gameObject,iTween.Hash("y",0.9f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(money.gameObject,iTween.Hash("y",0.93f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Upgrade_moregames.gameObject,iTween.Hash("y",0.03f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		// True while any of car1..car10 is not owned. Only then does the unlock-all-vehicles
		// button appear and the visit counter run.
		if(PlayerPrefs.GetInt("car9")!=1 || PlayerPrefs.GetInt("car1")!=1 || PlayerPrefs.GetInt("car2")!=1 || PlayerPrefs.GetInt("car3")!=1 || PlayerPrefs.GetInt("car4")!=1 || PlayerPrefs.GetInt("car5")!=1 || PlayerPrefs.GetInt("car6")!=1 || PlayerPrefs.GetInt("car7")!=1 || PlayerPrefs.GetInt("car8")!=1 || PlayerPrefs.GetInt("car10")!=1){
			iTween.MoveTo(UnlockAllVehiclesBTN.gameObject,iTween.Hash("y",0.03f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		}
		
		counter=0;
		iTween.MoveTo(card[0].gameObject,iTween.Hash("x",0.7f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Bikes,iTween.Hash("x",-3f, "time",0.1));
		if(PlayerPrefs.GetInt("car9")!=1 || PlayerPrefs.GetInt("car1")!=1 || PlayerPrefs.GetInt("car2")!=1 || PlayerPrefs.GetInt("car3")!=1 || PlayerPrefs.GetInt("car4")!=1 || PlayerPrefs.GetInt("car5")!=1 || PlayerPrefs.GetInt("car6")!=1 || PlayerPrefs.GetInt("car7")!=1 || PlayerPrefs.GetInt("car8")!=1 || PlayerPrefs.GetInt("car10")!=1){
			// With else-if, visits one to three only raise the count to 3, and the dialog opens on
			// the fourth visit and resets it to 0.
			if(vehicle_selection_counter<3){
				vehicle_selection_counter++;
			}
			else if(vehicle_selection_counter==3){
				print("vehicle selection visited thrice_______Unlock all vehicles");
				MobileNativeDialog dialog = new MobileNativeDialog("Unlock All vehicles", 
							"Do you want to Unlock All vehicles?");
					dialog.OnComplete += OnDialogClose2; 
					vehicle_selection_counter = 0;
			}
		}
	}
	
	/// <summary>
	/// Hides the upgrade page, moving all ten cards to x 2 and the vehicle row to x 20, so the next
	/// UpgradeIn starts again from card 0.
	/// </summary>
	void UpgradeOut(){
		
		iTween.FadeTo(upgrade_bg.gameObject,iTween.Hash("alpha",0,"time",0.1f));
		iTween.MoveTo(back_upgrade.gameObject,iTween.Hash("y",2f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(prev.gameObject,iTween.Hash("y",1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(play_upgrade.gameObject,iTween.Hash("y",-1f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Store_Btn.gameObject,iTween.Hash("y",1f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(moneystrip.gameObject,iTween.Hash("y",1f, "delay",0.25f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(money.gameObject,iTween.Hash("y",2f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Upgrade_moregames.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(UnlockAllVehiclesBTN.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		for(int i=0;i<10;i++)
			iTween.MoveTo(card[i].gameObject,iTween.Hash("x",2f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
				iTween.MoveTo(Bikes,iTween.Hash("x",20f, "time",0.1));
	}
	
	/// <summary>
	/// Slides the settings panel into view. Its sound button texture was set earlier, in Start or
	/// by the toggle.
	/// </summary>
	void SettingsIn(){
		
		iTween.MoveTo(setting_bg.gameObject,iTween.Hash("y",0.13f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(setting_close.gameObject,iTween.Hash("y",0.71f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(setting_sound.gameObject,iTween.Hash("y",0.13f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(setting_moregames.gameObject,iTween.Hash("y",0.13f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
	}
	/// <summary>
	/// Moves the settings elements back off screen, the background and close button up and the rest
	/// down.
	/// </summary>
	void SettingsOut(){
		
		iTween.MoveTo(setting_bg.gameObject,iTween.Hash("y",1,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(setting_close.gameObject,iTween.Hash("y",1,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(setting_sound.gameObject,iTween.Hash("y",-1,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(setting_moregames.gameObject,iTween.Hash("y",-1,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Fades the about background in and drops its close button to y 0.8.
	/// </summary>
	void AboutIn(){
		iTween.FadeTo(about_bg.gameObject,iTween.Hash("alpha",1,"time",0.2f));
		iTween.MoveTo(about_close.gameObject,iTween.Hash("y",0.8f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		
	}
	
	/// <summary>
	/// Reverses AboutIn: fades the background out and lifts the close button to y 1.
	/// </summary>
	void AboutOut(){
		iTween.FadeTo(about_bg.gameObject,iTween.Hash("alpha",0,"time",0.2f));
		iTween.MoveTo(about_close.gameObject,iTween.Hash("y",1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Brings in the four store packs at y 0.3 and their buy buttons just below at y 0.23, after a
	/// 0.5s delay.
	/// </summary>
	void StoreIn(){
		iTween.FadeTo(Store_Bg.gameObject,iTween.Hash("alpha",1,"time",0.2f));
		iTween.MoveTo(back_store.gameObject,iTween.Hash("y",0.87f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(noads.gameObject,iTween.Hash("y",0.3f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(boosterpack.gameObject,iTween.Hash("y",0.3f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(megapack.gameObject,iTween.Hash("y",0.3f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(propack.gameObject,iTween.Hash("y",0.3f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));

		iTween.MoveTo(noads_btn.gameObject,iTween.Hash("y",0.23f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(boosterpack_btn.gameObject,iTween.Hash("y",0.23f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(megapack_btn.gameObject,iTween.Hash("y",0.23f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(propack_btn.gameObject,iTween.Hash("y",0.23f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));

	}
	
	/// <summary>
	/// Sends the store packs above the screen and their buttons below it, so the buy buttons can no
	/// longer be hit.
	/// </summary>
	void StoreOut(){
		iTween.FadeTo(Store_Bg.gameObject,iTween.Hash("alpha",0,"time",0.2f));
		iTween.MoveTo(back_store.gameObject,iTween.Hash("y",2f,"delay",0.5f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(noads.gameObject,iTween.Hash("y",1.3f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(boosterpack.gameObject,iTween.Hash("y",1.3f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(megapack.gameObject,iTween.Hash("y",1.3f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(propack.gameObject,iTween.Hash("y",1.3f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));

		iTween.MoveTo(noads_btn.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(boosterpack_btn.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(megapack_btn.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(propack_btn.gameObject,iTween.Hash("y",-1f,"delay",0.1f,"easeType",iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Records the x position where a press starts, and while the button is held sets diff to the
	/// horizontal distance dragged since then. A drag from x 100 to x 160 gives diff 60, which
	/// blocks level taps in CheckForTap.
	/// </summary>
	void SwipeWindow()
	{
		if(Input.GetMouseButtonDown(0))
		{
			intpos=Input.mousePosition;
		}

			if(Input.GetMouseButton(0))
			{
				secondpos=Input.mousePosition;
				diff = secondpos.x-intpos.x;
			}
	}
}
