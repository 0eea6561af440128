/*
 * On the first trigger contact, makes the sprite fully transparent, plays the attached audio and
 * deactivates the object two seconds later.
 */
using UnityEngine;

public class MirrorScript : MonoBehaviour {
    bool isSoundPlayed;

    void Start()
    {

    }

    public void playAnimation()
    {

    }

	// Update is called once per frame
	void Update () {
	
	}
    public void OnTriggerEnter(Collider collObj)
    {
        // The flag keeps later trigger entries from restarting the sound or scheduling another
        // disable.
        if (!isSoundPlayed)
        {
            isSoundPlayed = true;
            gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
            Invoke("disableGO", 2f);
            audio.Play();

        }
    }

    void disableGO()
    {
        this.gameObject.SetActive(false);
    }
}
