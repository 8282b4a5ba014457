using UnityEngine;

public class mission_sel_locking : MonoBehaviour
{
	//the levels are numbered 30 to a mission
	public static int levels_in_mission = 30;
}//eof script
