/*
 * Drives a Unity main menu scene. On start it seeds PlayerPrefs keys, opens either the language
 * picker (first launch) or the main menu, and looks up an object tagged "ads_obj". Button handlers
 * then swap panels along the chain main menu, mission selection, level selection and weapon
 * selection, and most presses play a click through Camera.main. The chosen mission and level
 * combine into one level number handed to GameManager. Exiting goes through a rate-us flow driven
 * by the stored "yes_no_rate_us" value.
 */
using UnityEngine;
using System.Collections;

public class main_menu_1 : MonoBehaviour
{
    /// <summary>
    /// Static copy of can_ignore_country, set in Awake; while true, check_for_native never hides
    /// native_banner.
    /// </summary>
    public static bool ignore_country;
    public bool can_ignore_country;
    public GameObject native_banner;
    /// <summary>
    /// Static so the chosen mission outlives panel changes; level_btn_pressed uses it to offset the
    /// level number.
    /// </summary>
    public static int mission_no;
    /// <summary>
    /// True means muted; Start loads these from the "Music" and "Sound" keys, where "yes" marks
    /// mute.
    /// </summary>
    bool isMusicMute;
    bool isSoundMute;

    public GameObject level_selection_panel, setting_menu_panel, main_menu_panel, mission_selection_panel, Weapon_Selection, rate_us_panel, adv_panel, header_panel, store_panel, store_penel_play, nec_panel;
    int level_no;
    int levels_unlocked = 1;
    GameObject ads_obj;
    public GameObject[] anim;
    /// <summary>
    /// Lets exit_rate show the want_to_rate prompt at most once for this instance.
    /// </summary>
    bool once;
    private void Awake()
    {
        // Awake runs before Start, so the static flag is already set when check_for_native runs.
        ignore_country = can_ignore_country;
        game_data.is_game_end = false;
    }
   
    void Start()
    {
        //if the first time
        if (!PlayerPrefs.HasKey("first_time"))
        {
            // The key is written at once, so the language picker appears only on the very first
            // launch.
            PlayerPrefs.SetInt("first_time", 1);
            languages_panel.SetActive(true);
            first_time = true;
        }
        else
        {
            main_menu_panel.SetActive(true);
        }

        if (!PlayerPrefs.HasKey("Playing_first_time"))
            PlayerPrefs.SetInt("Playing_first_time", 1);    //that is user is playing for first time

        if (PlayerPrefs.GetString("Music") == "yes")
            isMusicMute = true;
        else
            isMusicMute = false;

        if (PlayerPrefs.GetString("Sound") == "yes")
            isSoundMute = true;
        else
            isSoundMute = false;


        //if the game istalled first time
        if (!PlayerPrefs.HasKey("levels_unlocked"))
        {
            PlayerPrefs.SetInt("levels_unlocked", 1);
        }

        if (!PlayerPrefs.HasKey("yes_no_rate_us"))
            PlayerPrefs.SetInt("yes_no_rate_us", 1);

        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        if (GameManager1.make_weapon_selection)
        {
            // The flag is cleared so the menu reopens on level selection only once per request.
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            close_btn.SetActive(false);
             level_selection_panel.SetActive(true);
        }


        //finding the ads object if lload ads is a success 
        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            // ads_obj stays null when no object has the tag, and every ad method checks for null
            // before sending messages.
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");

        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // The banner is requested one second later, after ads_obj has been looked up above.
        Invoke("Show_Banner",1f);
        StartCoroutine("check_for_native");
    }
    IEnumerator check_for_native()
    {
        // Waits two frames before reading the stored country. The native banner is hidden only
        // when that value is "Pakistan" and ignore_country is false.
        yield return null;
        yield return null;
        if(PlayerPrefs.GetString("which_country")=="Pakistan" && !ignore_country)
        {
            native_banner.SetActive(false);
        }
    }
    void Show_Banner()
    {
        // The banner message is sent only when read_date.dev_release is true and an ads object
        // exists.
        if (ads_obj != null&& read_date.dev_release)
        {
            ads_obj.SendMessage("show_fb_custom_banner");	//sending messages to another scripts functions
        }
	   
    }
    void Hide_Banner()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("dispose_custom_banner");	//sending messages to another scripts functions
        }
    }


    public void play_btn_presssed()
    {
        close_btn.SetActive(false);
        main_menu_panel.SetActive(false);
        adv_panel.SetActive(false);
        mission_selection_panel.SetActive(true);
        header_panel.SetActive(true);
        Camera.main.SendMessage("Click");
        // Hides the menu's animated objects while other panels are open.
        if (anim.Length != 0)
        {
            foreach (GameObject g in anim)
                g.SetActive(false);
        }
    }
    public void setting_btn_pressed()
    {
        close_btn.SetActive(false);
        main_menu_panel.SetActive(false);
        // GetInt returns 0 when the key is missing, but Start already stores 1. The ad fires only
        // if another value was written to the key later.
        if(PlayerPrefs.GetInt("Playing_first_time",0)==0)
        {
            show_ads();
        }
        setting_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");

        if (anim.Length != 0)
        {
            foreach (GameObject g in anim)
                g.SetActive(false);
        }
    }
    public void exit()
    {

        rate_us_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    public void rate_us_btn_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        Camera.main.SendMessage("Click");
    }
    public void more_game_pressed()
    {
        Application.OpenURL(links.more_games_link1);
        Camera.main.SendMessage("Click");
    }
    public void mission_btn_pressed(int mission_no1)
    {
        mission_no =mission_no1;
        mission_selection_panel.SetActive(false);
        level_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
     }
    public void back_of_mission_pressed()
    {
        close_btn.SetActive(true);
        main_menu_panel.SetActive(true);
        mission_selection_panel.SetActive(false);
        Camera.main.SendMessage("Click");
    }
    public void level_btn_pressed(int level_no_pressed)
    {

        level_no = level_no_pressed;
        // Turns the level number within a mission into a global one. If levels_in_mission were 10,
        // mission 2 with level 3 gives 2 * 10 + 3 = 23.
        level_no += mission_no * mission_sel_locking.levels_in_mission;
        GameManager.level_no = level_no;
        
        level_selection_panel.SetActive(false);
        close_btn.SetActive(false);
        Weapon_Selection.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    public void back_of_level_selection_pressed()
    {

        //leve selection panel will be disable
        level_selection_panel.SetActive(false);
        mission_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    public void music_clicked(GameObject button_clicked)
    {
        // Flips the mute state and mirrors it both to PlayerPrefs and to GameManager1's static
        // flag, so the setting survives restarts.
        if (!isMusicMute)
        {
            Camera.main.SendMessage("Click");
            isMusicMute = true;
            PlayerPrefs.SetString("Music", "yes");
            GameManager1.isMusicMute = true;
        }
        else
        {
            Camera.main.SendMessage("Click");
            isMusicMute = false;
            PlayerPrefs.SetString("Music", "no");
            GameManager1.isMusicMute = false;
        }

       // The pressed button swaps its own sprite to show the new state.
       button_clicked.SendMessage("sprite_swap");
    }
    public void sound_clicked(GameObject sound_btnClicked)
    {
        if (!isSoundMute)
        {
            Camera.main.SendMessage("Click");
            isSoundMute = true;
            PlayerPrefs.SetString("Sound", "yes");
            GameManager1.isSoundMute = true;
        }
        else
        {
            Camera.main.SendMessage("Click");
            isSoundMute = false;
            PlayerPrefs.SetString("Sound", "no");
            GameManager1.isSoundMute = false;
        }
        sound_btnClicked.SendMessage("sprite_swap2");
    }

    public void back_of_setting_pressed()
    {
        setting_menu_panel.SetActive(false);
        close_btn.SetActive(true);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    public void show_ads()
    {
        if (ads_obj != null)
        {
            //adsobject is not null that means ads will be shown when click happens
            ads_obj.SendMessage("start_ad");	//sending messages to another scripts functions
        }
    }
    public void open_more_games1()
    {
       
            Application.OpenURL(links.more_games_link1);
    }
    public void store_open()
    {
        // The store opens only when neither store panel is already active.
        if (!store_penel_play.activeSelf && !store_panel.activeSelf)
        {
            store_panel.SetActive(true);
            close_btn.SetActive(false);
        }
    }

    public void show_pop_up()
    {
        rate_us_panel.SetActive(true);
    }
    public void quit()
    {
        Application.Quit();
    }
    public GameObject want_to_rate, close_btn;
    public void exit_rate()
    {
        
        // Trace for a stored value of -1: the first call shows the prompt and sets once, and a
        // later call quits because the value is not 1. A stored 1 shows the rate popup, and a
        // stored 0 quits at once.
        if (!once && PlayerPrefs.GetInt("yes_no_rate_us") == -1)
        {
            want_to_rate.SetActive(true);
            once = true;
        }
        else
        {
            if(PlayerPrefs.GetInt("yes_no_rate_us") == 1)
            {
                show_pop_up();
            }
            else
            {
                Application.Quit();
            }
        }
    }
    public void yes_or_no(int temp)
    {
        // 1 stores consent and shows the popup, 0 stores refusal and quits, and any other value
        // does nothing.
        if(temp==1)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 1);
            show_pop_up();
        }
        else
        {
            if(temp==0)
            {
                want_to_rate.SetActive(false);
                PlayerPrefs.SetInt("yes_no_rate_us", 0);
                Application.Quit();
            }
        }
    }

    public void nec_open()
    {
        if (!nec_panel.activeSelf)
        {
            nec_panel.SetActive(true);
        }
    }

    public void share_game()
    {
        (FindObjectOfType(typeof(Share)) as Share).share_game();
    }
    public void privacy()
    {
        Application.OpenURL(links.privacy_link);
    }
    public void remove_adds()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }
    public GameObject languages_panel;
    bool first_time;
    public void language_selection_panel(int lang_id)
    {

        // Saves the choice for later launches, updates language_changer, and hands control back to
        // the main menu.
        PlayerPrefs.SetInt("language_selected", lang_id);
        language_changer.language_number = lang_id;
        languages_panel.SetActive(false);
        main_menu_panel.SetActive(true);
    }
    public void language_change()
    {
        // Reopens the language picker at any time, not only on first launch.
        languages_panel.SetActive(true);
        main_menu_panel.SetActive(false);
    }
}
