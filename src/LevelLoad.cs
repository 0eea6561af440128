/*
 * Runs the level-select screen. Start marks each completed level of the current episode with its
 * numbered sprite and filled star slots, and startAnimation picks one of three pages (LevelUpTo10,
 * 20, 30) from episode 1 progress. In Update, a horizontal swipe of more than 100 pixels pages
 * forward or back with iTween. current (1–3) tracks the shown page and down (0–2) the forward
 * steps. isAnimationComplete blocks input from the start of each slide until DoneAnimation runs.
 */
using UnityEngine;
public class LevelLoad : MonoBehaviour
{
	private GameObject LeveltoUnlock;
	
	public GameObject LevelUpTo30;
	public GameObject LevelUpTo20;
	public GameObject LevelUpTo10;
	public GameObject nextButton;
	public GameObject backButton;
	
	
	public GameObject[] Levels;
	private GameObject LevelHud;
	
	/// <summary>
	/// Length in seconds of each page slide.
	/// </summary>
	float DOOR_OPEN_CLOSE_TIME = 0.1f;

	/// <summary>
	/// The page shown, from 1 to 3; UpButtonPressed acts only on 2 and 3.
	/// </summary>
	int current = 1 ;

	float startPos;

	private int down;
 	private int up;
	bool isAnimationComplete = true;

	Vector3 Pos10;
	Vector3 Pos20;
	Vector3 Pos30;

	void Start ()
	{
		Constant.Current_Scene = Constant.Scenes.LevelSelect;

		StartCoroutine(startAnimation());

		// Levels needs at least LEVELS_MADE entries. Child 0 of each level is left alone and
		// children 1–3 are star slots; the first level_star of them get sprite ids 6, 7 and 8.
		for (int i = 0; i < Constant.LEVELS_MADE; i++)
		{
			
			if (PreferenceManager.GetIsLevelComplete(Constant.CURRENT_EPISODE, (i + 1)))
			{

				// Change Level Look
				Levels[i].GetComponent<tk2dSprite>().SetSprite((i + 1).ToString());
				int level_star = PreferenceManager.getLevelStars(Constant.CURRENT_EPISODE, (i + 1));

				for (int j = 1; j <= 3; j++)
				{
					Levels[i].transform.GetChild(j).gameObject.SetActive (true);
					if (j <= level_star)
					{
						Levels[i].transform.GetChild(j).gameObject.GetComponent<tk2dSprite>().spriteId =  5+j;
					}
				}
				
				
			}
		}

		// startAnimation has already run up to its first wait, so these lines overwrite any Pos10
		// it set without waiting; only its first branch, which waits a frame, assigns Pos10 after
		// this.
		Pos10 = LevelUpTo10.transform.position;
		Pos20 = LevelUpTo20.transform.position;
		Pos30 = LevelUpTo30.transform.position;

	}

	System.Collections.IEnumerator startAnimation ()
	{
		// Level 1 marked complete but not level 11 gives page 1. Otherwise, level 10 marked but
		// not 21 gives page 2 with one forward step counted. Every other case gives page 3 with
		// two steps.
		if (PreferenceManager.GetIsLevelComplete(1, 1) && !PreferenceManager.GetIsLevelComplete(1, 11))
		{
			LevelUpTo20.SetActive(false);
			LevelUpTo10.SetActive(true);
			LevelUpTo30.SetActive(false);
			yield return new WaitForSeconds(0);
			
			Pos10 = LevelUpTo10.transform.position;
		}
		else if (PreferenceManager.GetIsLevelComplete(1, 10) && !PreferenceManager.GetIsLevelComplete(1, 21))
		{
			LevelUpTo20.SetActive(true);
			LevelUpTo10.SetActive(false);
			LevelUpTo30.SetActive(false);
			down = 1;
			current =2;

			Pos10 = LevelUpTo20.transform.position;
		}
		else 
		{
			LevelUpTo30.SetActive(true);
			LevelUpTo10.SetActive(false);
			LevelUpTo20.SetActive(false);
			down = 2;
			current =3;

			Pos10 = LevelUpTo30.transform.position;
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// DoneAnimation sets this back to true when a slide finishes.
		if (!isAnimationComplete)
		{
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			startPos = Input.mousePosition.x;



		}
		else if (Input.GetMouseButtonUp(0))
		{
			// A release more than 100 pixels right of the press pages back; more than 100 pixels
			// left pages forward; smaller moves do nothing.
			float dir = Input.mousePosition.x - startPos;
			if (dir > 100)
			{
				UpButtonPressed();
			}
			else if (dir < -100)
			{
				DownButtonPressed();
			}
		}
		else
		{

		}

	}

	private void LevelButtonPress ()
	{

		RaycastHit hitInfo;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
		{
			Debug.Log(hitInfo.collider.name);
		}


		string name = hitInfo.collider.name;
		// Level colliders must be named with their plain number, because int.Parse throws on any
		// other name.
		int level = int.Parse(name);

		if (PreferenceManager.GetIsLevelComplete(Constant.CURRENT_EPISODE, level))
		{

			// Update Level
			Constant.CURRENT_LEVEL = level;
			Constant.isLevelSelected = true;
			Application.LoadLevel(Constant.SceneNames.UpgradeScene);
		}
	}

	/// <summary>
	/// down is clamped to 0..2. Going past 2 sets last, so no slide runs. Starting on page 1 with
	/// down 0, down becomes 1, page 1 slides left, page 2 shows and current becomes 2.
	/// </summary>
	private void DownButtonPressed ()
	{
		if (down < 0)
		{
			down = 0;
		}

		bool last = false;

		down = down + 1;
		if (down > 2)
		{
			down = 2;
			last = true;
		}

		if (down == 1)
		{
			LevelUpTo10.SetActive(false);
			LevelUpTo20.SetActive(false);
			LevelUpTo30.SetActive(false);

			isAnimationComplete = false;
			// The page slides off while still shown; DoneAnimation hides it.
			LevelUpTo10.SetActive(true);
			iTween.MoveTo(LevelUpTo10, iTween.Hash("position", new Vector3(-779.5649f, 0, -5.56f), "islocal", true, "time", DOOR_OPEN_CLOSE_TIME, "oncomplete", "DoneAnimation",
				"oncompletetarget", this.gameObject, "oncompleteparams", LevelUpTo10));
			LevelUpTo20.SetActive(true);

			current = current + 1;



			
		}

		if (down == 2 && !last)
		{
			LevelUpTo10.SetActive(false);
			LevelUpTo20.SetActive(false);
			LevelUpTo30.SetActive(false);

			isAnimationComplete = false;
			// The page slides off while still shown; DoneAnimation hides it.
			LevelUpTo20.SetActive(true);
			iTween.MoveTo(LevelUpTo20, iTween.Hash("position", new Vector3(-779.5649f, 0, -5.56f), "islocal", true, "time", DOOR_OPEN_CLOSE_TIME, "oncomplete", "DoneAnimation",
				"oncompletetarget", this.gameObject, "oncompleteparams", LevelUpTo20));
			LevelUpTo30.SetActive(true);

			current = current + 1;
		}

		if (current > 3)
		{
			current = 3;
		}
	}

	private void UpButtonPressed ()
	{

		// Undoes one forward step. Page 2 slides right and page 1 shows; page 3 slides right and
		// page 2 shows; page 1 does nothing. current and down both drop by one.
		switch (current)
		{

			case 2:


				LevelUpTo10.SetActive(false);
				LevelUpTo20.SetActive(false);
				LevelUpTo30.SetActive(false);

				isAnimationComplete = false;
				// The page slides off while still shown; DoneAnimation hides it.
				LevelUpTo20.SetActive(true);
			iTween.MoveTo(LevelUpTo20, iTween.Hash("position", new Vector3(779.5649f, 0, -5.56f), "islocal", true, "time", DOOR_OPEN_CLOSE_TIME, "oncomplete", "DoneAnimation",
					"oncompletetarget", this.gameObject, "oncompleteparams", LevelUpTo20));
				LevelUpTo10.SetActive(true);
				current = current - 1;

				down--;
				break;

			case 3:

				LevelUpTo10.SetActive(false);
				LevelUpTo20.SetActive(false);
				LevelUpTo30.SetActive(false);
				
				isAnimationComplete = false;
				// The page slides off while still shown; DoneAnimation hides it.
				LevelUpTo30.SetActive(true);
			iTween.MoveTo(LevelUpTo30, iTween.Hash("position", new Vector3(779.5649f, 0, -5.56f), "islocal", true, "time", DOOR_OPEN_CLOSE_TIME, "oncomplete", "DoneAnimation",
					"oncompletetarget", this.gameObject, "oncompleteparams", LevelUpTo30));
				LevelUpTo20.SetActive(true);
				current = current - 1;
				
				down--;
				break;

		}


	}

	/// <summary>
	/// In is the page that slid off. It is hidden and returned to Pos10, so it shows in place when
	/// made active again.
	/// </summary>
	void DoneAnimation (GameObject In)
	{
		isAnimationComplete = true;
		In.SetActive(false);
		In.transform.position = Pos10;
		backButton.transform.collider.enabled = true;
		nextButton.transform.collider.enabled = true;
		
	}

	private void BackButtonPressed ()
	{

		Constant.Current_Scene = Constant.Scenes.MainMenu;
		Application.LoadLevel(Constant.SceneNames.MainMenu);
	}
}
