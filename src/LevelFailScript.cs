/*
 * Drives the level-fail screen. Start records the scene and calls animateGameObjects, which logs a
 * failure event and starts a coroutine that reveals four labels in turn. Each label counts up from
 * 0 over 0.8 s, and ads follow the last one. Only the second label gets a live value,
 * Constant.killCount; the other three read fields left at their default 0. Back clears the pause
 * flag and loads MainMenu.
 */
using UnityEngine;
using System.Collections;

public class LevelFailScript : MonoBehaviour
{
	
	private int  tempEpi;
	private int  tempLevel;

	[SerializeField]
	private TextMesh missionBonusText;
	[SerializeField]
	private TextMesh timeBonusText;
	[SerializeField]
	private TextMesh headShotsText;
	[SerializeField]
	private TextMesh multikillsText;
	
	private int levelStars;
	
	private int missionBnus;
	private int timeBonus;
	private int headShots;
	private int multikills;
	
	
	private  GameObject pauseButton;
	
	// Use this for initialization
	void Start ()
	{

		Constant.Current_Scene = Constant.Scenes.LevelFail;
		animateGameObjects();
	}

	void Update ()
	{

	}

	private IEnumerator setTextMeshValues ()
	{

		missionBonusText.gameObject.SetActive(true);
		iTween.ScaleTo(missionBonusText.gameObject, new Vector3(1, 1, 1), 0.8f);
		Constant.AnimateText(this, missionBonusText, 0, missionBnus, 0.8f);

		yield return new WaitForSeconds(0.8f);

		timeBonusText.gameObject.SetActive(true);
		iTween.ScaleTo(timeBonusText.gameObject, new Vector3(1, 1, 1), 0.8f);
		Constant.AnimateText(this, timeBonusText, 0, Constant.killCount, 0.8f);

		yield return new WaitForSeconds(0.8f);

		headShotsText.gameObject.SetActive(true);
		iTween.ScaleTo(headShotsText.gameObject, new Vector3(1, 1, 1), 0.8f);
		Constant.AnimateText(this, headShotsText, 0, headShots, 0.8f);

		yield return new WaitForSeconds(0.8f);

		multikillsText.gameObject.SetActive(true);
		iTween.ScaleTo(multikillsText.gameObject, new Vector3(1, 1, 1), 0.8f);
		Constant.AnimateText(this, multikillsText, 0, multikills, 0.8f);

		yield return new WaitForSeconds(0.8f);

		// Show PH Ads and Chart Booster Ads
		AdManager.ShowPHContent("level_complete");
		AdManager.showChartBoost();
	}

	public void animateGameObjects ()
	{
		EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+":Failure");
		StartCoroutine(setTextMeshValues());
	}

	public void onBackPressed ()
	{
		AdManager.ShowAdmonInterstitial();
		// Constant is static and keeps its values across scene loads, so the pause flag must be
		// reset here.
		Constant.isGamePaused = false;
		Application.LoadLevel("MainMenu");
	}

	private int GetCashForRemaingTime (float time)
	{
		// The cast applies to time before the multiply, so 7.8 gives 70.
		return (int)time * 10;
	}

	public void onRetryPressed ()
	{
		// Loads a scene named lvl plus the level, for example lvl7; the episode is not part of
		// this name.
		Application.LoadLevel("lvl" + Constant.CURRENT_LEVEL);
		
	}
}
