/*
 * Runs the level-failed screen. Start scales its textures, slides in the popup, the buttons and
 * one cause label, and calls the ad page after 0.8 s. Update hit-tests each mouse-button release
 * against Retry, Main Menu and More Games. These load the Loading scene, load the Menu scene, or
 * call GameConfigs2015.moreGames.
 */
using UnityEngine;
using System;

public class LevelFail : MonoBehaviour {


	public GUITexture bg;
	public GUITexture level_bg;
	public GUITexture retry_btn;
	public GUITexture moregames_btn;
	public GUITexture levelfailed_title;
	public GUITexture mainmenu_btn;
	public GUITexture TimeOut;
	public GUITexture Crashed;
	
	public AudioSource ButtonClickSound;

	/// <summary>
	/// Uses the same lookup and rescale as LevelComplete: the inset is rebuilt at zero offset from
	/// its current width and height.
	/// </summary>
	public GUITexture FindAndFit(string buttonName) {
		GUITexture img = GameObject.Find(buttonName).guiTexture;
		img.pixelInset = ScaleController.scaledRect(0,0, img.gameObject.guiTexture.pixelInset.width,img.gameObject.guiTexture.pixelInset.height);
		return img;
	}

	void Start () {
		 
		ButtonClickSound = GameObject.Find("ButtonClickSound").GetComponent<AudioSource>();
		// The textures must be fitted before LevelFailIn tweens them.
		LoadTextures ();
		LevelFailIn();

		Invoke ("ShowAd", 0.8f);

	}
	void ShowAd(){
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page) ;
	}
	
	void LoadTextures (){ 
		
		bg = FindAndFit ("BG"); 
		level_bg = FindAndFit ("LevelPopUp"); 
		retry_btn = FindAndFit ("Retry_Btn");
		moregames_btn = FindAndFit ("Moregames_Btn");
		levelfailed_title = FindAndFit ("LevelFailedTitle");
		mainmenu_btn = FindAndFit ("Mainmenu_Btn");
		TimeOut = FindAndFit ("TimeOut");
		Crashed = FindAndFit ("Crashed");
	}
	
	void Update () {
		
		if (Input.GetMouseButtonUp(0))
		{
			CheckForTap(Input.mousePosition);
		}
	}

	void LevelFailIn(){
		iTween.MoveTo (level_bg.gameObject, iTween.Hash ("y", 0.2f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo (retry_btn.gameObject, iTween.Hash ("y", 0.24f, "delay", 0.2f,"easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (mainmenu_btn.gameObject, iTween.Hash ("y", 0.02f, "delay", 0.2f,"easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (moregames_btn.gameObject, iTween.Hash ("y", 0.02f, "delay", 0.2f,"easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (levelfailed_title.gameObject, iTween.Hash ("y", 0.72f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));

		// Menu.FailValue picks the label: 2 shows TimeOut and any other value shows Crashed. Both
		// move to (0.27, 0.42).
		if(Menu.FailValue == 2)
		{
			iTween.MoveTo (TimeOut.gameObject, iTween.Hash ("x", 0.27f,"y",0.42f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		}
		else
		{
			iTween.MoveTo (Crashed.gameObject, iTween.Hash ("x", 0.27f,"y",0.42f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		}
		// Clearing it means the next failure shows Crashed unless FailValue is set to 2 again.
		Menu.FailValue = 0;
	}
	
	void LevelFailOut(){
		
	}
	
	void CheckForTap(Vector3 tap){
		
		if (retry_btn.GetScreenRect().Contains(tap)) 
		{
			// As on every button here, the click plays only when "SoundKey" is 0, before the scene
			// changes.
			if (PlayerPrefs.GetInt ("SoundKey") == 0) {
				if(ButtonClickSound != null)
				{
					ButtonClickSound.Play();
				}
				
			}
			Application.LoadLevel("Loading");
			
		}
		
		if (mainmenu_btn.GetScreenRect().Contains(tap)) {
			
			if (PlayerPrefs.GetInt ("SoundKey") == 0) {
				if(ButtonClickSound != null)
				{
					ButtonClickSound.Play();
				}
				
			}
			
			Application.LoadLevel("Menu");
		}

		if (moregames_btn.GetScreenRect().Contains(tap)) {										 
			if (PlayerPrefs.GetInt ("SoundKey") == 0) {
				if(ButtonClickSound != null)
				{
					ButtonClickSound.Play();
				}
				
			}
			print ("moregames");
			GameConfigs2015.moreGames();
		}
	}
}
