/*
 * Holds one level's settings and, once spawn_gentle_man is called, spawns the escape-mission
 * prefabs across later frames. Awake moves the object tagged Player to player_start_pos.
 */
using UnityEngine;
using UnityEngine.UI;

public class array_start_pos : MonoBehaviour
{

    public bool is_tut_level;
    public bool is_prisonor_level;
    public bool is_simple_level;
    public bool multiple_agent;
    public Transform[] array_enemy_pos;
    public int[] level_elements;
    public Transform player_start_pos;
    public bool should_not_fog;
    public float total_time;
    public bool is_escape_mission;
    public Transform[] gentle_man_pos_escape_mission;
    public GameObject gentleman_prefab;
    /// <summary>
    /// Number of prefabs to spawn; each is placed at gentle_man_pos_escape_mission[i], so with 3
    /// they use positions 0, 1 and 2, and the array needs at least this many entries.
    /// </summary>
    public int spwan_gentle_man_escape_mission;
    public Vector3 rot_x_limits = new Vector3(-360, 360,0);
    public Vector3 rot_y_limits = new Vector3(-360, 360, 0);
    public Vector2 speed_of_bird = new Vector2(3.5f, 5f);
    public float speed_of_chasing = 4f;
    public string mission_text = "Type Your Text here";
    public string[] texts_for_level_fail;

    int gentle_men_spawned;
    bool yes_spawn;


    private void Awake()
    {

        // Throws if no object has the Player tag or player_start_pos is unassigned.
        GameObject.FindGameObjectWithTag("Player").transform.position = player_start_pos.position;
    }

    // Use this for initialization
    void Start()
    {

        

    }

    // Update is called once per frame
    void Update()
    {


        if (yes_spawn)
        {
            // On other levels yes_spawn stays true and nothing is spawned.
            if (is_escape_mission)
            {


                // Spawns one per frame until the count is reached. gentle_men_spawned is never reset, so the
                // set spawns only once even if triggered again.
                if (spwan_gentle_man_escape_mission == gentle_men_spawned)
                {
                    yes_spawn = false;


                }
                else
                {


                    Instantiate(gentleman_prefab, gentle_man_pos_escape_mission[gentle_men_spawned].position, Quaternion.identity);

                    gentle_men_spawned++;
                }

                
            }

        }


    }

    public void spawn_gentle_man()
    {

        // Update starts spawning on the next frame; the static InGameGUI flag is set at once.
        yes_spawn = true;
        InGameGUI.agent_arrive_or_not = true;





    }





}
