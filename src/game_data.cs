using UnityEngine;

public class game_data : MonoBehaviour
{
	public static bool is_game_end;
}//eof script
