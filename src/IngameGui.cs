/*
 * Drives the in-level interface. Start picks the hero portrait and reads the mute settings, Update
 * drains three fill images and runs the two end-of-level count-up counters, and the public methods
 * answer buttons for pause, restart, next level, rate and share prompts, paid lives and banners.
 * Coins live in PlayerPrefs under "total_coins", and every award or charge here reads and writes
 * that key directly. Other objects are reached by tag and SendMessage: the ads object, the player,
 * the music object and the time controller. game_ended chooses between the success path, which
 * runs calculate_scores and starts the count-up coroutines, and the fail panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IngameGui : MonoBehaviour
{
	#region  GameObjects
	public GameObject[] btns;
	public static int ads_counter;
	public GameObject native_banner;
	public GameObject InGame_Tutorials;
	public GameObject Nec_Panel;
	public GameObject ingame_panel, joyPad, handle, level_fail_panel, level_success_panel, loading_panel, pause_panel, rate_us_panel, share_us_panel,
	want_to_rate,doubled_panel, share_added_coins, adv_panel, help_panel, controls;
	public GameObject[] ingame_btn;
	public GameObject touch_joystick;
	public GameObject handle_of_joystick;
	#endregion
	#region  Texts
	public Text game_end_total_coins;
	public Text game_end_total_time;
	public Text game_end_enemies_killed;
	public Text double_coins_text;
	public float time_remain = 0;
	public Text time_remain_text;
	#endregion
	#region  Loacl Bools and Variables
	int total_coins;
	bool game_status;
	/// <summary>
	/// Static, so it keeps counting across scene loads; check_is_heyzap_avail uses its parity to
	/// space out the share prompt.
	/// </summary>
	static public int rate_us_iterator = 1;
	int level_no;
	GameObject ads_obj;
	private bool should_show_rate_us;
	bool once;
	private bool game_ended_bool = false;
	float time_taken_to_com_level;
	GameManager game_manager_script;
	int enemies_killed;
	int level_coins;
	private int characterNum;
	public Image HeroPotrait;
	public Image BossPotrait;
	public Image HeroImage;
	public GameObject AudioVoiceOvers;
	public Sprite[] Hero_Images;
	public Sprite[] Boss_Images;
	public Text HeroNameText;
	public Image level_Fill_Image;
	public Image life_Content;
	public Image Magic_Refresh_Content;
	public Text magic_Time_Remain;
	public Image Hurricane_Refresh_Content;
	private bool isMusicMute;
	public bool isSoundMute;
	private float level_Bar_Value = 0.5f;
	private float animation_time = 1400;
	/// <summary>
	/// Count-up state for the enemies-killed text: SetNumbers sets the start and the target, and
	/// Update steps CurrentNum toward DesiredNum.
	/// </summary>
	float DesiredNum = 0, CurrentNum = 0, InitialNum = 0;
	/// <summary>
	/// Same count-up state for the coin text, set by SetNumbersforCoin.
	/// </summary>
	float DesiredCC = 0, CurrentCC = 0, InitialCC = 0;
	private bool Add_Coins_Now = false;
	public GameObject coinsJ;
	public GameObject coinsField;
	private bool Add_Now = false;
	int Episode_Num;
	public GameObject get_A_Life;
	/// <summary>
	/// Seconds the player has to buy a life before the life fill empties and the fail panel is
	/// requested.
	/// </summary>
	private float waitTime_For_Paid_Life = 5f;
	bool is_Waiting = false;
	private float time_Remaining_Magic = 0;
	private bool once_new_Life = false;

	/// <summary>
	/// Magic cooldown length in seconds, used both for the fill drain rate and the displayed
	/// countdown.
	/// </summary>
	private float waitTime_For_Magic = 15f;
	bool is_Waiting_For_Magic = false;
	private bool once_Magic = false;
	private float waitTime_For_Hurricane = 7f;
	bool is_Waiting_For_Hurricane = false;
	private bool once_Hurricane = false;
	private float time_Remaining_Hurricane = 0;


	#endregion
	void Start ()
	{
        
		InGame_Tutorials.SetActive (true);
		Add_Now = false;
		Add_Coins_Now = false;
        
		time_Remaining_Magic = waitTime_For_Magic;
		magic_Time_Remain.text = string.Empty;
		time_Remaining_Hurricane = waitTime_For_Hurricane;
		level_Bar_Value = 0f;
		// Resets the static kill count that feeds the level bar, so a previous level's count does
		// not carry over.
		EnemyAI.Death_Count_For_Bar = 0;
		game_manager_script = GameObject.FindGameObjectWithTag ("Ingamegui").GetComponent<GameManager> ();
		// Replaces the value Awake took from get_level_no() with game_data's level_no field; Start
		// runs after Awake, so this is the value the buttons and scoring use.
		level_no = game_data.Instance.level_no;
		game_ended_bool = false;
        
		total_coins = PlayerPrefs.GetInt ("total_coins");
        
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		// Character numbers 1 to 4 map to Hero_Images indices 0 to 3; any other number leaves the
		// sprites and name text as set in the scene.
		characterNum = game_data.Instance.get_ist_character_no ();
		if (characterNum == 1) {
			HeroPotrait.sprite = Hero_Images [0];
			HeroImage.sprite = Hero_Images [0];
			HeroNameText.text = "Peter";
		} else if (characterNum == 2) {
			HeroPotrait.sprite = Hero_Images [1];
			HeroImage.sprite = Hero_Images [1];
			HeroNameText.text = "John";
		} else if (characterNum == 3) {
			HeroPotrait.sprite = Hero_Images [2];
			HeroImage.sprite = Hero_Images [2];
			HeroNameText.text = "Robert";
		} else if (characterNum == 4) {
			HeroPotrait.sprite = Hero_Images [3];
			HeroImage.sprite = Hero_Images [3];
			HeroNameText.text = "Spidiie";
		}
        
        
		// A stored "yes" means muted, so the flag is true when the preference is "yes";
		// music_clicked and sound_clicked keep the same convention.
		if (PlayerPrefs.GetString ("Music") == "yes") {
			isMusicMute = true;
		} else {
			isMusicMute = false;
		}
        
		if (PlayerPrefs.GetString ("Sound") == "yes") {
			isSoundMute = true;
		} else {
			isSoundMute = false;
		}

	}
    
	private void Show_Banner ()
	{
		if (ads_obj != null) {
			// The banner is requested only when read_date.dev_release is true; Hide_Banner has no
			// such check.
			if (read_date.dev_release == true) {
				ads_obj.SendMessage ("show_fb_custom_banner");
			}
		}
	}
    
	public void Hide_Banner ()
	{
		if (ads_obj != null) {
			ads_obj.SendMessage ("dispose_custom_banner");
		}
	}

	public void Show_Native_Banner ()
	{
		native_banner.SetActive (true);
	}

	public void Hide_Native_Banner ()
	{
		native_banner.SetActive (false);
	}

	void Update ()
	{
		// Each waiting flag drains its fill by 1/waitTime per second, so a full fill empties in
		// waitTime seconds: 5 s for a life, 15 s for magic, 7 s for the hurricane. Time.deltaTime
		// is scaled, so a timeScale of 0 freezes all three.
		if (is_Waiting == true) {
			life_Content.fillAmount -= 1.0f / waitTime_For_Paid_Life * Time.deltaTime;
		}
        
		if (is_Waiting_For_Magic == true) {
			Magic_Refresh_Content.fillAmount -= 1.0f / waitTime_For_Magic * Time.deltaTime;
			// Shows the whole-second count kept by the CountTime coroutine, not a value derived
			// from the fill.
			magic_Time_Remain.text = string.Empty + time_Remaining_Magic;
		}
        
		if (is_Waiting_For_Hurricane == true) {
			Hurricane_Refresh_Content.fillAmount -= 1.0f / waitTime_For_Hurricane * Time.deltaTime;
		}
        
		// Image.fillAmount is clamped to 0..1, so the decrement lands on exactly 0. The once flag
		// makes the fail request fire a single time until get_Paid_Life clears it.
		if (life_Content.fillAmount == 0) {
			if (once_new_Life == false) {
				once_new_Life = true;
				is_Waiting = false;
				get_A_Life.SetActive (false);
				GameObject.FindGameObjectWithTag ("Player").SendMessage ("Show_Level_Fail_Panel");
			}
		}
        
		// When the magic cooldown ends, the overlay becomes fully transparent and stops receiving
		// raycasts.
		if (Magic_Refresh_Content.fillAmount == 0) {
			if (once_Magic == false) {
				once_Magic = true;
				is_Waiting_For_Magic = false;
				Color magic_color = Magic_Refresh_Content.color;
				magic_color.a = 0f;
				Magic_Refresh_Content.color = magic_color;
				Magic_Refresh_Content.raycastTarget = false;
				magic_Time_Remain.text = string.Empty;
			}
		}
        
		if (Hurricane_Refresh_Content.fillAmount == 0) {
			if (once_Hurricane == false) {
				once_Hurricane = true;
				is_Waiting_For_Hurricane = false;
				Color hurricane_color = Hurricane_Refresh_Content.color;
				hurricane_color.a = 0f;
				Hurricane_Refresh_Content.color = hurricane_color;
				Hurricane_Refresh_Content.raycastTarget = false;
			}
		}
        
		// Counting advances one step per frame, so 30 kills take 30 frames and each step plays a
		// coin sound. The InitialNum < DesiredNum test means it only counts upward. coinsField is
		// activated on every frame while the flag is set.
		if (Add_Now) {
			if ((CurrentNum != DesiredNum) && (InitialNum < DesiredNum)) {
				CurrentNum += 1;
				if (CurrentNum >= DesiredNum)
					CurrentNum = DesiredNum;
				
				game_end_enemies_killed.text = CurrentNum.ToString ("0");
				GameObject.FindGameObjectWithTag ("ingamemusic").SendMessage ("play_coin_sound");
			}
			coinsField.SetActive (true);
		}
		// Same stepping for the coin total, switched on later by CalculateCoinsafter.
		if (Add_Coins_Now) {
			if ((CurrentCC != DesiredCC) && (InitialCC < DesiredCC)) {
				CurrentCC += 1;
				if (CurrentCC >= DesiredCC)
					CurrentCC = DesiredCC;
				
				game_end_total_coins.text = CurrentCC.ToString ("0");
				GameObject.FindGameObjectWithTag ("ingamemusic").SendMessage ("play_coin_sound");
			}

		}

	}

	void Awake ()
	{
		// Reads the unlocked level number; Start later replaces it.
		level_no = game_data.Instance.get_level_no ();
		game_ended_bool = false;
		time_taken_to_com_level = 0;
		time_remain = 0;
	}
	#region  Game UI
	/// <summary>
	/// Restart is handed to the loading panel through its start_loading_loaded message.
	/// </summary>
	public void restart_btn_pressed ()
	{
		Hide_Native_Banner ();
		Show_Banner ();
		level_Bar_Value = 0;
		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading_loaded");
	}

	public void home_btn_pressed ()
	{
		Hide_Native_Banner ();
		Show_Banner ();
		loading_panel.SetActive (true);
		main_menu_1.coming_from_inner_scene = true;
		main_menu_1.dummy = true;
		loading_panel.SendMessage ("start_loading", "main_menu");
		// timeScale is global and survives scene loads, so it is set back to 1 here in case a
		// pause or the help panel left it at 0.
		Time.timeScale = 1f;
	}

	public void next_btn_pressed ()
	{
		Hide_Native_Banner ();
		Show_Banner ();
		// The next level number is written to game_data.Instance.level_no and the main menu is
		// loaded. At 22 the branch also sets main_menu_1.dummy, and the lines after it run in both
		// cases.
		level_no = level_no + 1;
        
		if (level_no == 22) {
			loading_panel.SetActive (true);
			main_menu_1.dummy = true;
			loading_panel.SendMessage ("start_loading", "main_menu");
		}

		main_menu_1.coming_from_inner_scene = true;
		game_data.Instance.level_no = level_no;
		loading_panel.SetActive (true);
		loading_panel.SendMessage ("start_loading", "main_menu");
	}

	/// <summary>
	/// A status of true means success, so scoring and the success panel follow; false shows the
	/// fail panel at once. game_ended_bool stops update_time_gui from changing the timer text
	/// afterwards.
	/// </summary>
	public void game_ended (bool status)
	{
		Hide_Native_Banner ();
		Show_Banner ();
		game_ended_bool = true;
		game_status = status;

		if (status) {
			AudioVoiceOvers.SetActive (false);
            
			calculate_scores ();
		} else {
			InGame_Tutorials.SetActive (false);
			level_fail_panel.SetActive (true);
			AudioVoiceOvers.SetActive (false);
		}
	}

	public void calculate_scores ()
	{
		Hide_Native_Banner ();
		Show_Banner ();
        
		if (PlayerPrefs.GetInt ("first_time") == 0) {
			PlayerPrefs.SetInt ("first_time", 1);
		}
        
		total_coins = PlayerPrefs.GetInt ("total_coins");
        
		// The kill count comes from GameManager's static total.
		enemies_killed = GameManager.total_enemies_killed;
	
		float ref_value = time_remain / 10;
		int coins_got_for_bonus = 0;

		// Both branches give two coins per kill, so 12 kills add 24 to level_coins.
		if (enemies_killed >= ref_value) {
			coins_got_for_bonus = enemies_killed * 2;
		} else {
			coins_got_for_bonus = enemies_killed * 2;
		}

		level_coins = level_coins + coins_got_for_bonus;
		// When the finished level is at or past the highest unlocked one, level_coins is reset to
		// two per kill and the unlock count rises by one. Replaying an older level keeps the
		// accumulated level_coins.
		if (game_status) {
			int current_level_unlocked_number = game_data.Instance.get_level_no ();
			if (level_no >= current_level_unlocked_number) {
				level_coins = enemies_killed * 2;
				current_level_unlocked_number = current_level_unlocked_number + 1;
				game_data.Instance.set_level_no (current_level_unlocked_number);
			}
			// The level's coins are saved immediately; the count-up below only animates the
			// display.
			total_coins = total_coins + level_coins;
            
			PlayerPrefs.SetInt ("total_coins", total_coins);
            
			ingame_panel.SetActive (false);
			joyPad.SetActive (false);
			handle.SetActive (false);
			pause_panel.SetActive (false);
			level_success_panel.SetActive (true);
            
			SetNumbersforCoin (level_coins);
            
			// Formats seconds as mm:ss; for example, 125.7 s gives "02:05".
			string time_in_string = string.Format ("{0:00}:{1:00}", Mathf.FloorToInt (time_remain / 60), Mathf.FloorToInt (time_remain) % 60);
			game_end_total_time.text = time_in_string;
			SetNumbers (enemies_killed);
		} else {
			InGame_Tutorials.SetActive (false);
			ingame_panel.SetActive (false);
			joyPad.SetActive (false);
			handle.SetActive (false);
			pause_panel.SetActive (false);
			level_fail_panel.SetActive (true);
		}
	}

	public void show_ads ()
	{
		if (ads_obj != null) {
			ads_obj.SendMessage ("start_ad");
		}
	}

	public void check_is_heyzap_avail ()
	{

		// The counter is advanced before the test, so starting from 1 the first call tests 2 (no
		// share prompt) and the next tests 3. The rate prompt takes precedence: the share prompt
		// can appear only once "rate_us_pressed" is set.
		rate_us_iterator++;
		if (PlayerPrefs.GetInt ("rate_us_pressed", 0) == 0) {
			should_show_rate_us = true;
			rate_us_panel.SetActive (true);
		} else if ((PlayerPrefs.GetInt ("share_us_propmt", 0) == 0) && ((rate_us_iterator % 2) == 1)) {
			should_show_rate_us = false;
			rate_us_panel.SetActive (false);
			share_us_panel.SetActive (true);
		} else {
			rate_us_panel.SetActive (false);
			share_us_panel.SetActive (false);
		}

		make_btns_on ();
	}

	//for rate us
	public void yes_or_no (int answer)
	{
		// An answer of 1 hides the question, stores it and reruns the prompt check; 0 only stores
		// it; any other value does nothing.
		if (answer == 1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
			check_is_heyzap_avail ();
		} else if (answer == 0) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 0);
		}
	}

	public void game_pause ()
	{
		Hide_Native_Banner ();

		Show_Banner ();
		show_ads ();
		// A timeScale of 0 halts the deltaTime drains in Update and the WaitForSeconds coroutines
		// until resume_pressed sets it back to 1.
		Time.timeScale = 0;
		pause_panel.SetActive (true);
		adv_panel.SetActive (true);
	}

	public void resume_pressed ()
	{
		// Resuming swaps the banners the other way round from the other handlers: native banner
		// on, custom banner off.
		Show_Native_Banner ();

		Hide_Banner ();
		Time.timeScale = 1;
		pause_panel.SetActive (false);
		adv_panel.SetActive (false);
	}

	public void rate_us_pressed ()
	{
		Hide_Native_Banner ();

		Show_Banner ();
		// Storing rate_us_pressed stops check_is_heyzap_avail from showing the rate panel again.
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
		Application.OpenURL (links.rate_us_link);
		rate_us_panel.SetActive (false);
	}

	public void rate_us_clossed ()
	{
		Hide_Native_Banner ();

		Show_Banner ();

		rate_us_panel.SetActive (false);
	}
    
	public void update_time_gui ()
	{
		// Called from outside to refresh the timer; once game_ended has run, the text stays
		// frozen.
		if (game_ended_bool)
			return;
        
		string minutes = Mathf.Floor (time_remain / 60).ToString ("00");
		// The seconds are floored, so 59.6 s shows as "59".
		string seconds = Mathf.Floor (time_remain % 60).ToString ("00");
        
		time_remain_text.text = minutes + ":" + seconds;
		time_taken_to_com_level = time_remain;
	}
    
	public void reward_video_add_coins ()
	{
		// Adds the level's coins to the saved total a second time, then doubles level_coins for
		// display. With 20 level coins, the saved total gains another 20 and both texts show 40.
		int saved_coins = PlayerPrefs.GetInt ("total_coins");
		saved_coins = saved_coins + level_coins;
        
		PlayerPrefs.SetInt ("total_coins", saved_coins);
        
		doubled_panel.SetActive (true);
		level_coins = level_coins + level_coins;
        
		double_coins_text.text = level_coins.ToString ();
		game_end_total_coins.text = level_coins.ToString ();
	}

	public void share_game ()
	{
		// Setting share_us_propmt stops the share prompt from being offered again; the 100-coin
		// reward follows.
		PlayerPrefs.SetInt ("share_us_propmt", 1);
		share_add_coins ();
		share_us_panel.SetActive (false);
		share_added_coins.SetActive (true);
	}

	public void simple_share ()
	{
	}

	public void share_add_coins ()
	{
		int saved_coins = PlayerPrefs.GetInt ("total_coins");
		saved_coins += 100;
		PlayerPrefs.SetInt ("total_coins", saved_coins);
		// Updates the saved total and the local copy alike; the end screen shows the local total.
		total_coins = total_coins + 100;
		game_end_total_coins.text = total_coins.ToString ();
		Hide_Native_Banner ();

		Show_Banner ();
	}

	public void share_close_btn ()
	{
		Hide_Native_Banner ();

		Show_Banner ();

		share_us_panel.SetActive (false);
	}

	public void ok_pressed_doubled ()
	{
		Hide_Native_Banner ();

		Show_Banner ();

		doubled_panel.SetActive (false);
	}

	public void ok_pressed_share_added_coins ()
	{
		Hide_Native_Banner ();

		Show_Banner ();

		share_us_panel.SetActive (false);
		share_added_coins.SetActive (false);
	}

	public void fb_link ()
	{
	}

	public void no_ads ()
	{
		// Looked up again here in case no ads object existed when Start ran.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}
	}

	public void open_help_panel ()
	{
		// The help panel pauses the game the same way game_pause does; resume_help restores
		// timeScale 1.
		Time.timeScale = 0;
		help_panel.SetActive (true);
		Hide_Native_Banner ();

		Show_Banner ();
	}

	public void resume_help ()
	{
		help_panel.SetActive (false);
		Time.timeScale = 1;
		Hide_Native_Banner ();

		Show_Banner ();
	}
	#endregion
	#region  Extras
	public void simple_rate_us ()
	{
		Application.OpenURL (links.rate_us_link);
	}

	public void make_controls_false ()
	{
		controls.SetActive (false);
		joyPad.SetActive (false);
	}

	public void make_btns_off ()
	{
		foreach (GameObject btn in btns) {
			btn.SetActive (false);
		}
	}

	public void make_btns_on ()
	{
		foreach (GameObject btn in btns) {
			btn.SetActive (true);
		}
	}

	public void hide_joystick ()
	{
		//Hide Joystick from GUI
		Image temp_img = touch_joystick.GetComponent<Image> ();
		// Alpha 0 plus raycastTarget false hides the joystick and makes it ignore touches while
		// its object stays active; show_joystick reverses both.
		temp_img.raycastTarget = false;
		Color temp_color = temp_img.color;
		temp_color.a = 0.0f;
		temp_img.color = temp_color;

		temp_img = handle_of_joystick.GetComponent<Image> ();
		temp_img.raycastTarget = false;
		temp_color = temp_img.color;
		temp_color.a = 0.0f;
		temp_img.color = temp_color;
	}

	public void show_joystick ()
	{
		//Open Joystick in GUI
		Image temp_img = touch_joystick.GetComponent<Image> ();
		temp_img.raycastTarget = true;
		Color temp_color = temp_img.color;
		temp_color.a = 1.0f;
		temp_img.color = temp_color;

		temp_img = handle_of_joystick.GetComponent<Image> ();
		temp_img.raycastTarget = true;
		temp_color = temp_img.color;
		temp_color.a = 1.0f;
		temp_img.color = temp_color;
	}

	public void setActiveIngamePanel ()
	{
		ingame_panel.SetActive (true);
	}

	public void DeactiveIngamePanel ()
	{
		ingame_panel.SetActive (false);
	}

	public void brforeLevelFail ()
	{
	}

	public void SetNumbers (float value)
	{
		// Taking InitialNum from the current value keeps the count-up from running when the new
		// target is not above it.
		InitialNum = CurrentNum;
		DesiredNum = value;
		StartCoroutine (Calculateafter ());
	}

	public void SetNumbersforCoin (float value)
	{
		InitialCC = CurrentCC;
		DesiredCC = value;
		StartCoroutine (CalculateCoinsafter ());
	}

	IEnumerator Calculateafter ()
	{
		// WaitForSeconds uses scaled time, so this delay stalls while timeScale is 0.
		yield return new WaitForSeconds (1f);
		Add_Now = true;
	}

	IEnumerator CalculateCoinsafter ()
	{
		yield return new WaitForSeconds (3f);
		// Coins start counting 3 s after the call, two seconds after the kills, and coinsJ's
		// Animator is switched on at the same moment.
		coinsJ.GetComponent<Animator> ().enabled = true;
		Add_Coins_Now = true;
	}
   
	public void get_Paid_Life ()
	{
		get_A_Life.SetActive (true);
		// Starts the 5 s purchase window and clears once_new_Life so the fail request can fire
		// again. The fill is not reset here; Give_The_Life sets it back to 1.
		is_Waiting = true;
		once_new_Life = false;
	}

	public void Give_The_Life ()
	{
		int total_Coins = PlayerPrefs.GetInt ("total_coins", 0);
		// A life costs 5000 saved coins. With enough coins, the countdown stops, the player is
		// messaged, the cost is saved off and the fill is refilled. Otherwise Nec_Panel opens and
		// the countdown pauses until Back_Of_Nec_Panel_Pressed resumes it.
		int coins_To_Deduct = 5000;

		if (total_Coins >= coins_To_Deduct) {
			get_A_Life.SetActive (false);
			is_Waiting = false;
			GameObject.FindGameObjectWithTag ("Player").SendMessage ("Give_Paid_Life");
			total_Coins = total_Coins - coins_To_Deduct;
			PlayerPrefs.SetInt ("total_coins", total_Coins);
			life_Content.fillAmount = 1f;
		} else {
			Nec_Panel.SetActive (true);
			is_Waiting = false;
		}
	}

	public void Back_Of_Nec_Panel_Pressed ()
	{
		Nec_Panel.SetActive (false);
		// The countdown resumes from wherever the fill stopped.
		is_Waiting = true;
	}

	public void Show_Boss_Image ()
	{
		// The boss portrait is chosen from game_data.Instance.level_no, using index level minus
		// one.
		Episode_Num = game_data.Instance.level_no;
        
		// Levels outside 1..5 keep whatever portrait was set before.
		if (Episode_Num == 1) {
			BossPotrait.sprite = Boss_Images [0];
		} else if (Episode_Num == 2) {
			BossPotrait.sprite = Boss_Images [1];
		} else if (Episode_Num == 3) {
			BossPotrait.sprite = Boss_Images [2];
		} else if (Episode_Num == 4) {
			BossPotrait.sprite = Boss_Images [3];
		} else if (Episode_Num == 5) {
			BossPotrait.sprite = Boss_Images [4];
		}
	}

	public void Refresh_Magic ()
	{
		Magic_Refresh_Content.raycastTarget = true;
		Magic_Refresh_Content.fillAmount = 1.0f;
		time_Remaining_Magic = waitTime_For_Magic;
		// Started by name. CountTime lowers the seconds once per second while the value is 0 or
		// more, so from 15 it ends at -1. Update's fill drain, not this counter, ends the
		// cooldown.
		StartCoroutine ("CountTime");
		once_Magic = false;
		is_Waiting_For_Magic = true;
		Color magic_color = Magic_Refresh_Content.color;
		// Half alpha marks the cooldown; Update sets alpha to 0 when the fill empties.
		magic_color.a = 0.5f;
		Magic_Refresh_Content.color = magic_color;
	}

	public void Refresh_Hurricane ()
	{
		Hurricane_Refresh_Content.raycastTarget = true;
		Hurricane_Refresh_Content.fillAmount = 1.0f;
		time_Remaining_Hurricane = waitTime_For_Hurricane;
		// The hurricane effect starts by messaging the Time_Controller object; only the overlay
		// timing is handled here.
		GameObject.FindGameObjectWithTag ("Time_Controller").SendMessage ("Start_Work");
		once_Hurricane = false;
		is_Waiting_For_Hurricane = true;
		Color hurricane_color = Hurricane_Refresh_Content.color;
		hurricane_color.a = 0.5f;
		Hurricane_Refresh_Content.color = hurricane_color;
	}

	IEnumerator CountTime ()
	{
		while (time_Remaining_Magic >= 0) {
			yield return new WaitForSeconds (1f);
			time_Remaining_Magic--;
		}
	}

	IEnumerator CountTime_Hurricane ()
	{
		Debug.Log ("INSIDE COOROUTINR...:" + time_Remaining_Hurricane);
		while (time_Remaining_Hurricane > 0) {
			Debug.Log ("INSIDE LOOP" + time_Remaining_Hurricane);
			yield return new WaitForSeconds (1f);
			time_Remaining_Hurricane--;
		}
	}

	IEnumerator check_for_rank ()
	{
		yield return new WaitForSeconds (.4f);
        
		int current_rank = PlayerPrefs.GetInt ("current_rank");
		// The threshold doubles with each rank: rank 1 needs 4·2^0·2 = 8 and rank 2 needs 16.
		// percentage is the distance of rank_value from half the threshold, relative to that half;
		// for example, rank 1 with rank_value 6 gives |6 − 4| / 4 = 0.5.
		float next_rank_value = 4 * Mathf.Pow (2.0f, current_rank - 1) * 2;
        
		if (next_rank_value <= PlayerPrefs.GetInt ("rank_value"))
			current_rank++;

		float prev_rank_value = next_rank_value / 2;
		float difference = Mathf.Abs (PlayerPrefs.GetInt ("rank_value") - prev_rank_value);
		float percentage = difference / prev_rank_value;
        
	
		PlayerPrefs.SetFloat ("percentage", percentage);
        
		foreach (GameObject btn in btns) {
			btn.SetActive (true);
		}
	}

	public void rank_reward_show_back ()
	{
	}

	#endregion

	public void success_effect_completed ()
	{
		Hide_Native_Banner ();
		Show_Banner ();

		show_ads ();
		// The ad comes first; 1.5 s later check_is_heyzap_avail shows the rate or share prompt and
		// the buttons.
		StartCoroutine (wait_Before_Show ());
	}

	IEnumerator wait_Before_Show ()
	{
		yield return new WaitForSeconds (1.5f);
		check_is_heyzap_avail ();
	}

	public void music_clicked (GameObject button_clicked)
	{
		// While the menu tutorial runs, its manager is told of the click before the setting
		// changes.
		if (tut_manager_for_main_menu.is_tut_running == true) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Setting_Sound_Clicked");
		}
        
		// Toggles the flag and persists it, with "yes" meaning muted.
		if (isMusicMute == false) {
			isMusicMute = true;
			PlayerPrefs.SetString ("Music", "yes");
		} else {
			isMusicMute = false;
			PlayerPrefs.SetString ("Music", "no");
		}

		// The clicked button swaps its own sprite through sprite_swap; sound_clicked uses
		// sprite_swap2.
		button_clicked.SendMessage ("sprite_swap");
	}

	public void sound_clicked (GameObject sound_btnClicked)
	{
		if (tut_manager_for_main_menu.is_tut_running == true) {
			GameObject.FindGameObjectWithTag ("tut_manager_for_main_menu").SendMessage ("Setting_Sound_Clicked");
		}
        
		if (isSoundMute == false) {
			isSoundMute = true;
			PlayerPrefs.SetString ("Sound", "yes");
		} else {
			isSoundMute = false;
			PlayerPrefs.SetString ("Sound", "no");
		}

		sound_btnClicked.SendMessage ("sprite_swap2");
	}
   
	public void More_Games_1 ()
	{
		Application.OpenURL (links.more_games_link1);

	}
}
