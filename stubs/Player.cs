// Stand-in for the Unity player: builds the three scenes, runs their scripts frame by frame and takes typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unlike Unity, which keeps PlayerPrefs between runs, Begin empties them, so every session starts
/// with no saved keys.
/// </summary>
public class Player {
	internal static string[] scenes = {"Menu", "LevelComplete", "LevelFail"};
	internal static double time;
	internal static string next;

	public static void Main(string[] args) {
		Console.Write(Begin());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Console.Write(Command(line));
		}
	}

	public static string Begin() {
		PlayerPrefs.values.Clear();
		MobileNativeDialog.open = null;
		Load("Menu");
		return Settle();
	}

	public static string Command(string line) {
		string[] words = line.Trim().Split(new char[] {' '}, 2);
		if (words[0] == "tap" && words.Length == 2) {
			Tap(words[1]);
		}
		else if (words[0] == "yes" || words[0] == "no") {
			MobileNativeDialog.Answer(words[0] == "yes" ? MNDialogResult.YES : MNDialogResult.NO);
		}
		else if (words[0] == "load" && words.Length == 2) {
			Application.LoadLevel(words[1]);
		}
		else {
			Debug.Log("Commands: tap NAME, yes, no, load SCENE, quit");
		}
		return Settle();
	}

	static void Tap(string name) {
		GameObject o = GameObject.Find(name);
		if (o == null || !Visible(o)) {
			Debug.Log(name + " is not on screen");
			return;
		}
		Rect rect = o.guiTexture.GetScreenRect();
		// A tap presses at the centre of the object's screen rect for one frame and releases on
		// the next, instead of reading real pointer input as Unity does.
		Input.mousePosition = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
		Input.down = Input.held = true;
		Frame();
		Input.down = Input.held = false;
		Input.up = true;
		Frame();
		Input.up = false;
	}

	static string Settle() {
		// Unlike Unity, which runs frames without end, frames run here only while a scene load,
		// tween, Invoke or coroutine is pending, capped at 900 frames (30 seconds at the fixed
		// step).
		for (int i = 0; i < 900 && Pending(); i++) {
			Frame();
		}
		string output = "";
		foreach (string line in Debug.lines) {
			output += line + "\n";
		}
		Debug.lines.Clear();
		output += "On screen:\n";
		foreach (GameObject o in GameObject.all) {
			Vector3 position = o.transform.position;
			if (Visible(o)) {
				output += "  " + o.name + ": " + o.guiTexture.texture.name + "\n";
			}
			else if (o.guiText != null && o.active && position.x >= 0 && position.x < 1 && position.y >= 0 && position.y < 1) {
				output += "  " + o.name + ": \"" + o.guiText.text + "\"\n";
			}
		}
		return output;
	}

	static bool Visible(GameObject o) {
		GUITexture texture = o.guiTexture;
		if (texture == null || !o.active || texture.color.a <= 0) {
			return false;
		}
		Rect rect = texture.GetScreenRect();
		return rect.x < Screen.width && rect.x + rect.width > 0 && rect.y < Screen.height && rect.y + rect.height > 0;
	}

	static bool Pending() {
		if (next != null || iTween.tweens.Count > 0) {
			return true;
		}
		foreach (MonoBehaviour script in Scripts()) {
			if (script.invokes.Count > 0 || script.routines.Count > 0) {
				return true;
			}
		}
		return false;
	}

	static void Frame() {
		// Every frame advances the clock by a fixed 1/30 second, whereas Unity measures the real
		// time between frames.
		time += 1 / 30.0;
		List<MonoBehaviour> scripts = Scripts();
		foreach (MonoBehaviour script in scripts) {
			foreach (KeyValuePair<string, double> call in script.invokes.ToArray()) {
				if (call.Value <= time) {
					script.invokes.Remove(call);
					Call(script, call.Key);
				}
			}
		}
		iTween.Step(1 / 30f);
		foreach (MonoBehaviour script in scripts) {
			foreach (IEnumerator routine in script.routines.ToArray()) {
				if (!routine.MoveNext()) {
					script.routines.Remove(routine);
				}
			}
		}
		foreach (MonoBehaviour script in scripts) {
			Call(script, "Update");
		}
		if (next != null) {
			Load(next);
		}
	}

	static List<MonoBehaviour> Scripts() {
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		foreach (GameObject o in GameObject.all) {
			// GetComponent yields one script per object, so an object with several scripts has
			// only one run here, while Unity calls Awake, Start and Update on every enabled
			// script.
			MonoBehaviour script = o.GetComponent<MonoBehaviour>();
			if (script != null) {
				scripts.Add(script);
			}
		}
		return scripts;
	}

	static void Call(MonoBehaviour script, string method) {
		MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (info != null) {
			info.Invoke(script, null);
		}
	}

	static void Load(string scene) {
		next = null;
		GameObject.all.Clear();
		iTween.tweens.Clear();
		if (scene == "Menu") {
			BuildMenu();
		}
		else if (scene == "LevelComplete") {
			BuildLevelComplete();
		}
		else {
			BuildLevelFail();
		}
		Debug.Log("Scene " + scene + " loaded");
		List<MonoBehaviour> scripts = Scripts();
		foreach (MonoBehaviour script in scripts) {
			Call(script, "Awake");
		}
		foreach (MonoBehaviour script in scripts) {
			Call(script, "Start");
		}
	}

	static Texture2D Blank(string name) {
		Texture2D texture = new Texture2D();
		texture.name = name;
		return texture;
	}

	static GUITexture Tex(string name, float x, float y, float width, float height) {
		GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
		texture.transform.localPosition = new Vector3(x, y, 0);
		texture.pixelInset = new Rect(0, 0, width, height);
		texture.texture = Blank(name);
		texture.color.a = 1;
		return texture;
	}

	static void Bg(string name, float alpha) {
		Tex(name, 0, 0, 800, 480).color.a = alpha;
	}

	static void Text(string name, float x, float y) {
		new GameObject(name).AddComponent<GUIText>().transform.localPosition = new Vector3(x, y, 0);
	}

	static void BuildMenu() {
		Bg("Title BG", 0);
		Tex("Reckless", 0.05f, 2, 380, 180);
		Tex("StoreBtn", 0.68f, 2, 100, 40);
		Tex("RemoveAdsBtn", 0.03f, -2, 150, 60);
		Tex("RateUsBtn", 0.39f, -2, 150, 60);
		Tex("SettingsBtn", 0.73f, -2, 150, 60);
		Tex("PlayBtn", 0.818f, -2, 120, 70);
		Tex("MoreGamesBtn", 0.73f, -2, 150, 60);
		Text("MenuMoney", 0.85f, 2);
		Bg("Levels_BG", 0);
		Tex("Achievements", 0.03f, -1, 120, 50);
		Tex("Leaderboards", 0.2f, -1, 120, 50);
		Tex("Moregames", 0.37f, -1, 120, 50);
		Tex("UnlockAllLevels", 0.7f, -1, 200, 50);
		Tex("Back", 0.03f, 2, 80, 50);
		Tex("Settings", 0.87f, 1, 80, 50);
		GameObject levels = new GameObject("Levels");
		levels.transform.localPosition = new Vector3(0, 1, 0);
		for (int i = 0; i < 15; i++) {
			Tex("Level" + (i + 1), 0.1f + i % 5 * 0.17f, 0.57f - i / 5 * 0.18f, 100, 70).transform.parent = levels.transform;
		}
		Bg("ModeBG", 0);
		Tex("FreeModeButton", 1, 0.4f, 200, 100);
		Tex("FreeModeLockedButton", 1, 0.4f, 200, 100);
		Tex("CareerModeButton", -1, 0.4f, 200, 100);
		Tex("Back_ModeSelection", 0.03f, 2, 80, 50);
		Bg("Upgrade_Car BG", 0);
		for (int i = 1; i <= 10; i++) {
			Tex("Card" + i, 2, 0.45f, 200, 150);
		}
		Tex("Store_Btn", 0.68f, 1, 100, 40);
		Tex("Money_Strip", 0.75f, 1, 200, 50);
		Text("Money", 0.85f, 2);
		Tex("Back_Upgrade", 0.03f, 2, 80, 50);
		Tex("Next", 0.88f, 1, 80, 80);
		Tex("Prev", 0.02f, 1, 80, 80);
		Tex("Upgrade_moregames", 0.03f, -1, 150, 60);
		Tex("Play_Upgrade", 0.4f, -1, 160, 60).texture = Resources.Load("play_upgrade") as Texture;
		Tex("UnlockAllVehicles", 0.7f, -1, 200, 50);
		Tex("Settings_Bg", 0.19f, 1, 500, 330);
		Tex("Settings_Close", 0.74f, 1, 50, 50);
		Tex("Settings_Sound", 0.3f, -1, 120, 60);
		Tex("Settings_MoreGames", 0.55f, -1, 120, 60);
		Bg("Store_BG", 0);
		Tex("Back_Store", 0.03f, 2, 80, 50);
		string[] packs = {"noads", "boosterpack", "megapack", "propack"};
		for (int i = 0; i < packs.Length; i++) {
			Tex(packs[i], 0.05f + i * 0.24f, 1.3f, 150, 200);
			Tex(packs[i] + "_btn", 0.05f + i * 0.24f, -1, 150, 30);
		}
		Bg("About_Bg", 0);
		Tex("About_Close", 0.9f, 1, 50, 50);
		GameObject bikes = new GameObject("Bikes");
		bikes.transform.localPosition = new Vector3(20, 0, 0);
		new GameObject("ButtonClickSound").AddComponent<AudioSource>();
		new GameObject("Main Camera").AddComponent<Camera>();
		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		menu.SoundBTNS = new Texture[] {Blank("sound_on"), Blank("sound_off")};
		menu.levels = levels;
		menu.Bikes = bikes;
	}

	static void BuildLevelComplete() {
		Bg("BG", 1);
		Tex("LevelPopUp", 0.2f, 1, 480, 300);
		Tex("LevelCompleteTitle", 0.3f, 1, 320, 80);
		string[] texts = {"Time", "Score", "TimeBonus", "LevelScore", "TotalScore"};
		for (int i = 0; i < texts.Length; i++) {
			Text(texts[i], 2, 0.66f - i * 0.06f);
		}
		Tex("Continue_Btn", 0.4f, -1, 160, 60);
		Tex("Moregames_Btn", 0.1f, -1, 150, 60);
		Tex("Share_Btn", 0.75f, -1, 150, 60);
		Bg("Fade_RateMe", 1);
		Tex("BG_RateMe", 0.2f, 1, 480, 300);
		Tex("rateMe_Yes_Btn", 0.3f, 1, 150, 60);
		Tex("rateMe_No_Btn", 0.7f, -1, 60, 60);
		new GameObject("ButtonClickSound").AddComponent<AudioSource>();
		new GameObject("LevelComplete").AddComponent<LevelComplete>();
	}

	static void BuildLevelFail() {
		Bg("BG", 1);
		Tex("LevelPopUp", 0.2f, 1, 480, 300);
		Tex("LevelFailedTitle", 0.3f, 1, 320, 80);
		Tex("TimeOut", 0.27f, 1, 370, 100);
		Tex("Crashed", 0.27f, 1, 370, 100);
		Tex("Retry_Btn", 0.4f, -1, 160, 60);
		Tex("Moregames_Btn", 0.1f, -1, 150, 60);
		Tex("Mainmenu_Btn", 0.75f, -1, 150, 60);
		new GameObject("ButtonClickSound").AddComponent<AudioSource>();
		new GameObject("LevelFail").AddComponent<LevelFail>();
	}
}
