using UnityEngine;

public class read_date : MonoBehaviour
{
	//this is the release build, so ads are shown
	public static bool dev_release = true;
}//eof script
