using UnityEngine;

public class Share : MonoBehaviour
{
	public void share_game()
	{
		// Escaped so the link's own query characters stay inside the url parameter.
		Application.OpenURL("https://example.com/share?url=" + System.Uri.EscapeDataString(links.rate_us_link));
	}//eof share game
	
}//eof script
