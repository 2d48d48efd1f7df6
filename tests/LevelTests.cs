/*
 * Checks the level-complete and level-fail scenes by loading them with the player's load command,
 * tapping their buttons and matching each report against log lines and On() rows. Static fields on
 * GameUI and Menu are set before the load because the scene reads them once loaded.
 */
using UnityEngine;
using Xunit;

public class LevelCompleteTests : PlayerTest {

	[Fact]
	public void Results_show_and_money_grows_by_the_level_score() {
		// LevelScore is score plus bonus, 300 + 50 = 350; TotalScore 450 is the 100 money of a
		// first start plus those 350, and that is what Money is saved as.
		GameUI.time = "01:20";
		GameUI.score = 300;
		GameUI.timebonus = 50;
		string screen = Run("load LevelComplete");
		Assert.Contains(On("Time", "\"01:20\""), screen);
		Assert.Contains(On("Score", "\"300\""), screen);
		Assert.Contains(On("TimeBonus", "\"50\""), screen);
		Assert.Contains(On("LevelScore", "\"350\""), screen);
		Assert.Contains(On("TotalScore", "\"450\""), screen);
		Assert.Equal(450, PlayerPrefs.GetInt("Money"));
		Assert.Contains("Ad actions of page " + gameConfigs.LEVELCOMPLETE_page + " ran", screen);
	}

	[Fact]
	public void Continue_shows_the_rate_me_popup_first_on_every_third_level() {
		// At levels_unlock 3, Continue shows the rate-me popup instead of the menu; after No, the
		// results return and a second Continue loads the menu.
		PlayerPrefs.SetInt("levels_unlock", 3);
		Run("load LevelComplete");
		string screen = Run("tap Continue_Btn");
		Assert.DoesNotContain("Scene Menu loaded", screen);
		Assert.Contains(On("BG_RateMe", "BG_RateMe"), screen);
		Assert.Contains(On("rateMe_No_Btn", "rateMe_No_Btn"), screen);
		screen = Run("tap rateMe_No_Btn");
		Assert.Contains(On("Continue_Btn", "Continue_Btn"), screen);
		Assert.Contains(On("LevelCompleteTitle", "LevelCompleteTitle"), screen);
		Assert.DoesNotContain(On("BG_RateMe", "BG_RateMe"), screen);
		Assert.Contains("Scene Menu loaded", Run("tap Continue_Btn"));
		Run("load LevelComplete", "tap Continue_Btn");
		screen = Run("tap rateMe_Yes_Btn");
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.crimecitystuntdrive&hl=en", screen);
		Assert.Contains("Scene Menu loaded", screen);
	}

	[Fact]
	public void Share_and_more_games_are_asked_for() {
		string screen = Run("load LevelComplete", "tap Share_Btn", "tap Moregames_Btn");
		Assert.Contains("Share sheet asked for", screen);
		Assert.Contains("More games page asked for", screen);
	}
}

public class LevelFailTests : PlayerTest {

	[Fact]
	public void Shows_time_out_for_fail_value_2_and_crashed_otherwise() {
		// FailValue 2 picks TimeOut, and the scene resets it to 0, so the next load shows Crashed.
		Menu.FailValue = 2;
		string screen = Run("load LevelFail");
		Assert.Contains(On("TimeOut", "TimeOut"), screen);
		Assert.DoesNotContain(On("Crashed", "Crashed"), screen);
		Assert.Equal(0, Menu.FailValue);
		Assert.Contains("Ad actions of page " + gameConfigs.LEVELFAIL_page + " ran", screen);
		screen = Run("load LevelFail");
		Assert.Contains(On("Crashed", "Crashed"), screen);
		Assert.DoesNotContain(On("TimeOut", "TimeOut"), screen);
	}

	[Fact]
	public void Retry_restarts_the_failed_level_main_menu_returns_to_the_menu_and_more_games_is_asked_for() {
		// Passing through the menu sets Level_Selected to Level1, which Retry keeps while asking
		// for the loading scene.
		Run("tap PlayBtn", "tap Level1", "tap Play_Upgrade", "load LevelFail");
		Assert.Contains("More games page asked for", Run("tap Moregames_Btn"));
		string screen = Run("tap Retry_Btn");
		Assert.Contains("Scene Loading asked for", screen);
		Assert.DoesNotContain("Scene Menu loaded", screen);
		Assert.Equal("Level1", Menu.Level_Selected);
		Assert.Contains("Scene Menu loaded", Run("tap Mainmenu_Btn"));
	}
}
