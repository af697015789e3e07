/*
 * Checks the in-game HUD through Host commands, asserting on shown objects, saved data, texts,
 * image state and counts of printed lines. Most tests first run start for a level, and the win
 * helper adds saved coins, kills, time left and the game_ended press. Timings are checked by
 * splitting waits around an edge; for example, 1.4 s and then 0.2 s places the rate panel between
 * those two times.
 */
using UnityEngine;
using Xunit;

public class IngameGui_tests : scene_test
{
	const string hud = "Ingamegui.";

	[Fact]
	public void start_shows_the_chosen_hero_and_reads_the_saved_mute ()
	{
		// Hero 3 maps to index 2, so both portraits get Hero_Images_2. Music saved as the string
		// "yes" is read as muted.
		run ("pref ist_character_no 3", "pref Music yes");
		start (1);
		Assert.Equal ("Ingamegui.Hero_Images_2", image (hud + "HeroPotrait").sprite.name);
		Assert.Equal ("Ingamegui.Hero_Images_2", image (hud + "HeroImage").sprite.name);
		Assert.Equal ("Robert", text ("HeroNameText"));
		Assert.True (shown (hud + "InGame_Tutorials"));
		Assert.Equal ("", text ("magic_Time_Remain"));
		// Saved as muted, so the first click unmutes.
		run ("press Ingamegui music_clicked music_btn");
		Assert.Equal ("no", PlayerPrefs.GetString ("Music"));
	}

	[Fact]
	public void won_level_saves_coins_unlocks_the_next_and_counts_up ()
	{
		run ("pref total_coins 100");
		// 12 kills earn 24 coins, so 100 becomes 124 and the level after 3 is unlocked. 125.7 s
		// left shows as "02:05", which is 125 s, or 2 min 5 s, with the fraction dropped.
		win (3, 3, 12, "125.7");
		Assert.Equal (124, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (4, game_data.Instance.get_level_no ());
		Assert.False (shown (hud + "ingame_panel") || shown (hud + "joyPad") || shown (hud + "handle"));
		Assert.True (shown (hud + "level_success_panel"));
		Assert.Equal ("02:05", text ("game_end_total_time"));
		// The kill count appears between 1 and 2 s after the win, and the coin count between 2 and
		// 4 s.
		run ("wait 1");
		Assert.Equal ("", text ("game_end_enemies_killed"));
		run ("wait 1");
		Assert.Equal ("12", text ("game_end_enemies_killed"));
		Assert.Equal ("", text ("game_end_total_coins"));
		run ("wait 2");
		Assert.Equal ("24", text ("game_end_total_coins"));
		Assert.True (host.find (hud + "coinsJ").GetComponent<Animator> ().enabled);
		// 36 is 12 + 24, the two counts shown.
		Assert.Equal (36, printed ("message play_coin_sound to ingamemusic"));
	}

	[Fact]
	public void won_level_that_is_not_the_newest_unlocks_nothing ()
	{
		// Winning level 2 while 3 is the newest leaves level_no at 3, but the 24 coins are still
		// saved.
		win (2, 3, 12, "60");
		Assert.Equal (3, game_data.Instance.get_level_no ());
		Assert.Equal (24, PlayerPrefs.GetInt ("total_coins"));
	}

	[Fact]
	public void counters_do_not_count_when_the_target_is_not_above_the_start ()
	{
		// With 0 kills both targets equal their start, so even after 4 s nothing is written and no
		// sound is printed.
		win (1, 1, 0, "60");
		run ("wait 4");
		Assert.Equal ("", text ("game_end_enemies_killed"));
		Assert.Equal ("", text ("game_end_total_coins"));
		Assert.Equal (0, printed ("play_coin_sound"));
	}

	[Fact]
	public void lost_level_shows_the_fail_panel ()
	{
		// A loss keeps the 100 saved coins even with 12 kills counted and calculate_scores
		// pressed.
		run ("pref total_coins 100", "set GameManager.total_enemies_killed 12");
		start (1);
		run ("press Ingamegui game_ended false");
		Assert.True (shown (hud + "level_fail_panel"));
		Assert.False (shown (hud + "InGame_Tutorials"));
		run ("press Ingamegui calculate_scores");
		Assert.False (shown (hud + "ingame_panel") || shown (hud + "joyPad") || shown (hud + "level_success_panel"));
		Assert.Equal (100, PlayerPrefs.GetInt ("total_coins"));
	}

	[Fact]
	public void restart_home_and_next_ask_the_loading_panel ()
	{
		start (3);
		run ("press Ingamegui restart_btn_pressed");
		Assert.True (shown (hud + "loading_panel"));
		Assert.Equal (1, printed ("message start_loading_loaded to Ingamegui.loading_panel"));
		// Home is pressed while paused. The test expects time back at 1 and both main_menu_1 flags
		// set.
		run ("press Ingamegui game_pause", "press Ingamegui home_btn_pressed");
		Assert.Equal (1, printed ("message start_loading (main_menu) to Ingamegui.loading_panel"));
		Assert.True (main_menu_1.coming_from_inner_scene && main_menu_1.dummy);
		Assert.Equal (1f, Time.timeScale);
		// Next from level 3 sets level 4. The loading line shows the main menu again, so its count
		// reaches 2.
		run ("press Ingamegui next_btn_pressed");
		Assert.Equal (4, game_data.Instance.level_no);
		Assert.Equal (2, printed ("message start_loading (main_menu)"));
	}

	[Fact]
	public void pause_stops_time_and_resume_starts_it ()
	{
		start (1);
		run ("press Ingamegui game_pause");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (shown (hud + "pause_panel") && shown (hud + "adv_panel"));
		Assert.Equal (1, printed ("message start_ad to ads_obj"));
		run ("press Ingamegui resume_pressed");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (shown (hud + "pause_panel") || shown (hud + "adv_panel"));
		Assert.True (shown (hud + "native_banner"));
		Assert.Equal (1, printed ("message dispose_custom_banner to ads_obj"));
	}

	[Fact]
	public void help_panel_stops_time_while_open ()
	{
		start (1);
		run ("press Ingamegui open_help_panel");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (shown (hud + "help_panel"));
		run ("press Ingamegui resume_help");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (shown (hud + "help_panel"));
	}

	[Fact]
	public void rate_and_share_prompts ()
	{
		start (1);
		// The ad is requested within 1.4 s, while the rate panel first shows between 1.4 and 1.6
		// s.
		run ("press Ingamegui success_effect_completed", "wait 1.4");
		Assert.Equal (1, printed ("message start_ad to ads_obj"));
		Assert.False (shown (hud + "rate_us_panel"));
		run ("wait 0.2");
		Assert.True (shown (hud + "rate_us_panel"));
		run ("press Ingamegui rate_us_clossed");
		Assert.False (shown (hud + "rate_us_panel"));
		run ("press Ingamegui yes_or_no 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("yes_no_rate_us"));
		Assert.False (shown (hud + "want_to_rate"));
		run ("press Ingamegui rate_us_pressed");
		Assert.Equal (1, PlayerPrefs.GetInt ("rate_us_pressed"));
		Assert.Equal (1, printed ("open https://example.com/rate_us"));
		Assert.False (shown (hud + "rate_us_panel"));
		// Sharing adds 100 coins, so 10 becomes 110, and it saves the share prompt as done.
		run ("press Ingamegui yes_or_no 0", "pref total_coins 10", "press Ingamegui share_game");
		Assert.Equal (0, PlayerPrefs.GetInt ("yes_no_rate_us"));
		Assert.Equal (110, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("share_us_propmt"));
		Assert.True (shown (hud + "share_added_coins"));
		run ("press Ingamegui ok_pressed_share_added_coins");
		Assert.False (shown (hud + "share_added_coins") || shown (hud + "share_us_panel"));
		// The panel is shown through GameObject.SetActive so that the close button has something
		// to hide.
		run ("press Ingamegui.share_us_panel SetActive true", "press Ingamegui share_close_btn");
		Assert.False (shown (hud + "share_us_panel"));
		run ("press Ingamegui reward_video_add_coins", "press Ingamegui ok_pressed_doubled");
		Assert.False (shown (hud + "doubled_panel"));
	}

	[Fact]
	public void rate_prompt_until_rated_then_share_prompt_every_other_call ()
	{
		// scene_test resets rate_us_iterator to 1. Until rate_us_pressed is 1, each call shows the
		// rate panel. After that, the share panel shows on the second and fourth calls.
		start (1);
		for (int i = 0; i < 2; i++) {
			run ("press Ingamegui check_is_heyzap_avail");
			Assert.True (shown (hud + "rate_us_panel"));
		}
		run ("pref rate_us_pressed 1");
		bool [] share = new bool [4];
		for (int i = 0; i < 4; i++) {
			run ("press Ingamegui check_is_heyzap_avail");
			share [i] = shown (hud + "share_us_panel");
			Assert.False (shown (hud + "rate_us_panel"));
		}
		Assert.Equal (new [] { false, true, false, true }, share);
	}

	[Fact]
	public void reward_video_doubles_the_coins ()
	{
		// 15 kills earn 30 coins, and the reward adds 30 more. That gives 60 saved, and both texts
		// read "60".
		win (1, 1, 15, "60");
		run ("press Ingamegui reward_video_add_coins");
		Assert.Equal (60, PlayerPrefs.GetInt ("total_coins"));
		Assert.True (shown (hud + "doubled_panel"));
		Assert.Equal ("60", text ("double_coins_text"));
		Assert.Equal ("60", text ("game_end_total_coins"));
	}

	[Fact]
	public void clock_shows_minutes_and_seconds_until_the_game_ended ()
	{
		start (1);
		run ("set IngameGui.time_remain 125", "press Ingamegui update_time_gui");
		Assert.Equal ("02:05", text ("time_remain_text"));
		// After game_ended, update_time_gui leaves the last time on the clock.
		run ("press Ingamegui game_ended false", "set IngameGui.time_remain 61", "press Ingamegui update_time_gui");
		Assert.Equal ("02:05", text ("time_remain_text"));
	}

	[Fact]
	public void clock_floors_the_seconds ()
	{
		start (1);
		// 59.6 s shows as 59 whole seconds.
		run ("set IngameGui.time_remain 59.6", "press Ingamegui update_time_gui");
		Assert.Equal ("00:59", text ("time_remain_text"));
	}

	[Fact]
	public void paid_life_countdown_ends_with_the_fail_panel_once ()
	{
		// With 0 coins, Give_The_Life shows Nec_Panel and still no fail panel after 7 s. After the
		// back press, get_A_Life is hidden between 2.9 and 3.1 s, and the fail message prints once
		// by 4.1 s.
		start (1);
		run ("press Ingamegui get_Paid_Life", "wait 2", "press Ingamegui Give_The_Life", "wait 5");
		Assert.True (shown (hud + "Nec_Panel"));
		Assert.Equal (0, printed ("Show_Level_Fail_Panel"));
		run ("press Ingamegui Back_Of_Nec_Panel_Pressed", "wait 2.9");
		Assert.Equal (0, printed ("Show_Level_Fail_Panel"));
		run ("wait 0.2");
		Assert.False (shown (hud + "get_A_Life"));
		run ("wait 1");
		Assert.Equal (1, printed ("message Show_Level_Fail_Panel to Player"));
	}

	[Fact]
	public void give_the_life_needs_5000_coins ()
	{
		start (1);
		// 4999 coins are one short, so nothing is taken. 5000 is spent down to 0 and the life is
		// given with no fail panel.
		run ("pref total_coins 4999", "press Ingamegui get_Paid_Life", "press Ingamegui Give_The_Life");
		Assert.True (shown (hud + "Nec_Panel"));
		Assert.Equal (4999, PlayerPrefs.GetInt ("total_coins"));
		run ("press Ingamegui Back_Of_Nec_Panel_Pressed", "pref total_coins 5000", "press Ingamegui Give_The_Life", "wait 6");
		Assert.Equal (0, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (1, printed ("message Give_Paid_Life to Player"));
		Assert.Equal (0, printed ("Show_Level_Fail_Panel"));
	}

	[Fact]
	public void magic_cooldown_drains_then_lets_clicks_through ()
	{
		// The cooldown dims to 0.5 at once and shows 14 after 1.1 s. By 15.1 s the fill and alpha
		// are 0, clicks go through, and the text is empty.
		start (1);
		run ("press Ingamegui Refresh_Magic");
		Assert.Equal (0.5f, image (hud + "Magic_Refresh_Content").color.a);
		run ("wait 1.1");
		Assert.Equal ("14", text ("magic_Time_Remain"));
		Assert.True (image (hud + "Magic_Refresh_Content").raycastTarget);
		run ("wait 14");
		Assert.Equal (0f, image (hud + "Magic_Refresh_Content").fillAmount);
		Assert.Equal (0f, image (hud + "Magic_Refresh_Content").color.a);
		Assert.False (image (hud + "Magic_Refresh_Content").raycastTarget);
		Assert.Equal ("", text ("magic_Time_Remain"));
	}

	[Fact]
	public void hurricane_cooldown_starts_the_time_controller ()
	{
		start (1);
		// The hurricane cooldown ends between 6.9 and 7.1 s.
		run ("press Ingamegui Refresh_Hurricane");
		Assert.Equal (1, printed ("message Start_Work to Time_Controller"));
		run ("wait 6.9");
		Assert.True (image (hud + "Hurricane_Refresh_Content").raycastTarget);
		run ("wait 0.2");
		Assert.Equal (0f, image (hud + "Hurricane_Refresh_Content").color.a);
		Assert.False (image (hud + "Hurricane_Refresh_Content").raycastTarget);
	}

	[Fact]
	public void boss_portrait_of_the_level ()
	{
		// Level 3 uses index 2 and level 1 uses index 0, so level n shows Boss_Images_(n - 1).
		start (3);
		run ("press Ingamegui Show_Boss_Image");
		Assert.Equal ("Ingamegui.Boss_Images_2", image (hud + "BossPotrait").sprite.name);
	}

	[Fact]
	public void level_1_shows_the_first_boss ()
	{
		start (1);
		run ("press Ingamegui Show_Boss_Image");
		Assert.Equal ("Ingamegui.Boss_Images_0", image (hud + "BossPotrait").sprite.name);
	}

	[Fact]
	public void music_and_sound_toggles_save_and_swap_the_sprite ()
	{
		start (1);
		// From empty saved data the first click writes "yes" and the next writes "no". While the
		// tutorial runs, each toggle messages it once.
		run ("set tut_manager_for_main_menu.is_tut_running true", "press Ingamegui music_clicked music_btn", "press Ingamegui sound_clicked sound_btn");
		Assert.Equal ("yes", PlayerPrefs.GetString ("Music"));
		Assert.Equal ("yes", PlayerPrefs.GetString ("Sound"));
		Assert.Equal (1, printed ("message sprite_swap to music_btn"));
		Assert.Equal (1, printed ("message sprite_swap2 to sound_btn"));
		Assert.Equal (2, printed ("message Setting_Sound_Clicked to tut_manager_for_main_menu"));
		run ("press Ingamegui sound_clicked sound_btn");
		Assert.Equal ("no", PlayerPrefs.GetString ("Sound"));
	}

	[Fact]
	public void controls_hide_and_show ()
	{
		start (1);
		run ("press Ingamegui hide_joystick");
		Assert.False (image (hud + "touch_joystick").raycastTarget || image (hud + "handle_of_joystick").raycastTarget);
		Assert.Equal (0f, image (hud + "handle_of_joystick").color.a);
		run ("press Ingamegui show_joystick");
		Assert.True (image (hud + "touch_joystick").raycastTarget && image (hud + "handle_of_joystick").raycastTarget);
		Assert.Equal (1f, image (hud + "touch_joystick").color.a);
		// btns_0 to btns_4 are the five entries fill created for this array.
		run ("press Ingamegui make_controls_false", "press Ingamegui make_btns_off", "press Ingamegui DeactiveIngamePanel", "press Ingamegui Show_Native_Banner");
		Assert.False (shown (hud + "controls") || shown (hud + "joyPad") || shown (hud + "btns_4") || shown (hud + "ingame_panel"));
		Assert.True (shown (hud + "native_banner"));
		run ("press Ingamegui make_btns_on", "press Ingamegui setActiveIngamePanel", "press Ingamegui Hide_Native_Banner");
		Assert.True (shown (hud + "btns_0") && shown (hud + "ingame_panel"));
		Assert.False (shown (hud + "native_banner"));
	}

	[Fact]
	public void ads_and_purchase_are_handed_to_the_ads_object ()
	{
		start (1);
		run ("press Ingamegui show_ads", "press Ingamegui no_ads", "press Ingamegui restart_btn_pressed");
		Assert.Equal (1, printed ("ads stand-in: ad shown"));
		Assert.Equal (1, printed ("ads stand-in: remove ads not bought: unpaid"));
		Assert.Equal (0, printed ("show_fb_custom_banner"));
		// Only with dev_release set does a restart ask for the custom banner.
		run ("set read_date.dev_release true", "press Ingamegui restart_btn_pressed");
		Assert.Equal (1, printed ("message show_fb_custom_banner to ads_obj"));
	}

	[Fact]
	public void links_open_their_addresses ()
	{
		start (1);
		run ("press Ingamegui simple_rate_us", "press Ingamegui More_Games_1");
		Assert.Equal (1, printed ("open https://example.com/rate_us"));
		Assert.Equal (1, printed ("open https://example.com/more_games"));
	}
}
