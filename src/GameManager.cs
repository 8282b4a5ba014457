using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static int level_no;
	public static int soldier_killed;
	public static int head_shot_count;
	public static int humvee_destroyed;
	public static int heli_destroyed;
	
	//sits on the ingamegui object, beside the InGameGUI that ends the level
	public void game_lost_called()
	{
		GetComponent<InGameGUI>().game_is_ended(false);
	}//eof game lost called
	
}//eof script
