using UnityEngine;

public class GameManager1 : MonoBehaviour
{
	public static bool make_weapon_selection;
	public static bool isMusicMute;
	public static bool isSoundMute;
	
	public AudioSource music_source;
	public AudioSource sound_source;
	public AudioClip click_clip;
	
	void Awake()
	{
		// A stored "yes" means muted.
		isMusicMute = PlayerPrefs.GetString("Music") == "yes";
		isSoundMute = PlayerPrefs.GetString("Sound") == "yes";
	}//eof awake
	
	void Update()
	{
		// Set again every frame, so a change to isMusicMute takes effect on the next Update.
		music_source.mute = isMusicMute;
	}//eof update
	
	public void Click()
	{
		if(!isSoundMute)
		{
			sound_source.PlayOneShot(click_clip);
		}
	}//eof click
	
	public void play_click_sound()
	{
		Click();
	}//eof play click sound
	
}//eof script
