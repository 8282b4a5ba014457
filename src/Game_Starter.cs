/*
 * Builds the current level and then starts play without waiting for player input. Awake reads the
 * shared level number, places that level's environment prefab and spawns enemies at the
 * environment's listed positions. OnEnable finds the in-game GUI, sets its mode to -1 and freezes
 * time once. Start hides the start objects, may request an ad, then calls start_the_game. That
 * method runs its body once: it restores time, sets the GUI mode to 0, notifies tutorial and sound
 * objects and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_starter : MonoBehaviour
{
    /// <summary>
    /// Makes the time freeze in OnEnable happen only on the first enable, so re-enabling never
    /// pauses the game again.
    /// </summary>
    bool is_game_started;
    int level_no;

    InGameGUI gui_script;
    GameObject ads_obj;

    /// <summary>
    /// Set by start_the_game so its body runs only once; it also suppresses the ad request once the
    /// game has started.
    /// </summary>
    bool once_called = false;
    public bool play_it_is;
    public GUISkin skin;

    public GameObject[] prefabs_enemy_objs;

    public GameObject[] env_array;
    public Transform[] env_array_pos;

    public Text level_show_text;

    public	GameObject []	start_objs;

    void Awake()
    {
        if (play_it_is)
        {
            Camera.main.GetComponent<GameManager>();
        }
        else
        {
            // A level of 0 is treated as unset and becomes 1, and a level at or past the end of
            // env_array also falls back to 1; with five environments, level 5 loads level 1.
            level_no = GameManager.level_no;

            if (level_no == 0)
            {
                level_no = 1;
                GameManager.level_no = level_no;
            }

            if (level_no >= env_array.Length)
            {
                Debug.Log("level number is greater than what we have made");
                level_no = 1;
                GameManager.level_no = level_no;
            }

            GameManager.level_no = level_no;

            // instantiate level		

            if (env_array[level_no] != null)
            {
                GameObject temp_obj = Instantiate(env_array[level_no], env_array_pos[level_no].position, env_array_pos[level_no].rotation);
                array_start_pos temp_arr = temp_obj.GetComponent<array_start_pos>();

                int i_ene_pos = 0;

                // Each entry is an index into prefabs_enemy_objs, and spawn points are used in
                // order, wrapping around; five enemies over three points use points 0, 1, 2, 0, 1.
                foreach (int i in temp_arr.level_elements)
                {
                    if (i <= 6 && i < prefabs_enemy_objs.Length)
                    {
                        GameObject temp_enemy = Instantiate(prefabs_enemy_objs[i], temp_arr.array_enemy_pos[i_ene_pos].position, Quaternion.identity);

                        if (i <= 6)
                        {
                            // The id sent is the spawn point index, not the prefab index.
                            temp_enemy.SendMessage("my_spawn_id", i_ene_pos, SendMessageOptions.DontRequireReceiver);
                        }

                        i_ene_pos++;

                        if (i_ene_pos >= temp_arr.array_enemy_pos.Length)
                        {
                            i_ene_pos = 0;
                        }

                    }
                    else
                    {
                        Debug.Log("see your input regarding generation of the enemies");
                    }
                }

            }

        }
    }


    void OnEnable()
    {
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();

        gui_script.Mode = -1;

        if (!is_game_started)
        {
            is_game_started = true;
            // Time stays frozen until start_the_game sets timeScale back to 1.
            Time.timeScale = 0f;
        }

    }
    // Use this for initialization
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }


        // gui_script was assigned in OnEnable, which Unity runs before Start.
        gui_script.Mode = -1;


        GameManager.soldier_killed = 0;


        foreach (GameObject t_obj in start_objs)
        {
            if (t_obj != null)
            {
                t_obj.SetActive(false);
            }
        }

        // call ads from here so that it does not effect the other works on start
        if (!once_called)
        {
            if (ads_obj != null && read_date.dev_release)
            {
                ads_obj.SendMessage("show_CB_ins_starter");
            }
        }
        start_the_game(); // direct call without the clicking
    }

    // Update is called once per frame
    void Update()
    {
    }

	float native_width = 1280f;
	float native_height = 800f;

    public void start_the_game()
    {
        // The banner is hidden on every call, including repeat calls that return early.
        gui_script.Hide_Banner();

        if (once_called)
        {
            return;
        }
        once_called = true;

        Time.timeScale = 1f;
        gui_script.Mode = 0; // remove the splash screen image


        if (GameObject.FindGameObjectWithTag("tut_manager"))
        {
            GameObject.FindGameObjectWithTag("tut_manager").SendMessage("custom_start");
        }
        else
        {
            print("tut_manager not found");
        }


        StartCoroutine(gui_script.permit_to_fire());

        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            // Plays the voice line on a random half of starts and always on level 1.
            if (Random.Range(0, 2) == 0 || level_no == 1)
            {
                GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_kill_them_all");
            }
        }


        enabled = false;
        Camera.main.SendMessage("play_click_sound");
    }
}
