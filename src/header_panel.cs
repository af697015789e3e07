/*
 * Runs the main-menu header. The settings button swaps the main menu panel for the settings panel
 * and back, and ad and remove-ads requests go by SendMessage to the object tagged ads_obj, which
 * Start looks up. While the main-menu tutorial runs, each settings transition is reported to its
 * manager first.
 */
using UnityEngine;

public class header_panel : MonoBehaviour
{
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject adv_panel;
	public GameObject Weapon_Selection;

	private GameObject ads_obj;

	void Start ()
	{
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
	}

	public void setting_btn_pressed ()
	{
        
		if (tut_manager_for_main_menu.is_tut_running == true) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Setting_Btn_Menu");
		}
        
		// A dev-release build also requests a development ad.
		if (read_date.dev_release == true) {
			show_ads_dev ();
		}
        
		// The character preview is only messaged while it is active in the hierarchy, so it is
		// told before the main menu, which holds it, is hidden.
		if (Weapon_Selection.activeInHierarchy) {
			Weapon_Selection.SendMessage ("make_character_disable");
		}
		main_menu_panel.SetActive (false);
		setting_menu_panel.SetActive (true);
        
	}

	public void share_simple ()
	{
	}

	public void no_ads ()
	{
		if (ads_obj == null) {
			// Looked up again here in case no ads object existed when Start ran.
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}
	}

	public void rate_us_btn_pressed ()
	{
	}

	public void privacy_btn ()
	{
	}

	public void fb_btn ()
	{
	}

	public void show_ads ()
	{
		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad");
		}
	}

	public void show_ads_dev ()
	{
		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad_dev");
		}
	}

	public void back_of_settings_pressed ()
	{
        
		if (tut_manager_for_main_menu.is_tut_running == true) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("back_btn_of_setting");
		}
        
		// The main menu is shown first, so Weapon_Selection can be active in the hierarchy again
		// when it is checked below.
		setting_menu_panel.SetActive (false);
		main_menu_panel.SetActive (true);
        
		if (Weapon_Selection.activeInHierarchy) {
			Weapon_Selection.SendMessage ("make_character_enable");
		}
	}
}
