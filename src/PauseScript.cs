/*
 * Runs the in-game pause menu. Awake sizes the health bar from the saved player health, and Start
 * hides the overlay and writes the score and level numbers. Each button handler either resumes
 * play in place or leaves by loading another scene. Resuming clears Constant.isGamePaused, turns
 * the fire button's collider back on, hides this menu and restarts enemy movement. Shared state
 * lives in static Constant fields that persist across scene loads. The airstrike and bullet-refill
 * purchases both resume play first and then act.
 */
using UnityEngine;

public class PauseScript: MonoBehaviour
{
	GameObject[] enemyObj;
	public GameObject overlay;
	public GameObject health_inner_bar;
	public GameObject soundBtn;
	public GameObject musicBtn;
	[SerializeField] GameObject pauseButton;
	[SerializeField] AirstrikeScript airstrike; 
	bool isAirstrikePerformed = false;
	[SerializeField] TextMesh scores;
	[SerializeField] TextMesh level;
	
	private HUDScript mhud;
	private PlayerControlScript sc;
	
	void Awake()
	{
		setPlayerUpdatedHealth();
	}
	public void setPlayerUpdatedHealth()
	{
		// Health is read as 0–100 and mapped to an x scale of 0–1, so a health of 40 gives a bar
		// at 0.4 of full width.
		health_inner_bar.transform.localScale = new Vector3(PreferenceManager.getPlayerHealth() / 100f , 1, 1);

	}
	void Start()
	{
		if (overlay != null)
		{
			overlay.SetActive(false);
		}
		if(scores!=null)
		{
			 scores.text=Constant.totalScore+"";  
		}
		if(level!=null)
		{
		     level.text=Constant.CURRENT_LEVEL+"";  
		}
	}

		
	void Update()
	{
	}
	
	public void onBackPressed()
	{
		// Pause and headshot state are reset before leaving, because Constant's static fields
		// carry over into the next scene.
		AdManager.ShowAdmonInterstitial ();
		Constant.isGamePaused = false;
		Constant.isFromPause = true;
		Constant.Current_Scene=Constant.Scenes.LevelSelect;
		Constant.totalHeadShotsCount=0;
		Application.LoadLevel(Constant.SceneNames.Level_Select);
	}
	public void onSoundPressed()
	{
		Constant.handleSound();
		
		// After the toggle, the sound button's sprite follows Constant.isMusicEnabled.
		if (Constant.isMusicEnabled)
		{
			soundBtn.GetComponent<tk2dSprite> ().SetSprite("sound_button");
			
		}
		else
		{
			soundBtn.GetComponent<tk2dSprite> ().SetSprite("sound_off_button");
		}
		
	}
	public void onMusicPressed()
	{
		Constant.pauseMenuMusic (true);
		
		// After the toggle, the music button's sprite follows Constant.isMenuMusicEnabled.
		if (Constant.isMenuMusicEnabled)
		{
			 musicBtn.GetComponent<tk2dSprite> ().SetSprite("music_button");
			
		}
		else
		{
			 musicBtn.GetComponent<tk2dSprite> ().SetSprite("music_off_button");
		}
		
	}

	public void onResumePressed()
	{

		// Needs an active object named "btnFire" in the scene; Find returns null otherwise, and
		// this line would throw.
		GameObject.Find ("btnFire").transform.collider.enabled = true;
		Constant.Current_Scene=Constant.Scenes.Gameplay;
		Constant.isGamePaused = false;
		if (gameObject != null)
		{
			gameObject.SetActive(false);
		}
		GameObject.Find("HUD").GetComponent<HUDScript>().resumeEnemyMovement();
	}

	public void onUpgradePressed()
	{
		Application.LoadLevel(Constant.SceneNames.UpgradeScene);
	}


	public void onResumePressedFromStore()
	{
		Constant.Current_Scene=Constant.Scenes.Gameplay;
		pauseButton.SetActive(true);
		Constant.isGamePaused = false;
		// Reloads the level by a built name, so episode 2, level 7 loads "ep2lvl7".
		Application.LoadLevel("ep"+Constant.CURRENT_EPISODE+"lvl"+Constant.CURRENT_LEVEL);
	
	}

	public void onRetryPressed()
	{
		Constant.totalHeadShotsCount=0;
		// Retry builds the name without the episode, so level 7 loads "lvl7".
		Application.LoadLevel("lvl"+Constant.CURRENT_LEVEL);
	}
	public void onRefillHealthPressed()
	{
	    GameObject.Find("HUD").GetComponent<HUDScript>().onRefillHealthPressed();
	}

	public void AirstrikePurchased () {
		isAirstrikePerformed = true;
		onResumePressed();
		// The strike fires one second after play resumes; Invoke finds launchStrike by its string
		// name, so renaming that method stops the strike without any error.
		Invoke("launchStrike", 1);
	}
	public void launchStrike () {
		airstrike.launchStrike();
	}
	public void refillBullets()
	{
		Constant.isBulletsRefilled = true;
		// Refill sets a fixed count of 5 and shows it as "x5" in the object named txtBullets.
		Constant.totalBullets = 5;
		TextMesh tMesh=  GameObject.Find("txtBullets").GetComponent<TextMesh>();
		tMesh.text = "x"+Constant.totalBullets;
		Debug.Log("Going to update text from refillbullets pause script. total bullets are : " + Constant.totalBullets);
		onResumePressed();
	}

}
