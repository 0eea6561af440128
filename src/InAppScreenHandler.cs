/*
 * Runs the store screen. On start it clears Constant.fromStoreToGamePlay, logs an analytics event
 * and finds the scene's InAppHandler. It then refreshes the top bar, shows the main container with
 * both purchase panels hidden, and plays an intro slide. Purchase results arrive as static
 * InAppHandler events, which OnEnable subscribes to and OnDisable removes. The cash and gold
 * panels each swap places with the main container by sliding in from 800 units to the right.
 * Constant.Current_Scene records which view is showing, and the back button brings the banner back
 * and loads level select.
 */
using UnityEngine;
using System.Collections;

public class InAppScreenHandler : MonoBehaviour {
	[SerializeField] private GameObject CashPanel;
	[SerializeField] private GameObject GoldPanel;
	[SerializeField] private GameObject MainContainer;
	[SerializeField] private GameObject TopBar;
	
	/// <summary>
	/// Set in Start from the object named "InAppHandler"; restorePurchase and removeADs call
	/// through it, so that object must exist in the store scene.
	/// </summary>
	InAppHandler inapp;
	// Use this for initialization
	void Start () {
		Constant.fromStoreToGamePlay = false;
		StartCoroutine(startAnimation());
		EventLogManager.logGAEvents("Level" + Constant.CURRENT_LEVEL + ":Store");
		inapp = GameObject.Find("InAppHandler").GetComponent<InAppHandler>();
		Constant.Current_Scene = Constant.Scenes.Store;
		InAppHandler.initialize ();
		// Fills the top bar once on entry, before any purchase event has arrived.
		reloadCash();
		// Whatever the scene was saved with, the store opens on the main container with both
		// panels closed.
		MainContainer.SetActive(true);
		CashPanel.SetActive(false);
		GoldPanel.SetActive(false);
		AdManager.ShowPHContent ("store_open");
	}
	
	IEnumerator startAnimation(){
		// Offsets the bar 250 left and 300 up, then the tween moves it back by the same amounts
		// over one second; a bar at (0,0) starts at (-250,300) and ends at (0,0). The z value
		// comes from localPosition, not the world position.
		TopBar.transform.position = new Vector3(TopBar.transform.position.x - 250, TopBar.transform.position.y + 300, TopBar.transform.localPosition.z);
		iTween.MoveTo(TopBar, new Vector3(TopBar.transform.position.x + 250, TopBar.transform.position.y - 300, TopBar.transform.localPosition.z), 1);
		yield return new WaitForSeconds(1);
		// Runs only after the bar has settled, sliding the container 850 left over one second, so
		// its scene position sits 850 right of where it is shown.
		iTween.MoveTo(MainContainer, new Vector3(MainContainer.transform.position.x - 850, MainContainer.transform.position.y, MainContainer.transform.position.z), 1);
		yield return new WaitForSeconds(1);
	}
	
	void OnEnable () {
	    // These events are static, so they outlive this object; the matching removals in OnDisable
	    // stop a disabled or destroyed store from still receiving purchase callbacks.
	    InAppHandler.AdStatusRecieved += AdStatus;
		InAppHandler.CashPurchased += updateCash;
		InAppHandler.GoldPurchased += updateGold;
  	}
	void OnDisable () {
	    InAppHandler.AdStatusRecieved -= AdStatus;
		InAppHandler.CashPurchased -= updateCash;
		InAppHandler.GoldPurchased -= updateGold;
	}
	void updateCash(int c) {
		print ("cash bought"+c);
		reloadCash();
	}
	void updateGold(int c) {
		print ("cash bought"+c);
		reloadGold();
	}
	void reloadGold ()
	{
		// Both reloads refresh the same top bar, found by the name "TopBar" rather than through
		// the serialized TopBar field.
		GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
	}
	void reloadCash ()
	{
		GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
	}
	void AdStatus(bool status) {
		print ("Ad Status = "+status);
		// True means ad removal went through, so the flag is set and the banner hidden; false is
		// only logged.
		if (status) {
			AdManager.AdsRemoved = true;
			AdManager.hideAdmob();
			
		}
	}
	void FreeGoldBtn () {
		
	}
	void restorePurchase() {
		inapp.restorePurchase();
	}
	void showCashPanel () {
		StartCoroutine(ShowCashPanelAnim());		
	}
	IEnumerator ShowCashPanelAnim () {
		Constant.Current_Scene = Constant.Scenes.BuyCash;
		// The main container is turned off before the panel appears, so the two views never show
		// at once.
		MainContainer.SetActive(false);
		CashPanel.SetActive(true);
		// Pushes the panel 800 right, then tweens it back 800 over one second, so it slides in to
		// the spot it was saved at.
		CashPanel.transform.position = new Vector3(CashPanel.transform.position.x + 800, CashPanel.transform.position.y, CashPanel.transform.localPosition.z);
		iTween.MoveTo(CashPanel, new Vector3(CashPanel.transform.position.x - 800, CashPanel.transform.position.y, CashPanel.transform.localPosition.z), 1);
		yield return new WaitForSeconds(1);
	}
	
	public void hideCashPanel () {
		StartCoroutine(HideCashPanelAnim());	
	}
	IEnumerator HideCashPanelAnim () {
		Constant.Current_Scene = Constant.Scenes.Store;
		CashPanel.SetActive(false);
		
		MainContainer.SetActive(true);
		// The same 800-unit slide is used for the main container when a panel closes.
		MainContainer.transform.position = new Vector3(MainContainer.transform.position.x + 800, MainContainer.transform.position.y, MainContainer.transform.localPosition.z);
		iTween.MoveTo(MainContainer, new Vector3(MainContainer.transform.position.x - 800, MainContainer.transform.position.y, MainContainer.transform.localPosition.z), 1);
		yield return new WaitForSeconds(1);
	}


	
	void showGoldPanel () {

		
		StartCoroutine(ShowGoldPanelAnim());	
	
	}
	IEnumerator ShowGoldPanelAnim () {
		Constant.Current_Scene = Constant.Scenes.BuyGold;
		MainContainer.SetActive(false);
		GoldPanel.SetActive(true);
		GoldPanel.transform.position = new Vector3(GoldPanel.transform.position.x + 800, GoldPanel.transform.position.y, GoldPanel.transform.localPosition.z);
		iTween.MoveTo(GoldPanel, new Vector3(GoldPanel.transform.position.x - 800, GoldPanel.transform.position.y, GoldPanel.transform.localPosition.z), 1);
		yield return new WaitForSeconds(1);
	}
	IEnumerator HideGoldPaneAnim () {
		Constant.Current_Scene = Constant.Scenes.Store;
		GoldPanel.SetActive(false);
		
		MainContainer.SetActive(true);
		MainContainer.transform.position = new Vector3(MainContainer.transform.position.x + 800, MainContainer.transform.position.y, MainContainer.transform.localPosition.z);
		iTween.MoveTo(MainContainer, new Vector3(MainContainer.transform.position.x - 800, MainContainer.transform.position.y, MainContainer.transform.localPosition.z), 1);
		yield return new WaitForSeconds(1);
		
	}
	public void hideGoldPanel () {
		StartCoroutine(HideGoldPaneAnim());	
		
	}
	void removeADs () {
		EventLogManager.logGAEvents("Level" + Constant.CURRENT_LEVEL + ":IAP");
		inapp.Purchase_AdRemoval ();
	}
	void resetAds () {
	}
	public void BackButtonPressed () {
		// Scene state is set before the load, so scripts in level select see LevelSelect from
		// their first frame.
		Constant.Current_Scene = Constant.Scenes.LevelSelect;
		AdManager.showAdmob();
		Application.LoadLevel(Constant.SceneNames.Level_Select);

	}
}
