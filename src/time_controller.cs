/*
 * Counts the in-game GUI's remaining time down by each frame's scaled delta time and has the GUI
 * redraw its clock.
 */
using UnityEngine;

public class time_controller : MonoBehaviour
{
	InGameGUI gui_script;
	
	void Start()
	{
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}//eof start
	
	void Update()
	{
		gui_script.time_remain -= Time.deltaTime;
		gui_script.update_time_gui();
	}//eof update
	
}//eof script
