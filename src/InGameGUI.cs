using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class InGameGUI : MonoBehaviour  
{
	public GameObject native_banner;
	public GameObject next_btn;

	public GameObject mission_objective_panel;
	
	private float native_width = 1280;	
	private float native_height = 800;
	
	bool is_game_ended = false;
	bool game_status = false;
	bool once_pressed = false;
	
	int soldier_killed = 0;
	int head_shot_count = 0;
	int infantry_units_killed = 0;
	int heli_destroyed = 0;
	int total_coins = 0;
	int player_health = 0;
	
	time_controller time_script;
	
	[HideInInspector]
	public int Mode = 0;
	//when paused
	//game ended
	//game running
	
	
	public GameObject adv_obj;
	
	int level_no = 1;
	
	[HideInInspector]
	public int rocket_remaining = 0;
	
	public GameObject rocket_launcher_obj;
	public int total_level_rockets = 0;
	
	[HideInInspector]
	public bool should_show_crosshair = false;
	
	[HideInInspector]
	public bool red_cross_hair = false;
	
	public static int rate_us_iterator = 1;
	public static int ads_counter = 0;
	int failure_rand = 0;
	
	bool once = false;
	
	int total_air_strikes = 0;
	int total_shields = 0;
	int total_medic_packs = 0;
	
	store_item_controller store_controller;
	
	[HideInInspector]
	public bool can_fire = false;
	
	int shield_value = 0;
	
	store store_script;
	
	int last_saved_missile_count = 0;
	
	int language_number = 0;
	
	[HideInInspector]
	public static bool agent_arrive_or_not = false;
	
	int store_random_help_index = 0;
	
	GameManager manager_script;
	
	bool should_show_rate_us = false;
	
	public GameObject timer_image;
	GameObject ads_obj;
	
	public GameObject loading_obj;
	bool loading = false;
	
	array_start_pos array_start_pos_script;
 

	
	//panels 
	public GameObject tutorial_panel;
	public GameObject more_game_panal;
	public GameObject zoom_btn;
	public GameObject store_panel;
	public GameObject ingame_penel;
	public GameObject pause_panel;
	public GameObject level_success_panel;
	public GameObject level_fail_panel;
	public GameObject rate_us_panel;
	public GameObject scrath_panel;
	public GameObject want_to_rate;
	
	public Text air_strike_count;
	public Text medi_kit_count;
	public Text health_value_count;
	public Text enemies_killed_count;
	public Text head_shot_count_text;
	public Text armour_value_count;
	public GameObject armour_label;
	
	public GameObject	share_us_panel;
	public GameObject	share_added_coins;
	public GameObject	doubled_panel;
	
	public GameObject ingame_panel;
	
	//labels - reward vide
	public Text	double_coins_text;
	
	//labels - level_end panel
	public Text	game_end_total_coins;
	public Text game_end_enimies_killed_count;
	
	public GameObject not_enough_panel;
	
	//labels for the game_panel
	public float time_remain;
	public Text time_remain_text;
	public Text	level_fail_text;
	public Image health_bar;
	
	
	bool once_temp = false;
	
	void Awake () 
	{
		Mode = 0;
		player_health = 100;
		health_bar.fillAmount = player_health / 100f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	
	
	
	
	void  Start () 
	{
		store_script = gameObject.GetComponent<store>();
		
		time_script = FindObjectOfType(typeof(time_controller)) as time_controller;
		
		level_no = GameManager.level_no;
		
		array_start_pos_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
		
		total_level_rockets = enemy_spawner.max_rockets;
		
		store_controller = GameObject.FindGameObjectWithTag("store_item_controller").GetComponent<store_item_controller>();
		
		last_saved_missile_count = PlayerPrefs.GetInt("saved_missiles", 0);
		
		manager_script = gameObject.GetComponent<GameManager>();
		
		can_fire = false;
		
		
		if((GameObject.FindGameObjectWithTag("ads_obj")) != null)
		{
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		
		red_cross_hair = false;
		
		//setting up the video watched vairable
		if(!PlayerPrefs.HasKey("video_watched"))
		{
			PlayerPrefs.SetInt("video_watched",0);
		}
		
		
		update_soldier_killed();
		health_changes(0);
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		agent_arrive_or_not = false;
		
		
		time_remain = array_start_pos_script.total_time;
		if(!array_start_pos_script.is_prisonor_level)
		{
			timer_image.SetActive(false);
			time_remain_text.enabled = false;
		}
		language_number = PlayerPrefs.GetInt("language_selected");
	}//eof start function
	
	
	
	void Show_Banner()
	{
		if(ads_obj != null)
		{
			if(read_date.dev_release)
			{
				ads_obj.SendMessage("show_fb_custom_banner");
			}
		}
		
	}//eof show banner
	
	
	
	public void Hide_Banner()
	{
		if(ads_obj != null)
		{
			ads_obj.SendMessage("dispose_custom_banner");
		}
	}//eof show banner
	
	
	public void Show_Native_Banner()
	{
		native_banner.SetActive(true);
	}//eof native banner
	
	
	public void Hide_Native_Banner()
	{
		native_banner.SetActive(false);
	}//eof native banner
	
	
	public void update_time_gui()
	{
		if(is_game_ended || !array_start_pos_script.is_prisonor_level)
		{
			return;
		}
		string minutes = Mathf.Floor(time_remain / 60).ToString("00");
        string seconds = Mathf.Floor(time_remain % 60).ToString("00");

        string formatedTime = minutes + ":" + seconds;
		
		time_remain_text.text = formatedTime;
		if(time_remain <= 0)
		{
			manager_script.game_lost_called();
		}
		
		if(time_remain <= 10)
		{
			time_remain_text.color = Color.red;
		}
	}//eof update_time_gui
	
	
	
	void Update () 
	{
	}//eof update
	
	
	
	
	public void bullet_fired()
	{
		if(!array_start_pos_script.is_escape_mission && !array_start_pos_script.is_simple_level)
		{
			if(agent_arrive_or_not)
			{
				return;
			}
			manager_script.game_lost_called();
		}
	}//eof fire Animation sound
	
	
	
	public void update_soldier_killed()
	{
		enemies_killed_count.text = GameManager.soldier_killed.ToString();
		
		head_shot_count_text.text = GameManager.head_shot_count.ToString();
		
		game_end_enimies_killed_count.text = enemies_killed_count.text; 
	}//eof update solider killed
	
	
	public void paused_btn_pressed()
	{
		Hide_Native_Banner();
		Show_Banner();
		
		ingame_penel.SetActive(false);
		pause_panel.SetActive(true);
		
		adv_obj.SetActive(true);
		
		Time.timeScale = 0;
		Mode = 1;
		
		show_ads();
		
		Camera.main.SendMessage("play_click_sound");
		
	}//eof paused_btn_pressed
	
	
	public void resume_pressed()
	{
		Show_Native_Banner();
		Hide_Banner();
	
		Time.timeScale = 1;
		Mode = 0;
		
		ingame_penel.SetActive(true);
		pause_panel.SetActive(false);
		Camera.main.SendMessage("play_click_sound");
		
		PlayerPrefs.SetInt("Playing_first_time",0);
	
	}//eof resume presssed
	
	
	
	public void restart_btn_pressed()
	{
		Hide_Native_Banner();
		Show_Banner();
		Time.timeScale = 1f;
		loading_obj.SetActive(true);
		loading_obj.SendMessage("start_loading_loaded");
		
		Camera.main.SendMessage("play_click_sound");
		
		PlayerPrefs.SetInt("Playing_first_time",0);
	}//eof restart
	
	
	public void home_btn_pressed()
	{
		Hide_Native_Banner();
		Show_Banner();
		Time.timeScale = 1f;
		
		loading_obj.SetActive(true);
		loading_obj.SendMessage("start_loading", "main_menu");
		
		Camera.main.SendMessage("play_click_sound");
		
		PlayerPrefs.SetInt("Playing_first_time",0);
	}//eof home btn pressed
	
	
	public void rate_us_pressed()
	{
		Application.OpenURL(links.rate_us_link);
		PlayerPrefs.SetInt("rate_us_pressed",1);
		
		Camera.main.SendMessage("play_click_sound");
	}
	public void next_button_pressed()
	{
		Hide_Native_Banner();
		Show_Banner();
		Time.timeScale = 1;
		level_no += 1;
		GameManager.level_no = level_no;
		GameManager1.make_weapon_selection = true;
		loading_obj.SetActive(true);
		loading_obj.SendMessage("start_loading", "main_menu");
	}//eof next_button pressed
	
	
	#if UNITY_ANDROID
	public void buy_button_pressed()
	{
		adv_obj.SetActive(false);
		store_panel.SetActive(true);
		store_panel.SendMessage("set_prev_panel",level_fail_panel);
		level_fail_panel.SetActive(false);
		Camera.main.SendMessage("play_click_sound");
	}//eof buy button presses
	#endif



	public void air_strike_pressed()
	{
		if(total_air_strikes > 0)
		{
			store_controller.bombard_enemies();
			Camera.main.SendMessage("play_request_air_strike",null,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			store_panel.SetActive(true);
			store_panel.SendMessage("set_prev_panel",ingame_penel);
			ingame_penel.SetActive(false);
			Hide_Native_Banner();
			Show_Banner();
		}
	}//eof air strike
	
	
	public void medi_kit_pressed()
	{
		if(total_medic_packs > 0)
		{
			store_controller.use_medic_kit();
		}
		else
		{
			store_panel.SetActive(true);
			store_panel.SendMessage("set_prev_panel",ingame_penel);
			ingame_penel.SetActive(false);
			Hide_Native_Banner();
			Show_Banner();
		}
	}//eof meedi kit pressed
	
	
	
	public void game_is_ended(bool status)
	{
		if(!is_game_ended)
		{
			is_game_ended = true;
			game_status = status;
			
			calculate_scores();
			
			Invoke("make_game_end_mode",1.0f);
			
			Invoke("check_for_rate", 4.0f);
		}
	}//eof game end calclus
	
	
	
	public void yes_or_no(int temp)
	{
		if(temp == 1)
		{
			want_to_rate.SetActive(false);
			PlayerPrefs.SetInt("yes_no_rate_us",1);
		}
		else if(temp == 0)
		{
			want_to_rate.SetActive(false);
			rate_us_panel.SetActive(false);
			PlayerPrefs.SetInt("yes_no_rate_us",0);
		}
	}//eof yes or no
	
	
	
	
	public void check_for_rate()
	{
		if(level_no == 1)
		{
			if(!once_temp)
			{
				check_is_heyzap_avail();
				once_temp = true;
			}
		}
		if(level_no == 2)
		{
			if(!once)
			{
				if(PlayerPrefs.GetInt("yes_no_rate_us") == -1)
				{
					want_to_rate.SetActive(true);
					check_is_heyzap_avail();
					once = true;
				}
			}
		}
		if(PlayerPrefs.GetInt("yes_no_rate_us") == 1)
		{
			check_is_heyzap_avail();
		}
		else
		{
			next_btn.SetActive(true);
		}
	}//eof checking for rate us panel
	
	
	
	public void make_game_end_mode()
	{
		Mode = 2;
	}//eof make_game_end
	
	
	
	
	public void calculate_scores()
		{
		Hide_Native_Banner();
		Show_Banner();
			
			//calculating the solider killed
			soldier_killed = GameManager.soldier_killed;
			
			//calculating the head shot count of the player
			head_shot_count = GameManager.head_shot_count;
			
			//calculating the infantry killed
			infantry_units_killed = GameManager.humvee_destroyed;
			
			//calculating the heli destroyed
			heli_destroyed = GameManager.heli_destroyed;
			
			
			int soldier_prize = UnityEngine.Random.Range(4,8);
			
			//claculating the  total coins
			total_coins = (soldier_killed * soldier_prize) + (infantry_units_killed * 5) + (heli_destroyed * 10);
			
			//adding additional 5 coins for the head shot
			int added_coins = 5 * head_shot_count;
			total_coins += added_coins;
			
			int unlocked_level = PlayerPrefs.GetInt("levels_unlocked");
			
			if(level_no >= unlocked_level)
			{
				added_coins = 20 + (5 * level_no);
				total_coins += added_coins;
			}
			
			if(game_status == true)
			{
				//calculating coins and saving it
				int current_total_coins = PlayerPrefs.GetInt("total_coins");
				current_total_coins += total_coins;
				PlayerPrefs.SetInt("total_coins",current_total_coins);
				
				//incrementing the level no
				int level_no_un = PlayerPrefs.GetInt("levels_unlocked");
				
				if(level_no >= level_no_un)
				{
					if(level_no_un == 9)
					{
						int air_strikes = PlayerPrefs.GetInt("air_strike_count");
						air_strikes += 3;
						PlayerPrefs.SetInt("air_strike_count",air_strikes);
					}
					level_no_un += 1;
					PlayerPrefs.SetInt("levels_unlocked",level_no_un);
				}
				
				Camera.main.SendMessage("play_mission_accomplish_sound",SendMessageOptions.DontRequireReceiver);
				
				ingame_penel.SetActive(false);
				pause_panel.SetActive(false);
				scrath_panel.SetActive(false);
				level_success_panel.SetActive(true);
				
				game_end_total_coins.text = total_coins.ToString();
				
			}//eof game succesful
			else
			{
				ingame_penel.SetActive(false);
				pause_panel.SetActive(false);
				scrath_panel.SetActive(false);
				level_fail_panel.SetActive(true);
				
				level_fail_text.text = array_start_pos_script.texts_for_level_fail[language_number];
			}//eof game failed
			
			show_ads();
		
	}//eof game_end
	
	
	
	
	
	string[] failure_string = {"Losing health too soon?\nGet a med kit and last longer!",
	"Out of major firepower?\nVisit the armory to get blasting\n at it again!",
	"Protect yourself from bullets\n with this Kevlar coated armor",
	"Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance"
	};
	
	
	
	public void health_changes(int overall_damage)
	{
		player_health = 100 - overall_damage;
		
		if(player_health < 0)
		{
			player_health = 0;
		}
		
		health_bar.fillAmount = player_health / 100f;
			
		health_value_count.text = player_health.ToString();
	}//eof hit happend
	
	
	
	
	
	public void check_for_rockets()
	{
		int store_saved_missiles = PlayerPrefs.GetInt("saved_missiles",0);
		
		if(rocket_remaining > store_saved_missiles)
		{
			PlayerPrefs.SetInt("saved_missiles",store_saved_missiles);
		}
		else
		{
			PlayerPrefs.SetInt("saved_missiles",rocket_remaining);
		}
		
	}//eof setting up the rockets
	
	
	public void set_items_gui_values(int air_strike_value,int medic_pack_value,int shield_count_value)
	{
		total_air_strikes = air_strike_value;
		total_medic_packs = medic_pack_value;
		total_shields = shield_count_value;
		
		air_strike_count.text = total_air_strikes.ToString();
		medi_kit_count.text = total_medic_packs.ToString();
	}//eof setting the items gui values
	
	
	
	public void start_play()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}//eof play_button which was used with the in-app purchases
	
	
	public void refresh_values()
	{
		store_controller.calculate_variable_values();
	}//eof refreshing the values from the shop
	
	public IEnumerator permit_to_fire()
	{
		yield return new WaitForSeconds(.3f);
		can_fire = true;
	}//eof permit_to_fire
	
	
	public void show_ads()
	{
		if(ads_obj != null)
		{
			ads_counter += 1;
			ads_obj.SendMessage("start_ad");
		}
	}//eof show ads
	
	
	public void check_is_heyzap_avail()
	{
		rate_us_iterator += 1;
		
		if(PlayerPrefs.GetInt("rate_us_pressed",0) == 0)
		{
			should_show_rate_us = true;
			rate_us_panel.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("share_us_propmt",0) == 0 && (rate_us_iterator % 2 == 1))
		{
			should_show_rate_us = false;
			rate_us_panel.SetActive(false);
			share_us_panel.SetActive(true);
		}
		else	
		{
			rate_us_panel.SetActive(false);
			share_us_panel.SetActive(false);
		}
		next_btn.SetActive(true);
	}//eof check_is_heyzap_avail
	
	
	public void reward_video_add_coins()
	{
		
		int current_total_coins = PlayerPrefs.GetInt("total_coins");
		current_total_coins += total_coins;
		PlayerPrefs.SetInt("total_coins",current_total_coins);
		
		doubled_panel.SetActive(true);
		
		total_coins += total_coins;
		double_coins_text.text = total_coins.ToString();
		
		game_end_total_coins.text = total_coins.ToString();
	}//eof reward_add_coin_added
	
	
	public void share_add_coins()
	{
		int current_total_coins = PlayerPrefs.GetInt("total_coins");
		current_total_coins += 100;
		PlayerPrefs.SetInt("total_coins",current_total_coins);
		
		total_coins += 100;
		
		game_end_total_coins.text = total_coins.ToString();
	}//eof share add coins
	
	
	
	public void share_game()
	{
		PlayerPrefs.SetInt("share_us_propmt",1);
		
		(FindObjectOfType(typeof(Share)) as Share).share_game();
		
		share_add_coins();
		
		share_us_panel.SetActive(false);
		share_added_coins.SetActive(true);
	}//eof share game
	
	
	public void simple_share()
	{
		(FindObjectOfType(typeof(Share)) as Share).share_game();
	}//eof share game
	
	
	public void share_close_btn()
	{
		share_us_panel.SetActive(false);
	}//eof share close btn
	
	
	public void ok_pressed_doubled()
	{
		doubled_panel.SetActive(false);
	}//eof ok pressed doubles
	
	public void ok_pressed_share_added_coins()
	{
		share_us_panel.SetActive(false);
		share_added_coins.SetActive(false);
	}//eof share added coins ok pressed
	
	public void open_more_games()
	{
		Application.OpenURL(links.more_games_link1);
	}
	
	
	public void remove_ads()
	{
		if(ads_obj == null)
		{
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		
		if(ads_obj != null)
		{
			ads_obj.SendMessage("buy_remove_ads");
		}
	}//eof remove ads 
	
	
	
	public void coins_add_pressed()
	{	
		not_enough_panel.SetActive(true);
	}//eof coins added
	
	
	
	public void open_fb_link()
	{	
		Application.OpenURL(links.fb_link);
	}//eof open fb 
	
	
	
	public void mission_objective_ok_pressed()
	{
		if(once_pressed == true)
		{
			return;
		}
		
		once_pressed = true;
		
		//playing the time
		Time.timeScale = 1;
		
		//disabling the panel
		mission_objective_panel.SetActive(false);
		
		//enabling the ingame panel
		ingame_panel.SetActive(true);
		
		if(PlayerPrefs.GetInt("tut") != 3)
		{
			tutorial_panel.SetActive(true);
		}
	}//eof mission pressed
	
}//eof script 
