/*
 * Only the first instance to start persists across scene loads and plays its audio; later
 * instances stay silent.
 */
using UnityEngine;

public class BGAudio : MonoBehaviour {
	static int objectCounts = 0;
	void Start () {
		objectCounts++;
		if(objectCounts == 1)
		{
			DontDestroyOnLoad(this.gameObject);
			audio.Play();
		}
			
	}
	
	
	public void StopGameMusic()
	{
		audio.Stop();
	}

	public void PlayGameMusic()
	{
		audio.Play();
	}

}
