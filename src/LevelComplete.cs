/*
 * Runs the level-complete screen. Start finds and scales its textures and texts, fills the texts
 * from GameUI's results, adds the level's points to the saved "Money" total, slides the panel in
 * with iTween and calls the ad page 0.6 s later. Update hit-tests each mouse-button release
 * against the buttons. Continue either loads Menu or, when levelsUnlocked is a nonzero multiple of
 * three, swaps the panel for a rate-me prompt. The prompt's Yes button goes to Menu and its No
 * button brings the panel back.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;



public class LevelComplete : MonoBehaviour {

	
	public GUITexture bg;
	public GUITexture level_bg;
	public GUITexture continue_btn;
	public GUITexture share_btn;
	public GUITexture moregames_btn;
	public GUITexture levelcomplete_title;

	public GUIText time;
	public GUIText score;
	public GUIText TimeBonus;
	public GUIText TotalScore;
	public GUIText LevelScore;

	public AudioSource ButtonClickSound;

	public GUITexture RateMe_Bg;
	public GUITexture blackBg;
	public GUITexture rateMe_Yes_Btn;
	public GUITexture rateMe_No_Btn;

	/// <summary>
	/// Read from "levels_unlock" in Start. Zeroing it in CheckForTap makes the rate-me prompt come
	/// up only once per visit.
	/// </summary>
	int levelsUnlocked;

	void Start (){

		levelsUnlocked = PlayerPrefs.GetInt ("levels_unlock");
		
		// Without this object the field keeps its inspector value. Every Play call is
		// null-checked.
		if(GameObject.Find("ButtonClickSound") != null)
		{
			ButtonClickSound = GameObject.Find("ButtonClickSound").GetComponent<AudioSource>();
		}

		// The fields must be filled before LevelCompleteIn, whose tweens move them.
		LoadAllTextures ();
		LevelCompleteIn();

		// The fade overlay starts hidden and is shown only while the rate-me prompt is up.
		StartCoroutine(BgEnableDisable(false));

		Invoke("ShowAd",0.6f);

	}
	
	void ShowAd(){
		gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);

	}


	void LoadAllTextures (){

		RateMe_Bg = FindAndFit ("BG_RateMe");

		rateMe_Yes_Btn = FindAndFit ("rateMe_Yes_Btn");
		rateMe_No_Btn = FindAndFit ("rateMe_No_Btn");

		blackBg = FindAndFit ("Fade_RateMe");

		bg = FindAndFit ("BG"); 
		level_bg = FindAndFit ("LevelPopUp"); 
		continue_btn = FindAndFit ("Continue_Btn");
		moregames_btn = FindAndFit ("Moregames_Btn");
		levelcomplete_title = FindAndFit ("LevelCompleteTitle");

		share_btn = FindAndFit ("Share_Btn");

		time = GameObject.Find ("Time").guiText;
		score = GameObject.Find ("Score").guiText;
		TimeBonus = GameObject.Find ("TimeBonus").guiText;
		TotalScore = GameObject.Find ("TotalScore").guiText;
		LevelScore = GameObject.Find("LevelScore").guiText;
		
		// Integer division ties font size to screen width. For example, 1280 px wide gives 1280/38
		// = 33.
		time.fontSize = Screen.width/38; 
		score.fontSize = Screen.width/38; 
		TimeBonus.fontSize = Screen.width/38; 
		TotalScore.fontSize = Screen.width/38; 
		LevelScore.fontSize = Screen.width/38; 

		time.text = GameUI.time;

		score.text = string.Empty + GameUI.score;
		TimeBonus.text = string.Empty + GameUI.timebonus;
		// For example, a score of 1200 and a time bonus of 300 show 1500.
		LevelScore.text = string.Empty + (GameUI.score + GameUI.timebonus);
		// The same sum is added to the saved total, so 5000 becomes 6500, and TotalScore shows the
		// new value. This runs on every Start, so each load of this screen adds the points again.
		PlayerPrefs.SetInt ("Money", (PlayerPrefs.GetInt ("Money") + GameUI.score + GameUI.timebonus));
		TotalScore.text = string.Empty + PlayerPrefs.GetInt("Money");
	}

	/// <summary>
	/// Finds the texture by object name. Its pixel inset is rebuilt by ScaleController.scaledRect
	/// from a zero offset and the current width and height.
	/// </summary>
	public GUITexture FindAndFit(string buttonName) {
		GUITexture img = GameObject.Find(buttonName).guiTexture;
		img.pixelInset = ScaleController.scaledRect(0,0, img.gameObject.guiTexture.pixelInset.width,img.gameObject.guiTexture.pixelInset.height);
		return img;
	}

	void Update () {

		if (Input.GetMouseButtonUp(0))
		{
			CheckForTap(Input.mousePosition);
		}
	}

	/// <summary>
	/// GetScreenRect gives the texture's current pixel rect, so a button answers wherever it sits
	/// on screen at the moment of the tap.
	/// </summary>
	void CheckForTap(Vector3 tap){

		if (continue_btn.GetScreenRect().Contains(tap)) 
		{
			// The click plays only when "SoundKey" is 0.
			if (PlayerPrefs.GetInt ("SoundKey") == 0) {
				if(ButtonClickSound != null)
				{
					ButtonClickSound.Play();
				}
				
			}

			// With 3 or 6 unlocked the prompt appears, while 4 or 0 go straight to Menu.
			if(levelsUnlocked % 3 == 0 && levelsUnlocked != 0)
			{
				LevelCompleteOut();
				// The prompt starts 0.2 s after the panel begins to leave.
				Invoke("RateMeIn", 0.2f);
				levelsUnlocked = 0;
			}
			else 
			{
				LevelCompleteOut();
			Application.LoadLevel ("Menu");
			}

		}

		if(rateMe_Yes_Btn.GetScreenRect().Contains(tap))
		{
			print ("Rate me yes");
			if (PlayerPrefs.GetInt ("SoundKey") == 0) {
				if(ButtonClickSound != null)
				{
					ButtonClickSound.Play();
				}
				
			}

			RateMeOut();
			Application.LoadLevel ("Menu");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crimecitystuntdrive&hl=en");
		}
		
		if(rateMe_No_Btn.GetScreenRect().Contains(tap))
		{
			print ("Rate me No");
			if (PlayerPrefs.GetInt ("SoundKey") == 0) {
				if(ButtonClickSound != null)
				{
					ButtonClickSound.Play();
				}
				
			}
			RateMeOut();
			// Declining brings the panel back. Continue then takes the Menu branch, because
			// levelsUnlocked is already 0.
			LevelCompleteIn();
		}
		
		if (share_btn.GetScreenRect().Contains(tap)) {
			if (PlayerPrefs.GetInt ("SoundKey") == 0) {
				if(ButtonClickSound != null)
				{
					ButtonClickSound.Play();
				}
				
			}
			print ("Share");
			GameConfigs2015.shareNew();
		}
		if (moregames_btn.GetScreenRect().Contains(tap)) {										 
			if (PlayerPrefs.GetInt ("SoundKey") == 0) {
				if(ButtonClickSound != null)
				{
					ButtonClickSound.Play();
				}
				
			}
			print ("moregames_btn");
			GameConfigs2015.moreGames();
		}
	}

	/// <summary>
	/// Targets are viewport fractions: the popup settles at y 0.2 and the title at 0.72, and the
	/// texts move to x 0.5. The title and texts start 0.5 s late, so they arrive after the popup.
	/// </summary>
	void LevelCompleteIn(){
		iTween.MoveTo (level_bg.gameObject, iTween.Hash ("y", 0.2f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (levelcomplete_title.gameObject, iTween.Hash ("y", 0.72f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo (share_btn.gameObject, iTween.Hash ("y", 0.02f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (continue_btn.gameObject, iTween.Hash ("y", 0.22f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (moregames_btn.gameObject, iTween.Hash ("y", 0.02f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));

		iTween.MoveTo (time.gameObject, iTween.Hash ("x", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (score.gameObject, iTween.Hash ("x", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (TimeBonus.gameObject, iTween.Hash ("x", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (TotalScore.gameObject, iTween.Hash ("x", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (LevelScore.gameObject, iTween.Hash ("x", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Targets lie off-screen: y 1 is above, y -1 is below and x 2 is to the right.
	/// </summary>
	void LevelCompleteOut(){
		iTween.MoveTo (level_bg.gameObject, iTween.Hash ("y", 1, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (levelcomplete_title.gameObject, iTween.Hash ("y", 1, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo (share_btn.gameObject, iTween.Hash ("y", -1, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (continue_btn.gameObject, iTween.Hash ("y", -1, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (moregames_btn.gameObject, iTween.Hash ("y", -1, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));

		iTween.MoveTo (time.gameObject, iTween.Hash ("x", 2f, "delay", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (score.gameObject, iTween.Hash ("x", 2f, "delay", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (TimeBonus.gameObject, iTween.Hash ("x", 2f, "delay", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (TotalScore.gameObject, iTween.Hash ("x", 2f, "delay", 0.2f,"easeType", iTween.EaseType.easeOutExpo));
        iTween.MoveTo (LevelScore.gameObject, iTween.Hash ("x", 2f, "delay", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
	}

	/// <summary>
	/// The No button's 10 s delay brings it in well after Yes.
	/// </summary>
	void RateMeIn()
	{
		StartCoroutine(BgEnableDisable(true));
		
		iTween.MoveTo (RateMe_Bg.gameObject, iTween.Hash ("y", 0.21f, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));

		iTween.MoveTo (rateMe_Yes_Btn.gameObject, iTween.Hash ("y", 0.2f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (rateMe_No_Btn.gameObject, iTween.Hash ("y", 0.71f, "delay", 10f, "easeType", iTween.EaseType.easeOutExpo));
	}

	void RateMeOut()
	{
		StartCoroutine(BgEnableDisable(false));
		
		iTween.MoveTo (RateMe_Bg.gameObject, iTween.Hash ("y", 1, "delay", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (levelcomplete_title.gameObject, iTween.Hash ("y", 1, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		
		iTween.MoveTo (rateMe_Yes_Btn.gameObject, iTween.Hash ("y", 1, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (rateMe_No_Btn.gameObject, iTween.Hash ("y", -1, "delay", 0.5f, "easeType", iTween.EaseType.easeOutExpo));
	}

	/// <summary>
	/// Sets the overlay's active state at once, then ends after one frame.
	/// </summary>
	IEnumerator BgEnableDisable(bool b){
		blackBg.gameObject.SetActive(b);
		yield return 0;
	}

}
