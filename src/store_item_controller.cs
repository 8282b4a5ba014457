/*
 * Reads the saved counts of air strikes, medic kits and shields and hands them to the in-game GUI,
 * which it finds by the ingamegui tag at Start. Using a medic kit or an air strike takes one from
 * its saved count, acts, and then shows the new counts.
 */
using UnityEngine;

public class store_item_controller : MonoBehaviour
{
	InGameGUI gui_script;
	
	void Start()
	{
		gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
		calculate_variable_values();
	}//eof start
	
	public void calculate_variable_values()
	{
		gui_script.set_items_gui_values(PlayerPrefs.GetInt("air_strike_count"), PlayerPrefs.GetInt("medic_kit_count"), PlayerPrefs.GetInt("shield_count"));
	}//eof calculating the items
	
	public void use_medic_kit()
	{
		PlayerPrefs.SetInt("medic_kit_count", PlayerPrefs.GetInt("medic_kit_count") - 1);
		gui_script.health_changes(0);
		calculate_variable_values();
	}//eof use medic kit
	
	public void bombard_enemies()
	{
		PlayerPrefs.SetInt("air_strike_count", PlayerPrefs.GetInt("air_strike_count") - 1);
		
		while(GameObject.FindGameObjectWithTag("enemy"))
		{
			Destroy(GameObject.FindGameObjectWithTag("enemy"));
			GameManager.soldier_killed++;
		}
		gui_script.update_soldier_killed();
		calculate_variable_values();
	}//eof bombard enemies
	
}//eof script
