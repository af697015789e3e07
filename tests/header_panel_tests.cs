/*
 * Checks the main menu's header: opening settings swaps panels, messages the tutorial and the
 * character preview, and requests a dev ad; back reverses the swap. The ad buttons print through
 * the ads object. Each test first waits 0.1 s so the header's first frames have run.
 */
using Xunit;

public class header_panel_tests : scene_test
{
	[Fact]
	public void settings_open_and_back ()
	{
		run ("wait 0.1", "set read_date.dev_release true", "set tut_manager_for_main_menu.is_tut_running true", "press header_panel setting_btn_pressed");
		Assert.True (shown ("header_panel.setting_menu_panel"));
		Assert.False (shown ("header_panel.main_menu_panel"));
		Assert.Equal (1, printed ("message Setting_Btn_Menu to tut_manager_for_main_menu"));
		Assert.Equal (1, printed ("message start_ad_dev to ads_obj"));
		Assert.Equal (1, printed ("message make_character_disable to header_panel.Weapon_Selection"));
		Assert.False (host.find ("header_panel.Weapon_Selection").activeInHierarchy);
		run ("press header_panel back_of_settings_pressed");
		Assert.False (shown ("header_panel.setting_menu_panel"));
		Assert.True (shown ("header_panel.main_menu_panel"));
		Assert.Equal (1, printed ("message back_btn_of_setting to tut_manager_for_main_menu"));
		Assert.Equal (1, printed ("message make_character_enable to header_panel.Weapon_Selection"));
	}

	[Fact]
	public void settings_leave_a_hidden_preview_and_dev_ads_alone ()
	{
		// With the preview hidden, no dev release and no tutorial running, neither the preview,
		// the ads object nor the tutorial gets a message.
		run ("wait 0.1", "press header_panel.Weapon_Selection SetActive false", "press header_panel setting_btn_pressed", "press header_panel back_of_settings_pressed");
		Assert.Equal (0, printed ("make_character"));
		Assert.Equal (0, printed ("start_ad_dev"));
		Assert.Equal (0, printed ("to tut_manager_for_main_menu"));
	}

	[Fact]
	public void header_ads_are_handed_to_the_ads_object ()
	{
		run ("wait 0.1", "press header_panel no_ads", "press header_panel show_ads", "press header_panel show_ads_dev");
		Assert.Equal (1, printed ("ads stand-in: remove ads not bought: unpaid"));
		Assert.Equal (1, printed ("ads stand-in: ad shown"));
		Assert.Equal (1, printed ("ads stand-in: dev ad shown"));
	}
}
