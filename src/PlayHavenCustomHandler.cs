/*
 * Loads the MainMenu scene additively 0.02 seconds after start, keeping this scene's objects.
 */
using UnityEngine;

public class PlayHavenCustomHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log("********************GAME LAUNCH******************");
		Invoke("CustomLoad", 0.02f);
	}
	
	public void CustomLoad()
	{
		Application.LoadLevelAdditive("MainMenu");
	}
}
