using UnityEngine;
using UnityEngine.SceneManagement;

public class loading_screen : MonoBehaviour
{
	public void start_loading(string scene)
	{
		SceneManager.LoadScene(scene);
	}//eof start loading
	
	public void start_loading_loaded()
	{
		// Reloads the scene that is loaded now, by its build index.
		Application.LoadLevel(Application.loadedLevel);
	}//eof loading the current scene again
	
}//eof script
