/*
 * Each time the level panel is enabled, it reads the saved unlock count and the chosen mission,
 * then shows each level slot of that mission as unlocked or locked and starts one unlock animator.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour 
{
	int levels_unlocked = 1;	
	
	int mission_selected = 0;		
	
	public GameObject [] unlocked_levels;
	public GameObject [] locked_levels;
	
	public Animator [] unlock_animators;
	
	void OnEnable () 
	{
		levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
		
		mission_selected = main_menu_1.mission_no;
		
		
		for(int i = 0 ; i < unlock_animators.Length ; i++)
		{
			unlock_animators[i].enabled = false;
		}
		
		// The panel's animator at the newest unlock's place within its mission.
		unlock_animators[levels_unlocked % mission_sel_locking.levels_in_mission].enabled = true;
		
		int offset = 0;
		
		// Say five levels per mission and seven unlocked: mission 1 gets offset 2 (slots 1–2
		// open), mission 0 gets offset 7 (all open), mission 2 gets 0 (all locked).
		if((levels_unlocked / mission_sel_locking.levels_in_mission) == (mission_selected))
		{
			offset = levels_unlocked % mission_sel_locking.levels_in_mission;
		}
		else 	if((levels_unlocked / mission_sel_locking.levels_in_mission) < (mission_selected))
		{
			offset = 0;
		}
		else
		{
			offset = levels_unlocked;
		}
		
		// Slots are indexed from 1 to levels_in_mission inclusive, so both arrays need one more
		// element than that count.
		for(int i = 1 ; i <= mission_sel_locking.levels_in_mission ; i++)
		{
			if(i <= offset)
			{
				unlocked_levels[i].SetActive(true);
			}
			else
			{
				unlocked_levels[i].SetActive(false);
			}//eof setting the unlocked levels
			
			if(i > offset)
			{
				locked_levels[i].SetActive(true);
			}
			else
			{
				locked_levels[i].SetActive(false);
			}
		}//eof loop
		
		Camera.main.SendMessage("Click");
	}//eof onenablw
	
}//eof script
