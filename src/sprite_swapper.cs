using UnityEngine;
using UnityEngine.UI;

public class sprite_swapper : MonoBehaviour
{
	//the saved setting this button shows: Music or Sound
	public string setting_name;
	public Sprite on_sprite;
	public Sprite off_sprite;
	
	void Start()
	{
		sprite_swap();
	}//eof start
	
	public void sprite_swap()
	{
		// A stored "yes" means off, as in GameManager1; any other value, or none, shows on_sprite.
		if(PlayerPrefs.GetString(setting_name) == "yes")
		{
			GetComponent<Image>().sprite = off_sprite;
		}
		else
		{
			GetComponent<Image>().sprite = on_sprite;
		}
	}//eof sprite swap
	
	public void sprite_swap2()
	{
		sprite_swap();
	}//eof sprite swap 2
	
}//eof script
