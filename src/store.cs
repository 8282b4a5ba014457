using UnityEngine;

public class store : MonoBehaviour
{
	GameObject prev_panel;
	
	public void set_prev_panel(GameObject panel)
	{
		prev_panel = panel;
	}//eof set prev panel
	
	public void back_pressed()
	{
		gameObject.SetActive(false);
		// set_prev_panel must have been called before back is pressed.
		prev_panel.SetActive(true);
	}//eof back pressed
	
}//eof script
