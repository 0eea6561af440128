/*
 * Persistent app-level object that handles the Android back key by stepping back through
 * Constant.Current_Scene, sets up ads at start, and tells the FuelPushServiceHandler when the app
 * pauses, resumes or quits. Each back press sets Current_Scene to the destination before loading a
 * scene or calling a HUD, pause or in-app handler, so the next press starts from there. Start and
 * the pause and quit callbacks all look up the object tagged FuelServiceManager and expect it to
 * exist.
 */
using UnityEngine;

public class GameState : MonoBehaviour {

	bool doneInit;
	
	/// <summary>
	/// Together with doneInit this shows the resume ad on every other resume: the first resume
	/// after init shows it and sets true, the next only sets false.
	/// </summary>
	private bool shownOnce = false;

	private bool isTouchEnabled = true;
	
	public float EXIT_TIME = 1.5f;
	
	void Awake()
	{

	}
	
	// Use this for initialization
	void Start () {
		
		DontDestroyOnLoad(gameObject);
		
		if(Application.platform == RuntimePlatform.Android){
			print("Look for android");
			// Calling the pause handler by hand on Android uses up the doneInit first call, so no
			// ad appears at start; it also calls AppResume, which Start then calls again below.
			OnApplicationPause(false);
		}
		AdManager.RequestAdmobBanner();
		AdManager.initTapJoy();
		GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume();
	}

	private void unlockLEvel()
	{
		for (int i = 0; i < 20; i++) {
			PreferenceManager.SetIsLevelComplete(1,(i+1), true);		
		}
	}	
	void Update () 
	{	
		// GetKeyUp is true only in the frame the key is released, so the check has to run every
		// frame.
		onBackPressed();
	}
	public bool TouchEnabled{
		get {
			return isTouchEnabled;
		}
		set {
			isTouchEnabled = value;
		}
	}
	public void onBackPressed()
	{
		// On Android, Unity reports the back button as KeyCode.Escape.
		if((Application.platform == RuntimePlatform.Android) && Input.GetKeyUp(KeyCode.Escape))
		{
			switch(Constant.Current_Scene)
			{
			case Constant.Scenes.MainMenu:
				Application.Quit();
				break;
			case Constant.Scenes.LevelSelect:
				Constant.Current_Scene = Constant.Scenes.MainMenu;
				Application.LoadLevel(Constant.SceneNames.MainMenu);
				break;
			case Constant.Scenes.UpgradeScene:
				Constant.Current_Scene = Constant.Scenes.LevelSelect;
				Application.LoadLevel(Constant.SceneNames.Level_Select);
				break;
			case Constant.Scenes.Gameplay:
				// Current_Scene becomes GamePause before the HUD pauses, so the next back press
				// takes the GamePause case and resumes.
				Constant.Current_Scene = Constant.Scenes.GamePause;
				Debug.Log("in game play");
				if(GameObject.FindGameObjectWithTag("HUD")!=null)
				{
					GameObject objPause = GameObject.FindGameObjectWithTag("HUD").gameObject;
					if(objPause)
					{
						objPause.GetComponent<HUDScript>().onPausePressed();
					}
					else
					{

					}
				}
				break;
			case Constant.Scenes.LevelFail:
				Constant.Current_Scene = Constant.Scenes.LevelSelect;
				Application.LoadLevel(Constant.SceneNames.Level_Select);
				break;
			case Constant.Scenes.LevelComplete:
				Constant.Current_Scene = Constant.Scenes.LevelSelect;
				Application.LoadLevel(Constant.SceneNames.Level_Select);
				break;
			case Constant.Scenes.StoreGunScene:
				// Leaving the gun store loads no scene; the HUD handler returns to play.
				Constant.Current_Scene = Constant.Scenes.Gameplay;
				if(GameObject.FindGameObjectWithTag("HUD")!=null)
				{
					GameObject objHUD = GameObject.FindGameObjectWithTag("HUD").gameObject;
					if(objHUD)
					{
						objHUD.GetComponent<HUDScript>().BackPressedInLevelPlay();
					}
				}
				break;
			case Constant.Scenes.Store:
				Constant.Current_Scene = Constant.Scenes.UpgradeScene;
				Application.LoadLevel(Constant.SceneNames.UpgradeScene);
				break;
			case Constant.Scenes.GamePause:
				Debug.Log("in game GamePause");
				Constant.Current_Scene = Constant.Scenes.Gameplay;
				Debug.Log("pause panel");
				if(GameObject.FindGameObjectWithTag("PausePanel")!=null)
				{
					GameObject objPanel = GameObject.FindGameObjectWithTag("PausePanel").gameObject;
					if(objPanel)
					{
						objPanel.GetComponent<PauseScript>().onResumePressed();
					}
				}
				break;
			case Constant.Scenes.BuyCash:
				// Both in-app cases hide their panel and deactivate InAppPanel; GameObject.Find
				// only finds active objects, so once it is inactive the lookup returns null.
				Constant.Current_Scene = Constant.Scenes.Store;
				if(GameObject.Find("InAppPanel")!=null)
				{
					GameObject objPanel = GameObject.Find("InAppPanel").gameObject;
					if(objPanel)
					{
						objPanel.GetComponent<InAppScreenHandler>().hideCashPanel();
						objPanel.SetActive(false);
					}
					else
					{
						
					}
				}
				break;
			case Constant.Scenes.BuyGold:
				Constant.Current_Scene = Constant.Scenes.Store;
				if(GameObject.Find("InAppPanel")!=null)
				{
					GameObject objPanel = GameObject.Find("InAppPanel").gameObject;
					if(objPanel)
					{
						objPanel.GetComponent<InAppScreenHandler>().hideGoldPanel();
						objPanel.SetActive(false);
					}
					else
					{
						
					}
				}
				break;
			
			// Any other scene goes to the main menu without updating Current_Scene.
			default:
				Debug.Log("in game default");
				Application.LoadLevel(Constant.SceneNames.MainMenu);
				break;
			}
		}
	}

	
	void OnApplicationPause(bool pauseStatus)
	{
		if (!doneInit)
		{
			doneInit = true;
		}
		else if (pauseStatus == false)
		{       
			if (!shownOnce)
			{
				shownOnce = true;
				AdManager.ShowPHContent ("game_resume");
			}
			else
			{
				shownOnce = false;
			}
		}
		// Each pause reports FuelManager.getTimeToFill() to the fuel service handler and each
		// resume calls AppResume, independent of the ad logic above.
		if(pauseStatus)
		{
			GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppExit(FuelManager.getTimeToFill());
		}else
		{
			GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume();
		}
		
		
	}
	
	/// <summary>
	/// Quitting reports the fill time the same way as a pause.
	/// </summary>
	void OnApplicationQuit()
	{
		Debug.Log("in game OnApplicationQuit");
		GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppExit(FuelManager.getTimeToFill());
	}
	public void exitApp()
	{
		Application.Quit();
	}


}
