/*
 * Walks the menu scene screen by screen through taps, dialog answers and direct PlayerPrefs
 * changes, checking the report and saved values after each step. Every test begins on the title of
 * a freshly started menu with empty prefs, so the first-run values hold unless a test changes
 * them. Screens are told apart by which objects the report lists as on screen and which texture
 * each one shows.
 */
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest {

	[Fact]
	public void Start_sets_up_the_first_run_and_shows_the_title() {
		// With prefs empty, the first start leaves 100 money, the first vehicle owned,
		// levels_unlock present at 0, sound on (SoundKey 0) and full volume.
		Assert.Equal(100, PlayerPrefs.GetInt("Money"));
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.True(PlayerPrefs.HasKey("levels_unlock"));
		Assert.Equal(0, PlayerPrefs.GetInt("levels_unlock"));
		Assert.Equal(0, PlayerPrefs.GetInt("SoundKey"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Contains(On("PlayBtn", "PlayBtn"), output);
		Assert.Contains(On("MenuMoney", "\"$ 100\""), output);
		Assert.Contains("Ad actions of page " + gameConfigs.MENU_page + " ran", output);
	}

	[Fact]
	public void Play_shows_level_selection_and_back_returns_to_the_title() {
		string screen = Run("tap PlayBtn");
		// levels_unlock counts levels open beyond the first: at 0 only Level1 shows its open
		// texture, at 14 Level15 becomes playable, and at 15 the UnlockAllLevels button is no
		// longer shown.
		Assert.Contains(On("Level1", "level1"), screen);
		Assert.Contains(On("Level2", "level2_lock"), screen);
		Assert.Contains(On("Level15", "level15_lock"), screen);
		Assert.Contains(On("UnlockAllLevels", "UnlockAllLevels"), screen);
		Assert.DoesNotContain(On("PlayBtn", "PlayBtn"), screen);
		Assert.Contains(On("PlayBtn", "PlayBtn"), Run("tap Back"));
		PlayerPrefs.SetInt("levels_unlock", 15);
		screen = Run("tap PlayBtn");
		Assert.Contains(On("Level15", "level15"), screen);
		Assert.DoesNotContain(On("UnlockAllLevels", "UnlockAllLevels"), screen);
	}

	[Fact]
	public void An_unlocked_level_opens_the_vehicle_screen_and_a_locked_one_does_nothing() {
		Run("tap PlayBtn");
		// A locked level neither selects itself nor plays the click sound, and the level grid
		// stays up.
		string screen = Run("tap Level2");
		Assert.Equal("", Menu.Level_Selected);
		Assert.DoesNotContain("Sound played", screen);
		Assert.Contains(On("Level1", "level1"), screen);
		screen = Run("tap Level1");
		Assert.Equal("Level1", Menu.Level_Selected);
		Assert.Contains(On("Card1", "Card1"), screen);
		Assert.Contains(On("Play_Upgrade", "play_upgrade"), screen);
		Assert.DoesNotContain(On("Level1", "level1"), screen);
	}

	[Fact]
	public void Next_and_prev_bring_each_card_in_with_play_or_buy_by_ownership() {
		Run("tap PlayBtn", "tap Level1");
		string screen = Run("tap Next");
		Assert.Contains(On("Card2", "Card2"), screen);
		Assert.DoesNotContain(On("Card1", "Card1"), screen);
		Assert.Contains(On("Play_Upgrade", "buy_upgrade"), screen);
		// Nine more taps from Card2: eight reach Card10 and the ninth leaves it there, so Next
		// stops at the last card.
		for (int i = 3; i <= 11; i++) {
			screen = Run("tap Next");
		}
		Assert.Contains(On("Card10", "Card10"), screen);
		Assert.DoesNotContain(On("Card9", "Card9"), screen);
		// Ten taps from Card10: nine reach Card1 and the tenth leaves it there, where the owned
		// first vehicle shows play again.
		for (int i = 9; i >= 0; i--) {
			screen = Run("tap Prev");
		}
		Assert.Contains(On("Card1", "Card1"), screen);
		Assert.DoesNotContain(On("Card2", "Card2"), screen);
		Assert.Contains(On("Play_Upgrade", "play_upgrade"), screen);
	}

	[Fact]
	public void Buying_a_vehicle_with_enough_money_deducts_its_price_and_owns_it() {
		Run("tap PlayBtn", "tap Level1", "tap Next");
		// 5000 buys the second vehicle and leaves exactly 0, so its price is 5000; the next test's
		// 4999 is one short and changes nothing.
		PlayerPrefs.SetInt("Money", 5000);
		string screen = Run("tap Play_Upgrade");
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Contains(On("Play_Upgrade", "play_upgrade"), screen);
		Assert.Contains(On("Money", "\"$ 0\""), screen);
		// The off-screen title's money text is read straight from its object, since the report
		// lists only on-screen texts.
		Assert.Equal("$ 0", GameObject.Find("MenuMoney").guiText.text);
	}

	[Fact]
	public void Buying_without_enough_money_changes_nothing() {
		Run("tap PlayBtn", "tap Level1", "tap Next");
		PlayerPrefs.SetInt("Money", 4999);
		string screen = Run("tap Play_Upgrade");
		Assert.Equal(4999, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("car2"));
		Assert.Contains(On("Play_Upgrade", "buy_upgrade"), screen);
	}

	[Fact]
	public void Playing_an_owned_vehicle_selects_it_and_asks_for_the_loading_scene() {
		Run("tap PlayBtn", "tap Level1");
		// The first vehicle is owned from the first run, so Play selects car 1 instead of buying.
		string screen = Run("tap Play_Upgrade");
		Assert.Equal(1, Menu.car_selected);
		Assert.Contains("Scene Loading asked for", screen);
	}

	[Fact]
	public void Settings_turns_sound_off_and_on_with_the_click_only_while_on() {
		Run("tap SettingsBtn");
		// SoundKey 1 means off: volume drops to 0 and the button shows sound_off; neither this tap
		// nor the next one plays the click, which returns once sound is turned back on.
		string screen = Run("tap Settings_Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundKey"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains(On("Settings_Sound", "sound_off"), screen);
		Assert.DoesNotContain("Sound played", screen);
		screen = Run("tap Settings_MoreGames");
		Assert.Contains("More games page asked for", screen);
		Assert.DoesNotContain("Sound played", screen);
		screen = Run("tap Settings_Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundKey"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Contains(On("Settings_Sound", "sound_on"), screen);
		Assert.Contains("Sound played", screen);
		screen = Run("tap Settings_Close");
		Assert.Contains(On("PlayBtn", "PlayBtn"), screen);
		Assert.DoesNotContain(On("Settings_Bg", "Settings_Bg"), screen);
	}

	[Fact]
	public void Sound_stays_off_in_the_next_scenes() {
		// Sound stays off after going through LevelFail and back, because the scene load keeps
		// PlayerPrefs and volume.
		Run("tap SettingsBtn", "tap Settings_Sound", "load LevelFail");
		string screen = Run("tap Mainmenu_Btn");
		Assert.Contains("Scene Menu loaded", screen);
		Assert.DoesNotContain("Sound played", screen);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound_off", GameObject.Find("Settings_Sound").guiTexture.texture.name);
	}

	[Fact]
	public void Settings_and_store_return_to_the_screen_they_came_from() {
		// Settings opened from level selection closes back to it, and the store opened from the
		// vehicle screen goes back to Card1 there.
		Run("tap PlayBtn", "tap Settings");
		Assert.Contains(On("Level1", "level1"), Run("tap Settings_Close"));
		Run("tap Level1", "tap Store_Btn");
		string screen = Run("tap Back_Store");
		Assert.Contains(On("Card1", "Card1"), screen);
		Assert.DoesNotContain(On("Back_Store", "Back_Store"), screen);
	}

	[Fact]
	public void Store_buttons_ask_for_their_products_unpaid() {
		Run("tap StoreBtn");
		// Each store pack button asks for its own product, which ends unpaid because no store is
		// reached.
		string screen = Run("tap noads_btn", "tap boosterpack_btn", "tap megapack_btn", "tap propack_btn");
		Assert.Contains("Purchase of no_ads not completed", screen);
		Assert.Contains("Purchase of booster_pack not completed", screen);
		Assert.Contains("Purchase of mega_pack not completed", screen);
		Assert.Contains("Purchase of pro_pack not completed", screen);
		Assert.Contains(On("PlayBtn", "PlayBtn"), Run("tap Back_Store"));
	}

	[Fact]
	public void Title_level_and_vehicle_buttons_do_their_jobs() {
		string screen = Run("tap RemoveAdsBtn", "tap RateUsBtn", "tap MoreGamesBtn");
		Assert.Contains("Purchase of no_ads not completed", screen);
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en", screen);
		Assert.Contains("More games page asked for", screen);
		screen = Run("tap PlayBtn", "tap UnlockAllLevels", "tap Moregames", "tap Achievements", "tap Leaderboards");
		Assert.Contains("Purchase of unlock_all_levels not completed", screen);
		Assert.Contains("More games page asked for", screen);
		Assert.Contains("Achievement pressed", screen);
		Assert.Contains("leaderboard pressed", screen);
		screen = Run("tap Level1", "tap UnlockAllVehicles", "tap Upgrade_moregames");
		Assert.Contains("Purchase of unlock_all_vehicles not completed", screen);
		Assert.Contains("More games page asked for", screen);
	}

	[Fact]
	public void Upsell_dialogs_ask_on_the_third_level_and_fourth_vehicle_visit() {
		// Level selection asks on its third visit and the vehicle screen on its fourth; Yes asks
		// for the purchase, while No only logs and buys nothing.
		Assert.DoesNotContain("Dialog:", Run("tap PlayBtn", "tap Back", "tap PlayBtn", "tap Back"));
		Assert.Contains("Dialog: Unlock All Levels", Run("tap PlayBtn"));
		Assert.Contains("Purchase of unlock_all_levels not completed", Run("yes"));
		string screen = Run("tap Level1", "tap Back_Upgrade", "tap Level1", "tap Back_Upgrade", "tap Level1", "tap Back_Upgrade");
		Assert.DoesNotContain("Dialog: Unlock All vehicles", screen);
		Assert.Contains("Dialog: Unlock All vehicles", Run("tap Level1"));
		screen = Run("no");
		Assert.Contains("No button pressed", screen);
		Assert.DoesNotContain("Purchase", screen);
	}

	[Fact]
	public void Back_from_a_completed_level_selects_the_next_level() {
		Run("tap PlayBtn", "tap Level1", "tap Play_Upgrade");
		// levelcomplete is set by hand as a won race would leave it; Continue loads the menu,
		// which selects the next level, clears the flag and opens the vehicle screen.
		Menu.levelcomplete = 1;
		string screen = Run("load LevelComplete", "tap Continue_Btn");
		Assert.Contains("Scene Menu loaded", screen);
		Assert.Equal("Level2", Menu.Level_Selected);
		Assert.Equal(0, Menu.levelcomplete);
		Assert.Contains(On("Card1", "Card1"), screen);
	}

	[Fact]
	public void Level15_wraps_to_Level1() {
		// levels_unlock 14 opens Level15, and completing it wraps the selection round to Level1.
		PlayerPrefs.SetInt("levels_unlock", 14);
		Run("tap PlayBtn", "tap Level15", "tap Play_Upgrade");
		Assert.Equal("Level15", Menu.Level_Selected);
		Menu.levelcomplete = 1;
		Run("load LevelComplete", "tap Continue_Btn");
		Assert.Equal("Level1", Menu.Level_Selected);
	}
}
