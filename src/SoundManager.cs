/*
 * Plays piano clips from an inspector-filled array: clip 0 when music is enabled, clip 13 on
 * failure, and clip 12 two seconds after a high score.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {

	public AudioSource[] pianoSounds;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    public void playSound()
    {
		if(Constant.isMusicEnabled)
			StartCoroutine(playSounds());
    }
	
	IEnumerator playSounds ()
	{
		pianoSounds[0].Play ();
		yield return new WaitForSeconds(.2f);
	}


	/// <summary>
	/// Needs at least 14 entries in pianoSounds and does not check Constant.isMusicEnabled.
	/// </summary>
	public void playSoundOnFailour()
	{
		pianoSounds[13].Play();
	}

	public void playSoundOnHighScore()
	{
		// Invoke looks the method up by this name string, so renaming the target method stops the
		// sound.
		Invoke("playSoundOnHighScoreAfterDelay",2);
	}

	public void playSoundOnHighScoreAfterDelay()
	{
		pianoSounds[12].Play();
	}
}
