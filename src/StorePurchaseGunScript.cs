/*
 * Runs the gun store and upgrade screen. Start reads saved gold, health, owned guns and powers and
 * tutorial flags from PreferenceManager, marks owned guns, selects the harpoon and decides which
 * upgrade buttons respond. Each gun click handler stores the choice in gunType and shows its
 * price, then ShowBuyOrUpgradePanel opens the purchase panel when the saved gun value is "NO" and
 * the upgrade panel otherwise. Buying runs through BuyAndUpgradeGunButtonAction, a per-gun price
 * check and purchaseGunAndUpdateText, and upgrades go to UpgradeGunDataScript and grey out at
 * level 3. The Next button checks health and fuel before loading the level scene.
 */
using UnityEngine;
using System.Collections;
using System;


/// <summary>
/// Component for the upgrade scene. It holds the scene objects it toggles and the selected gun, and
/// reads and writes player progress through PreferenceManager.
/// </summary>
public class StorePurchaseGunScript : MonoBehaviour
{	
	
	/// <summary>
	/// Sprite shown on the purchase panel. ShowBuyOrUpgradePanel swaps its tk2d sprite index for
	/// each gun.
	/// </summary>
	public GameObject GunImage;

	/// <summary>
	/// Gun slot objects. The code looks up their children by name with FindChild: "tik",
	/// "equipped", "overlay" and, for ShotGuns, Assault, SubMachine and Pistol, "gunBubble". A
	/// missing child makes the following gameObject access throw.
	/// </summary>
	public GameObject Harpoon;
	public GameObject Pistol;
	public GameObject SubMachine;
	public GameObject Assault;
	public GameObject ShotGuns;

	public GameObject AutomaticShotGun;

	public GameObject Panel;
	public GameObject PurchaseEnergyDialog;
	public GameObject RefillHealthBox;

	public TextMesh totalCashText;				
	public TextMesh GunPrice;
	public GameObject PurchasePanel;
	public TextMesh gunName;
	public TextMesh gunDetails;
	public GameObject UpgradePanel;						
	
	public GameObject DialogPanel, NextButton;
	public TextMesh DialogPanelText;

	public GameObject overly_shield,overlay_mine;

	/// <summary>
	/// Buttons whose collider enabled state decides whether they can be pressed. The tutorial steps
	/// and updateMaxButton both switch these colliders.
	/// </summary>
	public GameObject GunBuyButton,attackBtn,AmmoBtn,ReloadBtn,nextButton,refillHealthButton,TutorialButton;


	/// <summary>
	/// Points at the same array as Constant.GunsPrice from Start on. The click and purchase methods
	/// index it as 0 Harpoon, 1 Pistol, 2 SubMachineGun, 3 AssaultRifle, 4 ShotGun and 5
	/// AutomaticShotGun.
	/// </summary>
	private int[] GunsPrice;
	/// <summary>
	/// In-memory gold, read once in Start. Purchases subtract the same amount here and from saved
	/// gold so the two stay equal, and the price checks compare against this value.
	/// </summary>
	private int totalCash;

	/// <summary>
	/// The gun currently selected. Every click handler sets it before ShowBuyOrUpgradePanel, and
	/// the upgrade and buy actions read it.
	/// </summary>
	public Constant.Gun gunType;	
	public GameObject RefillHealthPanel;

	/// <summary>
	/// Order matters. GunsPrice and totalCash must be set before HarpoonGunClicked, which reads
	/// GunsPrice[0], and the tutorial block must run last so its collider locks override the ones
	/// updateMaxButton sets.
	/// </summary>
	void Start(){
		// Pulses the bubble of an affordable gun only from level 3 on.
		if(Constant.CURRENT_LEVEL > 2){
			animateNextPurchaseableGun();
		}
		TutorialButton.SetActive(false);
		// The refill button is shown only while health is below 100.
		if (PreferenceManager.getPlayerHealth () < 100) {
			refillHealthButton.SetActive(true);
		}else{
			refillHealthButton.SetActive(false);
		}
		// Starts the background music only when a BGMusic object exists and its audio is not
		// already playing.
		if(GameObject.Find("BGMusic")!=null)
			if(!GameObject.Find("BGMusic").GetComponent<BGAudio>().audio.isPlaying)
				GameObject.Find("BGMusic").GetComponent<BGAudio>().PlayGameMusic();																							  
		StartCoroutine(startAnimation());
		GunsPrice = Constant.GunsPrice;
		EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+":Upgrade");
		// The flag is used once. It is cleared here so the Next button is shown only on the first
		// entry after a level is picked.
		if(Constant.isLevelSelected){
			Constant.isLevelSelected=false;
			NextButton.SetActive(true);
		}
		Constant.Current_Scene = Constant.Scenes.UpgradeScene;
		totalCash = PreferenceManager.GetGameGold ();
		enablePurchasedGuns ();
		enablePurchasedPowers ();
		// The harpoon is always the default selection on entry. It is chosen before the tutorial
		// state below, so updateMaxButton does not open the buttons that the tutorial locks.
		HarpoonGunClicked();
		// There are three tutorial states. If tutorial 1 has not played, Next pulses and only the
		// tutorial button stays active. If step -1 has not played, Next is locked and only
		// attackBtn stays clickable and pulsing. Otherwise every upgrade button is clickable.
		if(!PreferenceManager.getHasTutorialPlayed(1)){
			NextButton.transform.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
			GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().tutorialPanel.SetActive(false);
			disableAllColliders();
		}else if(!PreferenceManager.getHasTutorialPlayed(-1)){
			// Next stays locked until the reload step of the tutorial switches its collider back
			// on.
			NextButton.transform.collider.enabled = false;
			disableColliders(AmmoBtn,ReloadBtn,attackBtn);
			GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().tutorialPanel.SetActive(true);
		}else{
			enableAllColliders();
			GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().tutorialPanel.SetActive(false);
		}
	}
	/// <summary>
	/// The harpoon is saved as purchased and made the equipped gun on every entry, so
	/// selectedGunName is reset to the harpoon here. For the other guns, any saved value other than
	/// "NO" counts as owned, and that gun's lock overlay is hidden.
	/// </summary>
	private void enablePurchasedGuns(){		
		PreferenceManager.setPurchasedGunItem(Constant.Gun.HarpoonGun);		
		Constant.selectedGunName=Constant.Gun.HarpoonGun.ToString();
		Harpoon.transform.FindChild("tik").gameObject.SetActive(true);
		Harpoon.transform.FindChild("equipped").gameObject.SetActive(true);
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.Pistol).Equals("NO")){
			Pistol.transform.FindChild("overlay").gameObject.SetActive(false);
		}
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.ShotGun).Equals("NO")){
			ShotGuns.transform.FindChild("overlay").gameObject.SetActive(false);
		}
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.SubMachineGun).Equals("NO")){
			SubMachine.transform.FindChild("overlay").gameObject.SetActive(false);
		}
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.AssaultRifle).Equals("NO")){
			Assault.transform.FindChild("overlay").gameObject.SetActive(false);
		}
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.AutomaticShotGun).Equals("NO")){
			AutomaticShotGun.transform.FindChild("overlay").gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// The power overlays are only switched on here, for powers whose saved value is "NO". For
	/// owned powers they keep whatever state the scene gives them.
	/// </summary>
	private void enablePurchasedPowers(){
		if(PreferenceManager.getPurchasedPowerItem(Constant.Powers.Shield).Equals("NO")){
			overly_shield.SetActive(true);
		}	
		if(PreferenceManager.getPurchasedPowerItem(Constant.Powers.Mine).Equals("NO")){
			overlay_mine.SetActive(true);
		}
	}
	/// <summary>
	/// Turns on the tutorial button and its collider and locks the three upgrade buttons. The Next
	/// button is not touched.
	/// </summary>
	private void disableAllColliders(){
		TutorialButton.SetActive(true);
		TutorialButton.transform.collider.enabled = true;
		AmmoBtn.transform.collider.enabled = false;
		ReloadBtn.transform.collider.enabled = false;
		attackBtn.transform.collider.enabled = false;
	}
	/// <summary>
	/// Unlocks only the three upgrade buttons. The tutorial button and Next keep their state.
	/// </summary>
	private void enableAllColliders(){
		AmmoBtn.transform.collider.enabled = true;
		ReloadBtn.transform.collider.enabled = true;
		attackBtn.transform.collider.enabled = true;
	}
	/// <summary>
	/// Makes the given gun the only one shown as equipped. It clears all six slots, records the gun
	/// name, shows its tik and equipped markers, hides its overlay and refreshes the upgrade panel
	/// for that gun.
	/// </summary>
	private void hideTiksAndShwEquipped(Constant.Gun gun,GameObject gameObj){
		hideAllTiks();
		Constant.selectedGunName=gun.ToString();
		gameObj.transform.FindChild("tik").gameObject.SetActive(true);
		gameObj.transform.FindChild("equipped").gameObject.SetActive(true);
		gameObj.transform.FindChild("overlay").gameObject.SetActive(false);
		UpgradePanel.GetComponent<UpgradeGunDataScript>().upgradeGunData(gun);
	}
	/// <summary>
	/// Clears the tik and equipped markers on all six slots. Overlays are left as they are.
	/// </summary>
	private void hideAllTiks(){
		Harpoon.transform.FindChild("tik").gameObject.SetActive(false);
		Harpoon.transform.FindChild("equipped").gameObject.SetActive(false);

		Pistol.transform.FindChild("tik").gameObject.SetActive(false);
		Pistol.transform.FindChild("equipped").gameObject.SetActive(false);

		SubMachine.transform.FindChild("tik").gameObject.SetActive(false);
		SubMachine.transform.FindChild("equipped").gameObject.SetActive(false);

		Assault.transform.FindChild("tik").gameObject.SetActive(false);
		Assault.transform.FindChild("equipped").gameObject.SetActive(false);

		ShotGuns.transform.FindChild("tik").gameObject.SetActive(false);
		ShotGuns.transform.FindChild("equipped").gameObject.SetActive(false);

		AutomaticShotGun.transform.FindChild("tik").gameObject.SetActive(false);
		AutomaticShotGun.transform.FindChild("equipped").gameObject.SetActive(false);
	}
	/// <summary>
	/// Returns to the level select scene.
	/// </summary>
	private void BackButtonPressed(){
		Application.LoadLevel(Constant.SceneNames.Level_Select);
	}
	/// <summary>
	/// Closes this script's panels and the special power panels, then opens the refill panel. The
	/// health bar's x scale is health/100, so 40 health gives 0.4.
	/// </summary>
	public void onRefillHealthPressed(){
		hideAllPnales ();
		GameObject.Find ("SpecialPowers").GetComponent<SpecialPowersUpgradeScript> ().hideAllPanels ();
		RefillHealthPanel.SetActive (true);
		GameObject.Find("HealthBar").transform.localScale=new Vector3(PreferenceManager.getPlayerHealth()/100f,1,1);
	}
	/// <summary>
	/// A refill costs 100 coins from GetGameCoins, not gold, and restores health to
	/// Constant.playerTotalHealth. Nothing happens when health is already 100 or more.
	/// </summary>
	public void onRefillPanelHealthPressed(){
		if (PreferenceManager.getPlayerHealth () < 100) {
			if(PreferenceManager.GetGameCoins()>=100){
				PreferenceManager.setPlayerHealth(Constant.playerTotalHealth);
				PreferenceManager.addGameCoins(-100);
				// The HealthBar and TopBar objects are looked up by name and updated only if they
				// exist in the scene.
				if(GameObject.Find("HealthBar")!=null){
					GameObject.Find("HealthBar").transform.localScale=new Vector3(PreferenceManager.getPlayerHealth()/100f,1,1);
				}
				if(GameObject.Find("TopBar")!=null){
					GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
				}
			}else{
				// With fewer than 100 coins the shared dialog opens, and its Yes button leads to
				// the store scene.
				DialogPanelText.text = "It seems you are out of Cash."+Environment.NewLine+"Do you want to buy Cash?";
				DialogPanel.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Slides Panel 802 units to the left over 1 second with iTween and forces z to -1. The wait
	/// that follows has no later steps.
	/// </summary>
	IEnumerator startAnimation(){
		iTween.MoveTo(Panel,new Vector3(Panel.transform.position.x-802f,Panel.transform.position.y,-1),1);
		yield return new WaitForSeconds(1);		
	}
	/// <summary>
	/// Records the store as the current scene before loading it.
	/// </summary>
	public void DialogYesBtnAction(){	
		Constant.Current_Scene = Constant.Scenes.Store;
		Application.LoadLevel(Constant.SceneNames.Store);
	}
	public void DialogNoBtnAction(){
		DialogPanel.SetActive(false);
	}
	/// <summary>
	/// Health is checked before fuel, so at 0 health the refill box opens even if fuel is also
	/// empty. When both checks pass, one fuel use is spent and "lvl" plus the level number is
	/// loaded, so level 4 loads "lvl4".
	/// </summary>
	public void nextbuttonPressed(){
		if (checkIfHealthEnough ()) {
			if(checkIfEnergyEnough ()){					
				FuelManager.UseFuel();
				Constant.fromStoreToGamePlay = true;
				GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
				Application.LoadLevel("lvl" + Constant.CURRENT_LEVEL);
			}else{
				PurchaseEnergyDialog.SetActive(true);
			}
		} else {
			RefillHealthBox.SetActive(true);
		}
	}
	/// <summary>
	/// A fuel value of 0.1 or less counts as empty. For example, 0.1 returns false and 0.11 returns
	/// true.
	/// </summary>
	public bool checkIfEnergyEnough(){
		if (PreferenceManager.getFuelValue () <= 0.1) {					
			return false;
		}
		return true;
	}
	/// <summary>
	/// Energy costs 100 gold. It sets the fuel value to 1 and subtracts 100 from both saved gold
	/// and totalCash.
	/// </summary>
	public void PurchaseEnergyDialogYesBtnAction(){
		if (PreferenceManager.GetGameGold () >= 100) {
					PreferenceManager.addGameGold (-100);
					totalCash = totalCash - 100;
					PreferenceManager.setFuelValue (1);
					PurchaseEnergyDialog.SetActive (false);

					if (GameObject.Find ("HealthBar") != null) {
							GameObject.Find ("HealthBar").transform.localScale = new Vector3 (PreferenceManager.getPlayerHealth () / 100f, 1, 1);
					}
					if (GameObject.Find ("TopBar") != null) {
							GameObject.Find ("TopBar").GetComponent<TopBarScript> ().setGameData ();
					}
				} else {
					// With too little gold, the shared dialog opens without its text being changed
					// here.
					DialogPanel.SetActive (true);
				}
	}
	public void PurchaseEnergyDialogNoBtnAction(){
		PurchaseEnergyDialog.SetActive(false);
	}
	/// <summary>
	/// Health of 0 or less blocks starting the level.
	/// </summary>
	public bool checkIfHealthEnough(){
		if(PreferenceManager.getPlayerHealth()<=0){
			return false;
		}
		return true;
	}
	/// <summary>
	/// onRefillPanelHealthPressed may open the out-of-cash dialog instead of refilling. The refill
	/// box closes either way.
	/// </summary>
	public void RefillHealthDialogYesBtnAction(){
		onRefillPanelHealthPressed ();
		RefillHealthBox.SetActive (false);
	}
	public void RefillHealthDialogNoBtnAction(){
		RefillHealthBox.SetActive (false);
	}
	/// <summary>
	/// Every gun handler follows the same order. It marks the gun equipped if owned, closes the
	/// special power panels, sets gunType, shows the price at the gun's GunsPrice index and then
	/// calls ShowBuyOrUpgradePanel, which reads gunType and so comes last. Only the harpoon handler
	/// also saves its gun as purchased.
	/// </summary>
	private void HarpoonGunClicked(){
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.HarpoonGun).Equals("NO")){			
			hideTiksAndShwEquipped(Constant.Gun.HarpoonGun,Harpoon);
		}
		GameObject.Find("SpecialPowers").GetComponent<SpecialPowersUpgradeScript>().hideAllPanels();
		PreferenceManager.setPurchasedGunItem(Constant.Gun.HarpoonGun);		
		gunType= Constant.Gun.HarpoonGun;
		GunPrice.text=GunsPrice[0].ToString();
		ShowBuyOrUpgradePanel();

		
	}private void PistolGunClicked(){
		// The pistol uses price index 1.
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.Pistol).Equals("NO")){
			hideTiksAndShwEquipped(Constant.Gun.Pistol,Pistol);
		}
		GameObject.Find("SpecialPowers").GetComponent<SpecialPowersUpgradeScript>().hideAllPanels();
		gunType= Constant.Gun.Pistol;
		GunPrice.text=GunsPrice[1].ToString();
		ShowBuyOrUpgradePanel();

	}
	/// <summary>
	/// The submachine gun uses price index 2.
	/// </summary>
	private void SubMachineGunClicked(){
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.SubMachineGun).Equals("NO")){
			hideTiksAndShwEquipped(Constant.Gun.SubMachineGun,SubMachine);

		}
		GameObject.Find("SpecialPowers").GetComponent<SpecialPowersUpgradeScript>().hideAllPanels();
		gunType= Constant.Gun.SubMachineGun;
		GunPrice.text=GunsPrice[2].ToString();
		ShowBuyOrUpgradePanel();

	}
	/// <summary>
	/// The assault rifle uses price index 3.
	/// </summary>
	private void AssaultRifleGunClicked(){
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.AssaultRifle).Equals("NO")){
			hideTiksAndShwEquipped(Constant.Gun.AssaultRifle,Assault);
			
		}
		GameObject.Find("SpecialPowers").GetComponent<SpecialPowersUpgradeScript>().hideAllPanels();
		gunType= Constant.Gun.AssaultRifle;
		GunPrice.text=GunsPrice[3].ToString();

		ShowBuyOrUpgradePanel();

	}
	/// <summary>
	/// The shotgun uses price index 4.
	/// </summary>
	private void ShotGunClicked(){
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.ShotGun).Equals("NO")){
			hideTiksAndShwEquipped(Constant.Gun.ShotGun,ShotGuns);
			
		}
		GameObject.Find("SpecialPowers").GetComponent<SpecialPowersUpgradeScript>().hideAllPanels();
		gunType= Constant.Gun.ShotGun;
		GunPrice.text=GunsPrice[4].ToString();

		ShowBuyOrUpgradePanel();
	}
	/// <summary>
	/// When owned, this gun's markers are set inline instead of through hideTiksAndShwEquipped, so
	/// its overlay is not touched here. ShowBuyOrUpgradePanel still refreshes the upgrade data for
	/// an owned gun. It uses price index 5.
	/// </summary>
	private void AutomaticShotGunClicked(){
		if(!PreferenceManager.getPurchasedGunItem(Constant.Gun.AutomaticShotGun).Equals("NO")){
			hideAllTiks();
			Constant.selectedGunName=Constant.Gun.AutomaticShotGun.ToString();
			AutomaticShotGun.transform.FindChild("tik").gameObject.SetActive(true);
			AutomaticShotGun.transform.FindChild("equipped").gameObject.SetActive(true);
		}
		GameObject.Find("SpecialPowers").GetComponent<SpecialPowersUpgradeScript>().hideAllPanels();
		gunType= Constant.Gun.AutomaticShotGun;
		GunPrice.text=GunsPrice[5].ToString();

		ShowBuyOrUpgradePanel();
	}
	/// <summary>
	/// The refill panel is closed first. A saved value of "NO" shows the purchase panel with this
	/// gun's sprite, name and description, and any other value shows the upgrade panel.
	/// </summary>
	private void ShowBuyOrUpgradePanel(){
		RefillHealthPanel.SetActive (false);
		String gunData = PreferenceManager.getPurchasedGunItem(gunType);
		if(gunData.Equals("NO")){
			UpgradePanel.SetActive(false);

			// The numbers passed to SetSprite are sprite indexes in GunImage's tk2d collection.
			if(gunType.Equals(Constant.Gun.HarpoonGun)){
				GunImage.GetComponent<tk2dSprite>().SetSprite(3);
				gunName.text="Harpoon Gun";
				gunDetails.text ="Spear the fish swamp"+Environment.NewLine+" with harpoon gun";
			}else if(gunType.Equals(Constant.Gun.Pistol)){
				GunImage.GetComponent<tk2dSprite>().SetSprite(25);
				gunName.text="Pistol Gun";
				gunDetails.text ="Shoot fish with better "+Environment.NewLine+" accuracy";
			}else if(gunType.Equals(Constant.Gun.SubMachineGun)){
				GunImage.GetComponent<tk2dSprite>().SetSprite(20);
				gunName.text="Submachine Gun";
				gunDetails.text ="To deal with furious"+Environment.NewLine+"swamps. You need it";
			}else if(gunType.Equals(Constant.Gun.AssaultRifle)){
				GunImage.GetComponent<tk2dSprite>().SetSprite(14);
				gunName.text="Assault Rifle";
				gunDetails.text ="Best fellow when"+Environment.NewLine+"surrounded by danger";
			}else if(gunType.Equals(Constant.Gun.ShotGun)){
				GunImage.GetComponent<tk2dSprite>().SetSprite(24);
				gunName.text="Shot Gun";
				gunDetails.text ="Your enemy is strong."+Environment.NewLine+"This weapon is "+Environment.NewLine+" stronger";
			}else if(gunType.Equals(Constant.Gun.AutomaticShotGun)){
				GunImage.GetComponent<tk2dSprite>().SetSprite(24);
				gunName.text="Automatic ShotGun";
				gunDetails.text ="Ultimate death for your"+Environment.NewLine+"  enemies";
				
			}
			PurchasePanel.SetActive(true);
		}else{
			// updateMaxButton runs before the panel is shown so each button's sprite, collider and
			// alpha match the gun's current levels.
			updateMaxButton();
			UpgradePanel.GetComponent<UpgradeGunDataScript>().upgradeGunData(gunType);
			PurchasePanel.SetActive(false);
			UpgradePanel.SetActive(true);
		}
	}
	//Show Max buttons to disable upgrades
	private void updateMaxButton(){
		// Each upgrade track tops out at level 3. At 3 the button gets sprite 6, its collider is
		// switched off and its alpha is set to 0.7. Below 3 it gets sprite 12, its collider is
		// switched on and its alpha is set to 1. This turns colliders back on, so calling it after
		// a tutorial lock undoes that lock.
		if(PreferenceManager.getAttackUpgradeData(gunType)==3){
			attackBtn.GetComponent<tk2dSprite>().SetSprite(6);
			attackBtn.transform.collider.enabled = false;
			// Color is a struct, so its alpha is changed on a copy that is then assigned back to
			// the sprite.
			Color color = attackBtn.transform.GetComponent<tk2dSprite>().color;
			color.a = 0.7f;
			attackBtn.transform.GetComponent<tk2dSprite>().color = color;
		}else{
			attackBtn.GetComponent<tk2dSprite>().SetSprite(12);
			attackBtn.transform.collider.enabled = true;
			Color color = attackBtn.transform.GetComponent<tk2dSprite>().color;
			color.a = 1f;
			attackBtn.transform.GetComponent<tk2dSprite>().color = color;
		}
		if(PreferenceManager.getAmmoUpgradeData(gunType)==3){
			AmmoBtn.GetComponent<tk2dSprite>().SetSprite(6);
			AmmoBtn.transform.collider.enabled = false;
			Color color = AmmoBtn.transform.GetComponent<tk2dSprite>().color;
			color.a = 0.7f;
			AmmoBtn.transform.GetComponent<tk2dSprite>().color = color;
		}else{
			AmmoBtn.GetComponent<tk2dSprite>().SetSprite(12);
			AmmoBtn.transform.collider.enabled = true;
			Color color = AmmoBtn.transform.GetComponent<tk2dSprite>().color;
			color.a = 1f;
			AmmoBtn.transform.GetComponent<tk2dSprite>().color = color;
		}
		if(PreferenceManager.getReloadTimeUpgradeData(gunType)==3){
			ReloadBtn.GetComponent<tk2dSprite>().SetSprite(6);
			ReloadBtn.transform.collider.enabled = false;
			Color color = ReloadBtn.transform.GetComponent<tk2dSprite>().color;
			color.a = 0.7f;
			ReloadBtn.transform.GetComponent<tk2dSprite>().color = color;
		}else{
			ReloadBtn.transform.collider.enabled = true;
			ReloadBtn.GetComponent<tk2dSprite>().SetSprite(12);
			Color color = ReloadBtn.transform.GetComponent<tk2dSprite>().color;
			color.a = 1f;
			ReloadBtn.transform.GetComponent<tk2dSprite>().color = color;
		}
	}
	/// <summary>
	/// Acts only while the attack level is below 3. The tutorial branch runs once, after tutorial 1
	/// and before step -1 is saved. It advances the tutorial handler and locks attack and reload
	/// while making Ammo the clickable, pulsing button.
	/// </summary>
	private void OnUpgradeAttackButtonAction(){
		if(PreferenceManager.getAttackUpgradeData(gunType)<3){
			if(!PreferenceManager.getHasTutorialPlayed(-1) && PreferenceManager.getHasTutorialPlayed(1)){
				GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(1);
				PreferenceManager.setTutorialPlayed(-1);
				disableColliders(attackBtn,ReloadBtn,AmmoBtn);
			}
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+":Upgrade:"+gunType.ToString());
			UpgradePanel.GetComponent<UpgradeGunDataScript>().upgradeAttackData(gunType);
			// Reaching 3 greys the button but leaves its collider on. The level below 3 check at
			// the top stops any further upgrades.
			if(PreferenceManager.getAttackUpgradeData(gunType)==3){
				attackBtn.GetComponent<tk2dSprite>().SetSprite(6);
				Color color = attackBtn.transform.GetComponent<tk2dSprite>().color;
				color.a = 0.7f;
				attackBtn.transform.GetComponent<tk2dSprite>().color = color;
			}
		}
	}

	/// <summary>
	/// The tutorial step -2 locks ammo and attack and hands the pulse and click to Reload.
	/// Otherwise it works the same way as the attack upgrade.
	/// </summary>
	private void OnUpgradeAmmoButtonAction(){
		if(PreferenceManager.getAmmoUpgradeData(gunType)<3){
			if(!PreferenceManager.getHasTutorialPlayed(-2) && PreferenceManager.getHasTutorialPlayed(1)){
				GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(2);
				PreferenceManager.setTutorialPlayed(-2);
				disableColliders(AmmoBtn,attackBtn,ReloadBtn);
			}
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+":Upgrade:"+gunType.ToString());
			UpgradePanel.GetComponent<UpgradeGunDataScript>().upgradeAmmoData(gunType);
			if(PreferenceManager.getAmmoUpgradeData(gunType)==3){
				AmmoBtn.GetComponent<tk2dSprite>().SetSprite(6);
				Color color = AmmoBtn.transform.GetComponent<tk2dSprite>().color;
				color.a = 0.7f;
				AmmoBtn.transform.GetComponent<tk2dSprite>().color = color;
			}
		}
	}
	/// <summary>
	/// The tutorial step -3 stops the reload pulse, unlocks NextButton, advances the handler to 3
	/// and pulses the object in nextButton, a field separate from NextButton.
	/// </summary>
	private void OnUpgradeReloadTimeButtonAction(){
		if(PreferenceManager.getReloadTimeUpgradeData(gunType)<3){
			if(!PreferenceManager.getHasTutorialPlayed(-3) && PreferenceManager.getHasTutorialPlayed(1)){
				ReloadBtn.transform.GetComponent<ScaleUpDownAnimationDone>().enabled = false;
				NextButton.transform.collider.enabled = true;
				GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(3);
				PreferenceManager.setTutorialPlayed(-3);
				nextButton.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
			}
			EventLogManager.logGAEvents("Level"+Constant.CURRENT_LEVEL+":Upgrade:"+gunType.ToString());
			UpgradePanel.GetComponent<UpgradeGunDataScript>().upgradeReloadTimeData(gunType);
			if(PreferenceManager.getReloadTimeUpgradeData(gunType)==3){
				ReloadBtn.GetComponent<tk2dSprite>().SetSprite(6);
				Color color = ReloadBtn.transform.GetComponent<tk2dSprite>().color;
				color.a = 0.7f;
				ReloadBtn.transform.GetComponent<tk2dSprite>().color = color;
			}
		}
	}
	/// <summary>
	/// The first two buttons lose their collider and pulse. The third, whose parameter hides the
	/// nextButton field, becomes clickable and pulses.
	/// </summary>
	private void disableColliders(GameObject lockedButton,GameObject otherLockedButton,GameObject nextButton){
		lockedButton.transform.collider.enabled = false;
		lockedButton.transform.GetComponent<ScaleUpDownAnimationDone>().enabled = false;
		otherLockedButton.transform.collider.enabled = false;
		otherLockedButton.transform.GetComponent<ScaleUpDownAnimationDone>().enabled = false;
		nextButton.transform.collider.enabled = true;
		nextButton.transform.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
	}
	/// <summary>
	/// Stops every gun bubble, then buys only a gun whose saved value is "NO". The harpoon has no
	/// branch, so with it selected nothing is bought.
	/// </summary>
	private void BuyAndUpgradeGunButtonAction(){
		disableGunsAnimation();
		String gunData = PreferenceManager.getPurchasedGunItem(gunType);
			if(gunData.Equals("NO")){
				if(gunType.Equals(Constant.Gun.Pistol)){
					PistolGun();
				}else if(gunType.Equals(Constant.Gun.SubMachineGun)){
					SubMachineGun();
			}else if(gunType.Equals(Constant.Gun.AssaultRifle)){																   
					AssaultFireGun();
			}else if(gunType.Equals(Constant.Gun.ShotGun)){
					ShotGun();
			}else if(gunType.Equals(Constant.Gun.AutomaticShotGun)){
					AutomaticShotGuns();
			}
		}

	}
	private void UpgradeGun(Constant.Gun gunType){

	}

	/// <summary>
	/// The price must be at most totalCash. For example, a price of 500 with 500 cash goes through
	/// and leaves 0. After the purchase the gun is marked equipped. Too little gold opens the
	/// buy-gold dialog instead.
	/// </summary>
	private void PistolGun(){
		if(GunsPrice[1]<=totalCash){
			purchaseGunAndUpdateText(1,Constant.Gun.Pistol);
			hideTiksAndShwEquipped(Constant.Gun.Pistol,Pistol);
		}else{
			DialogPanelText.text = "It seems you are out of Gold."+Environment.NewLine+"Do you want to buy Gold?";
			DialogPanel.SetActive(true);
		}
	}
	private void SubMachineGun(){
		if(GunsPrice[2]<=totalCash){
			purchaseGunAndUpdateText(2,Constant.Gun.SubMachineGun);
			hideTiksAndShwEquipped(Constant.Gun.SubMachineGun,SubMachine);
		}else{
			DialogPanelText.text = "It seems you are out of Gold."+Environment.NewLine+"Do you want to buy Gold?";
			DialogPanel.SetActive(true);

		}

	}
	private void AssaultFireGun(){
		if(GunsPrice[3]<=totalCash){
			purchaseGunAndUpdateText(3,Constant.Gun.AssaultRifle);
			hideTiksAndShwEquipped(Constant.Gun.AssaultRifle,Assault);
		}else{
			DialogPanelText.text = "It seems you are out of Gold."+Environment.NewLine+"Do you want to buy Gold?";
			DialogPanel.SetActive(true);			
		}		
	}
	private void ShotGun(){
		if(GunsPrice[4]<=totalCash){
			purchaseGunAndUpdateText(4,Constant.Gun.ShotGun);
			hideTiksAndShwEquipped(Constant.Gun.ShotGun,ShotGuns);
		}else{
			DialogPanelText.text = "It seems you are out of Gold."+Environment.NewLine+"Do you want to buy Gold?";
			DialogPanel.SetActive(true);

		}		
	}
	/// <summary>
	/// Same rule as the other buy methods, using price index 5.
	/// </summary>
	private void AutomaticShotGuns(){
		if(GunsPrice[5]<=totalCash){
			purchaseGunAndUpdateText(5,Constant.Gun.AutomaticShotGun);
			hideTiksAndShwEquipped(Constant.Gun.AutomaticShotGun,AutomaticShotGun);
		}else{
			DialogPanelText.text = "It seems you are out of Gold."+Environment.NewLine+"Do you want to buy Gold?";
			DialogPanel.SetActive(true);
			
		}	
	}
	/// <summary>
	/// Achievements are counted before the spending is saved. The price is taken from both
	/// totalCash and saved gold, then the gun is saved as owned. The panel refresh uses the gunType
	/// field, which equals gun when called from BuyAndUpgradeGunButtonAction.
	/// </summary>
	private void purchaseGunAndUpdateText(int i,Constant.Gun gun){
		UnlockAchivements();
		totalCash = totalCash - GunsPrice [i];
		PreferenceManager.addGameGold (- GunsPrice [i]);
		PreferenceManager.setPurchasedGunItem(gun);
		GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
		UpgradePanel.GetComponent<UpgradeGunDataScript>().upgradeGunData(gunType);
		PurchasePanel.SetActive(false);
		UpgradePanel.SetActive(true);
	}

	/// <summary>
	/// The purchase count rises by one per purchase and stops at 5, so a count of 4 becomes 5 and
	/// unlocks the all-guns achievement. Once at 5, every later purchase repeats the unlock calls
	/// for 5. A count of 1 unlocks the first-gun achievement.
	/// </summary>
	private void UnlockAchivements()
	{
		if(PreferenceManager.getPurchasedGunCount() < 5 )
		{
			PreferenceManager.setPurchasedGunCount(PreferenceManager.getPurchasedGunCount() + 1);
		}

		if(PreferenceManager.getPurchasedGunCount() == 1 )
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_FIRST_GUN");

		if(PreferenceManager.getPurchasedGunCount() == 5 )  
		{
			AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ALL_GUNS");
			
			// This check runs only at the moment the count reaches or stays at 5. It compares each
			// listed gun's attack, ammo and reload levels with the maximum of 3 that
			// updateMaxButton uses.
			if((PreferenceManager.getReloadTimeUpgradeData(Constant.Gun.HarpoonGun) == 3) &&
			   (PreferenceManager.getAmmoUpgradeData(Constant.Gun.HarpoonGun) == 3) &&
			   (PreferenceManager.getAttackUpgradeData(Constant.Gun.HarpoonGun) == 3) &&
				      (PreferenceManager.getReloadTimeUpgradeData(Constant.Gun.AssaultRifle) == 3) &&
				      (PreferenceManager.getAmmoUpgradeData(Constant.Gun.AssaultRifle) == 3) &&
				      (PreferenceManager.getAttackUpgradeData(Constant.Gun.AssaultRifle) == 3) &&
						  (PreferenceManager.getReloadTimeUpgradeData(Constant.Gun.Pistol) == 3) &&
					      (PreferenceManager.getAmmoUpgradeData(Constant.Gun.Pistol) == 3) &&
					      (PreferenceManager.getAttackUpgradeData(Constant.Gun.Pistol) == 3) &&
				      (PreferenceManager.getReloadTimeUpgradeData(Constant.Gun.SubMachineGun) == 3) &&
				      (PreferenceManager.getAmmoUpgradeData(Constant.Gun.SubMachineGun) == 3) &&
				      (PreferenceManager.getAttackUpgradeData(Constant.Gun.SubMachineGun) == 3) &&
				      (PreferenceManager.getReloadTimeUpgradeData(Constant.Gun.ShotGun) == 3) &&
				      (PreferenceManager.getAmmoUpgradeData(Constant.Gun.ShotGun) == 3) &&
				      (PreferenceManager.getAttackUpgradeData(Constant.Gun.ShotGun) == 3) )
				{
				AchievementController.UnlockAchievement("YOUR_ACHIEVEMENT_ID_ALL_UPGRADED");
				}
		}
	}
	/// <summary>
	/// Closes the refill, dialog, upgrade and purchase panels of this script. The special power
	/// panels are closed separately by callers.
	/// </summary>
	public void hideAllPnales(){
		RefillHealthPanel.SetActive(false);
		DialogPanel.SetActive(false);
		UpgradePanel.SetActive(false);
		PurchasePanel.SetActive(false);
	}
	/// <summary>
	/// Stops every bubble, then pulses only the first unowned gun the player can afford, in the
	/// order ShotGun, AssaultRifle, SubMachineGun, Pistol. It checks against Constant.gunCosts
	/// indexes 0 to 3, which is a separate array from GunsPrice. It returns true on every path.
	/// </summary>
	private bool animateNextPurchaseableGun(){
		disableGunsAnimation();
		int totalGold = PreferenceManager.GetGameGold ();
		if(PreferenceManager.getPurchasedGunItem(Constant.Gun.ShotGun).Equals("NO") && totalGold >= Constant.gunCosts[0] ){
			ShotGuns.transform.FindChild("gunBubble").gameObject.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
			return true;
		}else if(PreferenceManager.getPurchasedGunItem(Constant.Gun.AssaultRifle).Equals("NO")  && totalGold >= Constant.gunCosts[1]){
			Assault.transform.FindChild("gunBubble").gameObject.GetComponent<ScaleUpDownAnimationDone>().enabled =true;
			return true;
		}else if(PreferenceManager.getPurchasedGunItem(Constant.Gun.SubMachineGun).Equals("NO") && totalGold >= Constant.gunCosts[2]){
			SubMachine.transform.FindChild("gunBubble").gameObject.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
			return true;
		}else if(PreferenceManager.getPurchasedGunItem(Constant.Gun.Pistol).Equals("NO")  && totalGold >= Constant.gunCosts[3]){
			Pistol.transform.FindChild("gunBubble").gameObject.GetComponent<ScaleUpDownAnimationDone>().enabled = true;
			return true;
		}
		return true;
	}
	/// <summary>
	/// Stops the bubble pulse on the four guns that have one. BuyAndUpgradeGunButtonAction also
	/// calls it, so bubbles stop at the first buy press.
	/// </summary>
	private void disableGunsAnimation(){
		ShotGuns.transform.FindChild("gunBubble").gameObject.GetComponent<ScaleUpDownAnimationDone>().enabled = false;
		Assault.transform.FindChild("gunBubble").gameObject.GetComponent<ScaleUpDownAnimationDone>().enabled = false;
		SubMachine.transform.FindChild("gunBubble").gameObject.GetComponent<ScaleUpDownAnimationDone>().enabled = false;
		Pistol.transform.FindChild("gunBubble").gameObject.GetComponent<ScaleUpDownAnimationDone>().enabled = false;
	}
}
