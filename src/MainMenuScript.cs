/*
 * Sets up the main menu scene: it records the scene in the shared Constant state, slides the
 * button group, logo and Play button in from offscreen one after another, and requests ads. When
 * music is enabled it also calls Constant.pauseMenuMusic(false). Which ad is shown depends on the
 * static AdManager.Islaunched flag. The play handler writes episode state into Constant before it
 * loads the LevelMenu scene.
 */
using UnityEngine;
using System.Collections;
using SUPERCharacter;

public class MainMenuScript : MonoBehaviour {

	private GameObject DoorUp;
    private GameObject DoorDown;
    private GameObject PlayBtn;
    private GameObject StoreBtn;
            
	public GameObject DialogPanel;
    private static bool isPlayPressed;

    // Use this for initialization
	void Start () {
    	Constant.Current_Scene = Constant.Scenes.MainMenu;
        StartCoroutine(animateButtons());
        loadAndShowAds();
        if(Constant.isMusicEnabled)
        {
            Constant.pauseMenuMusic(false);
        }
	}

    void loadAndShowAds()
    {
        AdManager.RequestAdmobBanner();
        AdManager.ShowAdmobBanner();
        AdManager.LoadMopubInterstitial();

        // Islaunched is static state, so the game_launch content shows only on the first menu
        // visit of an app run, and every later Start of this scene shows the interstitial instead.
        if (!AdManager.Islaunched)
        {
            AdManager.Islaunched = true;
            AdManager.ShowPHContent("game_launch");
        }
        else
        {
            AdManager.ShowMopubInterstitial();
        }
    }

    public IEnumerator animateButtons()
    {
        // Each element is first pushed offscreen with z set to 1: the buttons 200 down and left,
        // the logo 850 right, Play 1000 up. Because of this, the position placed in the scene
        // becomes the end point of the tween.
        GameObject.Find("mainmenubtns").transform.position = new Vector3(GameObject.Find("mainmenubtns").transform.position.x - 200, GameObject.Find("mainmenubtns").transform.position.y - 200, 1f);
        GameObject.Find("Logo").transform.position = new Vector3(GameObject.Find("Logo").transform.position.x + 850, GameObject.Find("Logo").transform.position.y, 1f);
        GameObject.Find("Play").transform.position = new Vector3(GameObject.Find("Play").transform.position.x, GameObject.Find("Play").transform.position.y + 1000, 1f);
        // The target is worked out from the shifted position, so adding 200 back gives the
        // original x and y. z ends at -2 here and for the logo, and at 0 for Play.
        iTween.MoveTo(GameObject.Find("mainmenubtns"), new Vector3(GameObject.Find("mainmenubtns").transform.position.x + 200, GameObject.Find("mainmenubtns").transform.position.y + 200, -2f), 1f);

        // Each one-second wait matches the one-second tween, so the three elements arrive one
        // after another rather than together.
        yield return new WaitForSeconds(1f);

        iTween.MoveTo(GameObject.Find("Logo"), new Vector3(GameObject.Find("Logo").transform.position.x - 850, GameObject.Find("Logo").transform.position.y, -2f), 1f);

        yield return new WaitForSeconds(1f);

        iTween.MoveTo(GameObject.Find("Play"), new Vector3(GameObject.Find("Play").transform.position.x, GameObject.Find("Play").transform.position.y - 1000, 0), 1f);

        yield return new WaitForSeconds(1f);
  }

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// LoadLevel replaces this scene, so the shared Constant fields are how the episode number and
	/// played flag carry over to the next one.
	/// </summary>
	void ButtonPlayPresssed()
	{
        Constant.Current_Scene = Constant.Scenes.EpisodeSelect;
        Constant.isUserPlayedGame = true;
        Constant.CURRENT_EPISODE = 1;
        Application.LoadLevel("LevelMenu");

	}

    void ButtonSoundPresssed()
    {
		Constant.handleSound();
        Debug.Log("SoundPressed");

    }

    /// <summary>
    /// Finds the first object tagged GameState and destroys it; if none exists, nothing happens.
    /// </summary>
    private void DestroyPrevGameState()
    {
        GameObject oldGameState = GameObject.FindGameObjectWithTag("GameState");
        if (oldGameState != null)
        {
            Destroy(oldGameState);
        }
    }

    void OnLeaderBoardPressed()
    {
       
    }


}
