using UnityEngine;

public class mission_sel_locking : MonoBehaviour
{
	//main_menu_1 numbers the levels 30 to a mission
	public static int levels_in_mission = 30;
}//eof script
