using UnityEngine;

public class SplashScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Loads the main menu 2 seconds after the splash starts.
		Invoke("loadScene",2);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	
	void loadScene()
	{
		Application.LoadLevel(Constant.Scenes.MainMenu.ToString());
	}
}
