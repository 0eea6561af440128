// The game's scenes as the engine's editor would have saved them: the objects, names, tags,
// components and field values that the scripts look up, with blank art.
using System;
using UnityEngine;

/// <summary>A tapped button sends its message to its target, as the 2D toolkit's buttons do.</summary>
public class Button : MonoBehaviour
{
	/// <summary>
	/// The object that receives the message on Click.
	/// </summary>
	public GameObject target;
	public string message;
	/// <summary>
	/// When null the message is sent without an argument. Otherwise this string is passed.
	/// </summary>
	public string argument;

	public void Click()
	{
		// Logs "[button] name -> target.message" before sending.
		Debug.Log("[button] " + name + " -> " + target.name + "." + message);
		if (argument != null) target.SendMessage(message, argument);
		else target.SendMessage(message);
	}
}

public static class Scenes
{
	/// <summary>
	/// Returns true when the name was built and false for an unknown name.
	/// </summary>
	public static bool Build(string name)
	{
		// PlayScene shrinks unit to 1/32, so each build starts by restoring 1 for menu-sized
		// buttons.
		unit = 1;
		switch (name)
		{
			case "Splash": Splash(); return true;
			case "MainMenu": MainMenu(); return true;
			case "LevelMenu": LevelMenu(); return true;
			case "UpgradeScene": UpgradeScene(); return true;
			case "Store": Store(); return true;
			case "GA_Example": AnalyticsExample(); return true;
			// PlayScene(4) must run first: Pieces looks up the EnemySpawner and HUD objects it
			// creates.
			case "Pieces": PlayScene(4); Pieces(); return true;
			case "PlayHavenLaunch": Obj("PlayHavenCustomHandler").AddComponent<PlayHavenCustomHandler>(); return true;
		}
		int level;
		// "lvl12" gives "12", and "ep1lvl7" gives the text after the first "lvl", "7". Any other
		// name gives null. "ep1lvl" gives an empty string, which fails TryParse, so Build returns
		// false.
		string number = name.StartsWith("lvl") ? name.Substring(3) : name.StartsWith("ep") && name.Contains("lvl") ? name.Substring(name.IndexOf("lvl") + 3) : null;
		// Any parsed int builds a play scene, including 0 or a negative from "lvl-3". The level
		// sets the fish count and which fish are unlocked.
		if (number != null && int.TryParse(number, out level))
		{
			PlayScene(level);
			return true;
		}
		return false;
	}

	// Helpers ------------------------------------------------------------------------------

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null)
	{
		// x and y are local to the parent, or world coordinates when there is no parent. z is
		// always 0.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>
	/// Deactivates the object and returns it, so the call can wrap a constructor inline.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static TextMesh Text(string name, GameObject parent, string text = "", float x = 0, float y = 0)
	{
		// The text mesh lives on its own new child object, named as given.
		TextMesh mesh = Obj(name, parent, x, y).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static GameObject Sprite(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<tk2dSprite>();
		return go;
	}

	/// <summary>
	/// A 3D box one unit deep. Tap's Physics.RaycastAll meets 3D colliders, and Press checks this
	/// collider's enabled flag.
	/// </summary>
	static BoxCollider Box(GameObject go, float w, float h)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(w, h, 1);
		return box;
	}

	// World units a button's size is given in: screen pixels in the menus, less in the play scene.
	static float unit = 1;

	/// <summary>
	/// The box is 80 by 50 times unit: 80 by 50 in the menus, and 2.5 by 1.5625 world units in the
	/// play scene, where unit is 1/32.
	/// </summary>
	static GameObject Button(string name, GameObject parent, float x, float y, GameObject target, string message, string argument = null)
	{
		GameObject go = Sprite(name, parent, x, y);
		Box(go, 80 * unit, 50 * unit);
		// Every button is tagged "Button". Callers may retag it afterwards, as btnFire is.
		go.tag = "Button";
		Button button = go.AddComponent<Button>();
		button.target = target;
		button.message = message;
		button.argument = argument;
		return go;
	}

	static GameObject Camera(string name, float size)
	{
		// The MainCamera tag is what Camera.main in Player.Tap finds.
		GameObject go = Obj(name, null, 0, 0, "MainCamera");
		// z -10 puts the camera in front of the objects, all of which are built at z 0.
		go.transform.position = new Vector3(0, 0, -10);
		UnityEngine.Camera cam = go.AddComponent<UnityEngine.Camera>();
		cam.orthographicSize = size;
		return go;
	}

	/// <summary>
	/// The bar sits at y 210. Coin, gold and fuel texts are at x -200, 0 and 200, with the fuel bar
	/// 20 below the fuel text.
	/// </summary>
	static TopBarScript TopBar(GameObject parent)
	{
		GameObject bar = Obj("TopBar", parent, 0, 210);
		TopBarScript top = bar.AddComponent<TopBarScript>();
		top.coinsText = Text("coins", bar, "", -200);
		top.goldText = Text("gold", bar, "", 0);
		top.fuelText = Text("fuel", bar, "", 200);
		top.fuelBar = Sprite("fuelBar", bar, 200, -20);
		return top;
	}

	/// <summary>
	/// The Yes and No buttons sit at (-60, -60) and (60, -60) inside the dialog and message the
	/// same target. These offsets are not scaled by unit, unlike button sizes. The dialog is hidden
	/// and its text is handed back through the out parameter.
	/// </summary>
	static GameObject Dialog(string name, GameObject parent, GameObject target, string yes, string no, out TextMesh text)
	{
		GameObject dialog = Obj(name, parent, 0, 0);
		text = Text(name + "Text", dialog);
		Button(name + "Yes", dialog, -60, -60, target, yes);
		Button(name + "No", dialog, 60, -60, target, no);
		Hidden(dialog);
		return dialog;
	}

	/// <summary>
	/// One clip at 10 fps with the given number of blank frames, added to the animator's clips.
	/// Callers then reach it as clips[0] to set frame events.
	/// </summary>
	static tk2dSpriteAnimator Animator(GameObject go, string clipName, int frames)
	{
		tk2dSpriteAnimator animator = go.AddComponent<tk2dSpriteAnimator>();
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
		clip.name = clipName;
		clip.fps = 10;
		clip.frames = new tk2dSpriteAnimationFrame[frames];
		for (int i = 0; i < frames; i++) clip.frames[i] = new tk2dSpriteAnimationFrame();
		animator.clips.Add(clip);
		return animator;
	}

	// Scenes -------------------------------------------------------------------------------

	/// <summary>The first scene: the splash and the objects kept across scenes.</summary>
	static void Splash()
	{
		Camera("Camera", 240);
		Obj("Splash").AddComponent<SplashScript>();
		// GameState and FuelPushServiceHandler also get tags, for scripts that look them up by
		// tag.
		Obj("GameState", null, 0, 0, "GameState").AddComponent<GameState>();
		Obj("FuelManager").AddComponent<FuelManager>();
		Obj("FuelPushServiceHandler", null, 0, 0, "FuelServiceManager").AddComponent<FuelPushServiceHandler>();
		GameObject music = Obj("BGMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<BGAudio>();
		Obj("MopubAdController").AddComponent<MopubAdController>();
		Obj("InAppHandler").AddComponent<InAppHandler>();
		Obj("Main").AddComponent<Main>();
		Obj("IOSInappManager").AddComponent<IOSInappManager>();
	}

	static void MainMenu()
	{
		Camera("Camera", 240);
		GameObject menu = Obj("MainMenu");
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.DialogPanel = Hidden(Obj("DialogPanel", menu));
		// The sound and leaderboard buttons sit 150 to each side inside this group at y -170.
		GameObject buttons = Obj("mainmenubtns", null, 0, -170);
		Button("btnSound", buttons, -150, 0, menu, "ButtonSoundPresssed");
		Button("btnLeaderBoard", buttons, 150, 0, menu, "OnLeaderBoardPressed");
		Sprite("Logo", null, 0, 150);
		// The Play button has no parent, so it sits at the world origin while messaging the menu
		// object.
		Button("Play", null, 0, 0, menu, "ButtonPlayPresssed");
		Sprite("weed", menu, -300, -100).AddComponent<MainSceenObjectRotation>();
		Sprite("fish", menu, 300, -100).AddComponent<ScaleUpDownAnimation>();
		Sprite("starfish", menu, 300, 100).AddComponent<TweenObj>();
		GameObject silhouettes = Obj("FishSilhouettes", menu);
		FishSlhouteMovement silhouette = silhouettes.AddComponent<FishSlhouteMovement>();
		// The silhouette sprite starts at the start point (450, 50) and the end point is (-450,
		// 80), both local to FishSilhouettes.
		silhouette.startPos = Obj("silhouetteStart", silhouettes, 450, 50).transform;
		silhouette.endPos = Obj("silhouetteEnd", silhouettes, -450, 80).transform;
		silhouette.movingFishSilhoute = Sprite("silhouette", silhouettes, 450, 50);
	}

	static void LevelMenu()
	{
		Camera("Camera", 240);
		GameObject menu = Obj("LevelMenu");
		LevelLoad load = menu.AddComponent<LevelLoad>();
		// Levels is sized by Constant.LEVELS_MADE. The pages below hold 30 buttons and fill slots
		// 0 to 29.
		load.Levels = new GameObject[Constant.LEVELS_MADE];
		GameObject[] pages = new GameObject[3];
		for (int p = 0; p < 3; p++)
		{
			pages[p] = Obj("LevelUpTo" + ((p + 1) * 10), menu);
			// All three pages get local z -5.56 and are left active here.
			pages[p].transform.localPosition = new Vector3(0, 0, -5.56f);
			for (int i = 0; i < 10; i++)
			{
				// Example: page 1, i = 7 gives level 18 at column 2, row 1, which is x = -240 +
				// 240 = 0 and y = 60 - 120 = -60 on the page.
				int level = p * 10 + i + 1;
				// Two rows of five, 120 apart: level 1 sits at screen point (160, 300).
				GameObject button = Button(level.ToString(), pages[p], -240 + 120 * (i % 5), 60 - 120 * (i / 5), menu, "LevelButtonPress");
				Sprite("lock", button);
				// Three hidden stars at x -10, 10 and 30, y -30 under the button. Names such as
				// "18-star2" keep them distinct across pages.
				for (int j = 1; j <= 3; j++) Hidden(Sprite(level + "-star" + j, button, -30 + 20 * j, -30));
				// Slot index is level - 1, so level 18 is Levels[17].
				load.Levels[level - 1] = button;
			}
		}
		load.LevelUpTo10 = pages[0];
		load.LevelUpTo20 = pages[1];
		load.LevelUpTo30 = pages[2];
		// Next sits at (350, 0) and Back at (-350, 200). Both message the menu object.
		load.nextButton = Button("nextButton", menu, 350, 0, menu, "DownButtonPressed");
		load.backButton = Button("backButton", menu, -350, 200, menu, "BackButtonPressed");
	}

	/// <summary>
	/// A gun button at y 100 with hidden "tik" and "equipped" markers, a visible overlay and a
	/// bubble 40 above it. The bubble's scale animation starts disabled.
	/// </summary>
	static GameObject GunSlot(string name, GameObject parent, float x, GameObject shop, string message)
	{
		GameObject gun = Button(name, parent, x, 100, shop, message);
		Hidden(Sprite("tik", gun));
		Hidden(Sprite("equipped", gun));
		Sprite("overlay", gun);
		GameObject bubble = Sprite("gunBubble", gun, 0, 40);
		bubble.AddComponent<ScaleUpDownAnimationDone>().enabled = false;
		return gun;
	}

	/// <summary>
	/// A button at x 150 whose scale animation starts disabled.
	/// </summary>
	static GameObject UpgradeButton(string name, GameObject parent, float y, GameObject shop, string message)
	{
		GameObject button = Button(name, parent, 150, y, shop, message);
		button.AddComponent<ScaleUpDownAnimationDone>().enabled = false;
		return button;
	}

	static void UpgradeScene()
	{
		Camera("Camera", 240);
		TopBar(null);
		// Every shop button below messages this panel, which starts at x 802.
		GameObject panel = Obj("Panel", null, 802, 0);
		StorePurchaseGunScript shop = panel.AddComponent<StorePurchaseGunScript>();
		shop.GunImage = Sprite("GunImage", panel, -200, 0);
		// The six gun slots run from x -300 to 300 in steps of 120.
		shop.Harpoon = GunSlot("Harpoon", panel, -300, panel, "HarpoonGunClicked");
		shop.Pistol = GunSlot("Pistol", panel, -180, panel, "PistolGunClicked");
		shop.SubMachine = GunSlot("SubMachine", panel, -60, panel, "SubMachineGunClicked");
		shop.Assault = GunSlot("Assault", panel, 60, panel, "AssaultRifleGunClicked");
		shop.ShotGuns = GunSlot("ShotGuns", panel, 180, panel, "ShotGunClicked");
		shop.AutomaticShotGun = GunSlot("AutomaticShotGun", panel, 300, panel, "AutomaticShotGunClicked");
		shop.Panel = panel;

		// The purchase and upgrade panels share local (100, -50), and both are left active as
		// built.
		GameObject purchase = Obj("PurchasePanel", panel, 100, -50);
		shop.PurchasePanel = purchase;
		shop.GunPrice = Text("GunPrice", purchase);
		shop.gunName = Text("gunName", purchase, "", 0, 40);
		shop.gunDetails = Text("gunDetails", purchase, "", 0, 20);
		shop.GunBuyButton = Button("GunBuyButton", purchase, 0, -40, panel, "BuyAndUpgradeGunButtonAction");

		GameObject upgrade = Obj("UpgradePanel", panel, 100, -50);
		shop.UpgradePanel = upgrade;
		UpgradeGunDataScript data = upgrade.AddComponent<UpgradeGunDataScript>();
		data.attackValue = Text("attackValue", upgrade, "", 0, 40);
		data.ammoValue = Text("ammoValue", upgrade, "", 0, 0);
		data.reloadTimeValue = Text("reloadTimeValue", upgrade, "", 0, -40);
		data.attackPrice = Text("attackPrice", upgrade, "", 80, 40);
		data.ammoPrice = Text("ammoPrice", upgrade, "", 80, 0);
		data.reloadTimePrice = Text("reloadTimePrice", upgrade, "", 80, -40);
		// The three upgrade buttons sit at y 40, 0 and -40, level with the value texts. Their
		// prices are at x 80.
		shop.attackBtn = UpgradeButton("attackBtn", upgrade, 40, panel, "OnUpgradeAttackButtonAction");
		shop.AmmoBtn = UpgradeButton("AmmoBtn", upgrade, 0, panel, "OnUpgradeAmmoButtonAction");
		shop.ReloadBtn = UpgradeButton("ReloadBtn", upgrade, -40, panel, "OnUpgradeReloadTimeButtonAction");

		TextMesh dialogText;
		// One dialog and its text are shared by the shop, the gun data script and the special
		// powers (set below).
		shop.DialogPanel = Dialog("DialogPanel", panel, panel, "DialogYesBtnAction", "DialogNoBtnAction", out dialogText);
		shop.DialogPanelText = dialogText;
		data.DialogPanel = shop.DialogPanel;
		data.DialogPanelText = dialogText;
		// The texts of the other dialogs are not kept.
		TextMesh unused;
		shop.PurchaseEnergyDialog = Dialog("PurchaseEnergyDialog", panel, panel, "PurchaseEnergyDialogYesBtnAction", "PurchaseEnergyDialogNoBtnAction", out unused);
		shop.RefillHealthBox = Dialog("RefillHealthBox", panel, panel, "RefillHealthDialogYesBtnAction", "RefillHealthDialogNoBtnAction", out unused);
		shop.RefillHealthPanel = Obj("RefillHealthPanel", panel, 100, -50);
		Sprite("HealthBar", shop.RefillHealthPanel);
		Button("RefillPanelHealthButton", shop.RefillHealthPanel, 0, -40, panel, "onRefillPanelHealthPressed");
		Hidden(shop.RefillHealthPanel);

		// Built at (150, -200) by UpgradeButton, then moved to (300, -200). The same object fills
		// both NextButton and nextButton.
		GameObject next = UpgradeButton("NextButton", panel, -200, panel, "nextbuttonPressed");
		next.transform.localPosition = new Vector3(300, -200, 0);
		shop.NextButton = next;
		shop.nextButton = next;
		shop.refillHealthButton = Button("refillHealthButton", panel, -300, -200, panel, "onRefillHealthPressed");
		// The tutorial button sends the same nextbuttonPressed message as NextButton.
		shop.TutorialButton = Button("TutorialButton", panel, 0, -200, panel, "nextbuttonPressed");
		shop.overly_shield = Hidden(Sprite("overlay-shield", panel, -100, -150));
		shop.overlay_mine = Hidden(Sprite("overlay-mine", panel, 0, -150));
		// With no parent, (-350, 200) is a world position, though the button messages the panel.
		Button("BackButton", null, -350, 200, panel, "BackButtonPressed");

		GameObject powers = Obj("SpecialPowers", null, 0, -150);
		SpecialPowersUpgradeScript special = powers.AddComponent<SpecialPowersUpgradeScript>();
		// Sprite(..., Button(...)) makes each hidden tick a child of its power button. The buttons
		// sit at x -200, -100 and 0.
		special.tikFreeze = Hidden(Sprite("tikFreeze", Button("Freeze", powers, -200, 0, powers, "FreezePowerClicked")));
		special.tikShield = Hidden(Sprite("tikShield", Button("Shield", powers, -100, 0, powers, "ShieldPowerClicked")));
		special.tikMines = Hidden(Sprite("tikMines", Button("Mines", powers, 0, 0, powers, "MinesPowerClicked")));
		special.PowerImage = Sprite("PowerImage", powers, 150, 60);
		special.powerName = Text("powerName", powers, "", 150, 40);
		special.powerDetail = Text("powerDetail", powers, "", 150, 20);
		// The power purchase and upgrade panels both sit hidden at (150, 0).
		special.PurchasePanel = Hidden(Obj("PowerPurchasePanel", powers, 150, 0));
		special.PowersPrice = Text("PowersPrice", special.PurchasePanel);
		Button("BuyPowerButton", special.PurchasePanel, 0, -30, powers, "BuySpecialPowerButtonAction");
		special.UpgradePanel = Hidden(Obj("PowerUpgradePanel", powers, 150, 0));
		special.PowerImageInUpgrade = Sprite("PowerImageInUpgrade", special.UpgradePanel);
		special.numberOfSecValue = Text("numberOfSecValue", special.UpgradePanel, "", 0, 20);
		special.numberOfSecValueToAdd = Text("numberOfSecValueToAdd", special.UpgradePanel, "", 40, 20);
		special.noOfSecPrice = Text("noOfSecPrice", special.UpgradePanel, "", 80, 20);
		special.numberOfSecBar1 = Sprite("numberOfSecBar1", special.UpgradePanel, 0, 0);
		special.numberOfSecBar2 = Sprite("numberOfSecBar2", special.UpgradePanel, 20, 0);
		special.numberOfSecBar3 = Sprite("numberOfSecBar3", special.UpgradePanel, 40, 0);
		Button("UpgradePowerButton", special.UpgradePanel, 0, -30, powers, "OnUpgradeSpecialPowersButtonAction");
		special.DialogPanel = shop.DialogPanel;
		special.DialogPanelText = dialogText;

		GameObject tutorial = Obj("TutorialHandler", null, 0, 0, "TutorialHandler");
		TutorialHandler handler = tutorial.AddComponent<TutorialHandler>();
		// The upgrade scene's handler gets level -1. Play scenes pass their real level.
		handler.level = -1;
		handler.tutorialPanel = Hidden(Obj("tutorialPanel", tutorial));
		Steps(tutorial, 3);
	}

	/// <summary>Tutorial steps step1..stepN, each leading to the next; only the first shows.</summary>
	static void Steps(GameObject tutorial, int count)
	{
		// Steps are built from last to first, so each next step exists when it is linked. For
		// count 3: step3 (next null, hidden), step2 (next step3, hidden), step1 (next step2,
		// shown). A count of 1 yields only a shown step1 with no next step.
		GameObject[] steps = new GameObject[count];
		for (int i = count - 1; i >= 0; i--)
		{
			steps[i] = Obj("step" + (i + 1), tutorial);
			TutorialStep step = steps[i].AddComponent<TutorialStep>();
			step.nextStep = i + 1 < count ? steps[i + 1] : null;
			if (i > 0) Hidden(steps[i]);
		}
	}

	static void Store()
	{
		Camera("Camera", 240);
		TopBarScript top = TopBar(null);
		GameObject panel = Obj("InAppPanel");
		InAppScreenHandler screen = panel.AddComponent<InAppScreenHandler>();
		GameObject main = Obj("MainContainer", panel, 850, 0);
		GameObject cash = Obj("CashPanel", panel);
		GameObject gold = Obj("GoldPanel", panel);
		// Set is used because it reaches non-public fields of InAppScreenHandler as well as public
		// ones.
		Set(screen, "TopBar", top.gameObject);
		Set(screen, "MainContainer", main);
		Set(screen, "CashPanel", cash);
		Set(screen, "GoldPanel", gold);
		Button("btnCash", main, -200, 0, panel, "showCashPanel");
		Button("btnGold", main, 0, 0, panel, "showGoldPanel");
		Button("btnRemoveAds", main, 200, 0, panel, "removeADs");
		Button("btnRestore", main, 200, -100, panel, "restorePurchase");
		Button("btnBack", null, -350, 200, panel, "BackButtonPressed");
		// The purchase buttons message the object named InAppHandler, which Splash creates.
		// GameObject.Find returns null when no active object has that name.
		GameObject handler = GameObject.Find("InAppHandler");
		for (int i = 0; i < 6; i++)
		{
			// Cash ids run "fs0001" to "fs0006". Gold formats i + 7 as two digits: i = 2 gives
			// "fs0009" and i = 5 gives "fs0012". Buttons run from x -250 to 250.
			Button("cash" + (i + 1), cash, -250 + 100 * i, 0, handler, "purchasItem", "fs000" + (i + 1));
			Button("gold" + (i + 1), gold, -250 + 100 * i, 0, handler, "purchasItem", "fs00" + (i + 7).ToString("00"));
		}
		Button("btnCashBack", cash, -350, 150, panel, "hideCashPanel");
		Button("btnGoldBack", gold, -350, 150, panel, "hideGoldPanel");
	}

	/// <summary>Sets a saved private field, as the editor does for [SerializeField] fields.</summary>
	static void Set(object component, string field, object value)
	{
		// Looks up an instance field, public or not, by exact name on the component's runtime
		// type. If there is no such field, GetField returns null and SetValue throws, which aborts
		// the scene build.
		component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(component, value);
	}

	static void AnalyticsExample()
	{
		// Camera size 5. The ball at y 3, paddle at -3 and floor at -5 all sit on the x axis, and
		// gravity is off for the ball and paddle.
		Camera("Camera", 5);
		GameObject ball = Sprite("Ball", null, 0, 3);
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<Rigidbody>().useGravity = false;
		ball.AddComponent<GA_ExampleBall>().Speed = 2;
		GameObject paddle = Sprite("Paddle", null, 0, -3);
		paddle.AddComponent<BoxCollider>().size = new Vector3(2, 0.5f, 1);
		paddle.AddComponent<Rigidbody>().useGravity = false;
		paddle.AddComponent<MeshRenderer>();
		paddle.AddComponent<GA_ExampleController>();
		GameObject floor = Sprite("Floor", null, 0, -5);
		floor.AddComponent<BoxCollider>().size = new Vector3(20, 1, 1);
		floor.AddComponent<MeshRenderer>();
		floor.AddComponent<GA_ExampleFloor>();
	}

	// The play scene ------------------------------------------------------------------------

	static readonly string[] FishNames = { "SmallFish", "LargeFish", "HelmetFish", "PirhanaFish", "BigHelmetFish", "BigFish", "BigFishTNT" };
	/// <summary>
	/// The four arrays run in parallel by fish type. Fish casts the index straight to
	/// Constant.EnemyType, so their order is tied to that enum's values.
	/// </summary>
	static readonly Type[] FishTypes = { typeof(SmallFish), typeof(LargeFish), typeof(HelmetFishScript), typeof(PirhanaFish), typeof(BigHelmetFishScript), typeof(BigFish), typeof(BigFishTNT) };
	// The level each fish type first appears in, and its weight from then on.
	static readonly int[] FishUnlock = { 1, 3, 5, 8, 11, 14, 6 };
	/// <summary>
	/// Example, level 6: SmallFish, LargeFish, HelmetFish and BigFishTNT are unlocked, giving
	/// weights 10, 6, 5, 0, 0, 0, 2.
	/// </summary>
	static readonly float[] FishWeight = { 10, 6, 5, 3, 3, 2, 2 };

	/// <summary>A fish prefab: a root tagged enemy with the fish script, and its body "dummy".</summary>
	static EnemyCollisionScript Fish(int type)
	{
		// The root is tagged enemy. The fish script type is only known at run time, so
		// AddComponent is made generic over FishTypes[type] by reflection.
		GameObject root = Obj(FishNames[type], null, 0, 0, "enemy");
		// Each FishTypes entry must derive from EnemyCollisionScript for this cast to hold.
		EnemyCollisionScript fish = (EnemyCollisionScript)root.GetType().GetMethod("AddComponent").MakeGenericMethod(FishTypes[type]).Invoke(root, null);
		root.AddComponent<EnemyBO>().type = (Constant.EnemyType)type;
		root.AddComponent<Enemy>();
		root.AddComponent<randomMovement>();
		// The mother collider lies off the play field: only the body "dummy" meets bullets and the hero.
		root.AddComponent<BoxCollider2D>().center = new Vector2(0, 1000);
		// The fade starts disabled. Its sprite list is pointed at the body's sprite further down.
		FadeOutAllSprites fade = root.AddComponent<FadeOutAllSprites>();
		fade.enabled = false;

		// The body, named "dummy", gets its own copy of the fish script and EnemyBO, so both root
		// and body carry one.
		GameObject body = Sprite("dummy", root);
		if (type == (int)Constant.EnemyType.BIGFISHTNT) body.tag = "TNTFish";
		body.GetType().GetMethod("AddComponent").MakeGenericMethod(FishTypes[type]).Invoke(body, null);
		body.AddComponent<EnemyBO>().type = (Constant.EnemyType)type;
		// The body's 3 by 2 trigger box, with a kinematic rigidbody, is the part that meets
		// bullets and the hero.
		BoxCollider2D box = body.AddComponent<BoxCollider2D>();
		box.size = new Vector2(3, 2);
		box.isTrigger = true;
		body.AddComponent<Rigidbody2D>().isKinematic = true;
		body.AddComponent<AudioSource>();
		// Children keep the names the scripts look up, spelling included.
		Sprite("cuurentHealthBar", body, 0, 1.5f);
		Hidden(Sprite("blast", body));
		Hidden(Sprite("arrow", body, 0, 2));
		Hidden(Sprite("freeze", body));
		Hidden(Sprite("explodeAnim", body));
		fade.sprites = new tk2dSprite[] { body.GetComponent<tk2dSprite>() };
		// Both copies of the script get the unlock level and the body's hidden "blast" child.
		// SmallFish also gets the hidden "arrow" child.
		foreach (EnemyCollisionScript script in new[] { fish, body.GetComponent<EnemyCollisionScript>() })
		{
			Set(script, "unlockLevel", FishUnlock[type]);
			Set(script, "blast", body.transform.FindChild("blast").gameObject);
			if (script is SmallFish) ((SmallFish)script).tutorialArrow = body.transform.FindChild("arrow").gameObject;
		}
		// The prefab is made only after every part is attached. The root's script is returned and
		// kept by the spawner's fields.
		Engine.MakePrefab(root);
		return fish;
	}

	static Bullet BulletPrefab()
	{
		// Gravity is zero. The bullet has both a 2D circle and a 3D sphere of radius 0.3, and is
		// set to end on time and on hit.
		GameObject go = Sprite("Bullet", null, 0, 0);
		go.tag = "Bullet";
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		go.AddComponent<CircleCollider2D>().radius = 0.3f;
		go.AddComponent<SphereCollider>().radius = 0.3f;
		go.AddComponent<MeshRenderer>();
		Bullet bullet = go.AddComponent<Bullet>();
		bullet.isTimeBased = true;
		bullet.isHitBased = true;
		// The Thurster child is set by field name through Set.
		Set(bullet, "Thurster", Sprite("Thurster", go));
		Engine.MakePrefab(go);
		return bullet;
	}

	static void PlayScene(int level)
	{
		// Buttons in this scene come out 2.5 by 1.5625 world units. Pieces, built right after,
		// keeps this unit.
		unit = 1 / 32f;
		// Camera size 15, with shake intensity 0.
		GameObject camera = Camera("tk2dCamera", 15);
		camera.AddComponent<CameraShake>().Intensity = 0;
		// One bullet prefab serves the pistol, its sub fires, the HUD and the airstrike. In the
		// pieces scene the grenade gun takes it from the HUD.
		Bullet bulletPrefab = BulletPrefab();

		GameObject root = Obj("GameRoot", null, 0, 0, "GameRoot");
		GameplayScript gameplay = root.AddComponent<GameplayScript>();
		gameplay.totalCoins = Text("totalCoins", root);
		gameplay.totalFuel = Text("totalFuel", root);
		// hummingMissileCount is set through Set, by field name.
		Set(gameplay, "hummingMissileCount", Text("hummingMissileCount", root));
		// The enemy container is filled with one slot per fish further down.
		gameplay.enemyContainer = Obj("enemyContainer", root);

		GameObject background = Sprite("Background", null, 0, 0);
		background.tag = "BackGround";
		background.AddComponent<MeshRenderer>();
		background.AddComponent<ParallaxHandler>();
		GPBubbleMovement bubbles = Sprite("bubbles", null, -10, -10).AddComponent<GPBubbleMovement>();
		bubbles.bubble1Limit = 14;
		bubbles.timeToStartMovement = 1;
		AnimateBG far = Sprite("farBackground", null, 0, 0).AddComponent<AnimateBG>();
		far.speed = 1;
		far.moveDistance = 0.01f;
		Sprite("seaweed", null, 10, -12).AddComponent<SineWave>();
		// Fourteen audio sources, sound0 to sound13, each a root object.
		Obj("SoundManager").AddComponent<SoundManager>().pianoSounds = Sounds(14);

		// The hero stands in a container a tenth of world size, so GameplayScript's random start
		// height (local -30 to 126) keeps it on screen; the gun arm is its second child.
		GameObject container = Obj("PlayerContainer", null, -20, -6);
		// Example: local height 126 lands at world -6 + 12.6 = 6.6, and local -30 at -6 - 3 = -9.
		container.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		GameObject hero = Sprite("Hero", container);
		hero.tag = "Hero";
		hero.AddComponent<Rigidbody2D>().isKinematic = true;
		BoxCollider2D heroBox = hero.AddComponent<BoxCollider2D>();
		// 40 by 60 in local units is 4 by 6 in the world at the container's 0.1 scale.
		heroBox.size = new Vector2(40, 60);
		heroBox.isTrigger = true;
		hero.AddComponent<AudioSource>();
		PlayerCollisionScript collision = hero.AddComponent<PlayerCollisionScript>();
		gameplay.Player = hero;
		// hangingThread must stay the hero's first child so that TopCenter is the second.
		Sprite("hangingThread", hero, 0, 30);
		GameObject arm = Obj("TopCenter", hero, 0, 10, "PlayerScript");
		// At half scale inside the tenth-size container, local offsets shrink twentyfold: aim at
		// 100 lies 5 world units out, FirePosition at 38 lies 1.9.
		arm.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		Obj("aim", arm, 100, 0);
		Obj("FirePosition", arm, 38, 0);
		Sprite("2RedLight", arm, 62, 10);
		GameObject hands = Sprite("hands", arm);
		hands.AddComponent<AudioSource>();
		Sprite("handss", arm);
		Sprite("right-hand", arm);
		Pistol pistol = arm.AddComponent<Pistol>();
		pistol.BulletPrefab = bulletPrefab;
		// top1 and top2 are hidden at (20, 10) and (20, 20), each firing the shared prefab, and
		// are linked into the pistol by field name.
		for (int i = 1; i <= 2; i++)
		{
			GameObject top = Hidden(Sprite("top" + i, arm, 20, 10 * i));
			top.AddComponent<SubFireScript>().BulletPrefab = bulletPrefab;
			Set(pistol, "top" + i, top);
		}
		// The hero script is added after top1 and top2 exist, so FindChild finds them.
		MainHeroScript heroScript = hero.AddComponent<MainHeroScript>();
		Set(heroScript, "top1", arm.transform.FindChild("top1").gameObject);
		Set(heroScript, "top2", arm.transform.FindChild("top2").gameObject);
		Set(heroScript, "topCenter", arm);
		arm.AddComponent<KnifeGun>();
		arm.AddComponent<BaloonGun>();
		// The control script starts on the pistol. Its camera field is filled by Set.
		PlayerControlScript control = arm.AddComponent<PlayerControlScript>();
		control.gunType = Constant.Guns.Pistol;
		Set(control, "cam", camera.GetComponent<UnityEngine.Camera>());

		// HeroTank lies outside the scaled container, at world (-22, -8).
		GameObject tank = Sprite("HeroTank", null, -22, -8);
		tank.AddComponent<PlayerMovement>();

		// The HUD.
		GameObject hud = Obj("HUD", null, 0, 0, "HUD");
		hud.AddComponent<AudioSource>();
		HUDScript hudScript = hud.AddComponent<HUDScript>();
		gameplay.hud = hudScript;
		pistol.mHud = hudScript;
		hudScript.BulletPrefab = bulletPrefab;
		// The top bar sits at y 13 under the HUD. Its children's offsets are in world units.
		GameObject topbar = Obj("GameTopbarPanel", hud, 0, 13);
		// The fire button lands at world (20, -11). Its "Button" tag is replaced by "FireButton".
		GameObject fire = Button("btnFire", topbar, 20, -24, hud, "FireBulletButtonPressed");
		fire.tag = "FireButton";
		fire.AddComponent<firebutton>();
		control.fireButton = fire;
		// The pause button is kept for PauseScript further down.
		GameObject pause = Button("btnPause", topbar, 23, 0, hud, "onPausePressed");
		Sprite("FireGun", topbar, 18, -24).tag = "FireGun";
		TextMesh bullets = Text("txtBullets", topbar, "", -10, 0);
		Set(hudScript, "txtBullets", bullets);
		Set(hudScript, "textLevel", Text("textLevel", topbar, "", 0, 0));
		Set(hudScript, "txtZombieCount", Text("txtZombieCount", topbar, "", 10, 0));
		Set(hudScript, "GameTopbarPanel", topbar);
		hudScript.killedEnemiesBar = Sprite("killedEnemiesBar", topbar, 5, 0);
		hudScript.bulletsPrgoressBar = Sprite("bulletsBar", topbar, -10, -1);
		Sprite("remainingHealthBar", topbar, -20, 0);
		Text("cashEarnedValue", topbar, "0", 15, 0);
		collision.playerHealth = Obj("playerHealth", topbar, -20, 1).AddComponent<tk2dTextMesh>();
		// The hidden refill button is one object shared by the HUD and the control script through
		// Set.
		GameObject refill = Hidden(Button("bulletsRefillButton", topbar, -10, -3, hud, "refillBullets"));
		refill.AddComponent<AudioSource>();
		refill.AddComponent<ScaleUpDownAnimation>().enabled = false;
		Set(hudScript, "bulletsRefillButton", refill);
		Set(control, "bulletsRefillButton", refill);
		Set(hudScript, "SelectedGun", Button("SelectedGun", topbar, -23, 0, hud, "SwtichGunButtonPressed"));
		Set(hudScript, "TopCenterObj", arm);
		Set(hudScript, "Overlay", Obj("Overlay", hud));
		Set(hudScript, "TextSprite", Sprite("TextSprite", hud));
		Set(hudScript, "StoreScenePanel", Hidden(Obj("StoreScenePanel", hud)));
		Set(hudScript, "PurchasePanel", Hidden(Obj("PurchasePanel", hud)));
		Set(hudScript, "purchaseText", Obj("purchaseText", hud).AddComponent<tk2dTextMesh>());

		TextMesh dialogText;
		// All four dialogs live under the HUD and message it.
		hudScript.StorePanel = Dialog("StorePanel", hud, hud, "DialogPurchaseYesBtnAction", "DialogPurchaseNoBtnAction", out dialogText);
		hudScript.DialogPanelText = dialogText;
		TextMesh unused;
		Set(hudScript, "DialogPanel", Dialog("DialogPanel", hud, hud, "DialogPanelYesButtonAction", "DialogNoBtnAction", out unused));
		hudScript.PurchaseEnergyDialog = Dialog("PurchaseEnergyDialog", hud, hud, "PurchaseEnergyDialogYesBtnAction", "PurchaseEnergyDialogNoBtnAction", out unused);
		hudScript.RefillHealthBox = Dialog("RefillHealthBox", hud, hud, "RefillHealthDialogYesBtnAction", "RefillHealthDialogNoBtnAction", out unused);

		// Pause, fail and complete panels.
		GameObject pausePanel = Obj("PausePanel", hud, 0, 0, "PausePanel");
		// The panel is tagged PausePanel and hidden only after its children and fields are set up.
		// Its buttons sit in rows at y -4 and -8.
		PauseScript pauseScript = pausePanel.AddComponent<PauseScript>();
		pauseScript.overlay = Obj("pauseOverlay", pausePanel);
		pauseScript.health_inner_bar = Sprite("health_inner_bar", pausePanel, 0, 5);
		pauseScript.soundBtn = Button("soundBtn", pausePanel, -6, -4, pausePanel, "onSoundPressed");
		pauseScript.musicBtn = Button("musicBtn", pausePanel, -2, -4, pausePanel, "onMusicPressed");
		Button("resumeBtn", pausePanel, 2, -4, pausePanel, "onResumePressed");
		Button("retryBtn", pausePanel, 6, -4, pausePanel, "onRetryPressed");
		Button("menuBtn", pausePanel, 10, -4, pausePanel, "onBackPressed");
		Button("upgradeBtn", pausePanel, -10, -4, pausePanel, "onUpgradePressed");
		Button("refillBulletsBtn", pausePanel, -6, -8, pausePanel, "refillBullets");
		Button("refillHealthBtn", pausePanel, 6, -8, pausePanel, "onRefillHealthPressed");
		GameObject airstrike = Obj("Airstrike", hud);
		airstrike.AddComponent<AirstrikeScript>().BulletPrefab = bulletPrefab;
		// The pause script reaches the airstrike through its component.
		Set(pauseScript, "airstrike", airstrike.GetComponent<AirstrikeScript>());
		Set(pauseScript, "scores", Text("pauseScores", pausePanel, "", 0, 2));
		Set(pauseScript, "level", Text("pauseLevel", pausePanel, "", 0, 0));
		Set(pauseScript, "pauseButton", pause);
		Set(hudScript, "PausePanel", Hidden(pausePanel));

		GameObject failPanel = Obj("LevelFailPanel", hud);
		LevelFailScript fail = failPanel.AddComponent<LevelFailScript>();
		// The fail and complete panels get the same four result texts by field name.
		ResultTexts(fail, failPanel);
		// Retry messages the HUD, while Back messages the fail panel itself.
		Button("failRetryBtn", failPanel, -4, -6, hud, "onLevelFailedRetryPressed");
		Button("failBackBtn", failPanel, 4, -6, failPanel, "onBackPressed");
		Set(hudScript, "LevelFailPanel", Hidden(failPanel));

		GameObject completePanel = Obj("LevelCompletePanel", hud);
		LevelCompleteScript complete = completePanel.AddComponent<LevelCompleteScript>();
		ResultTexts(complete, completePanel);
		Set(complete, "RateUsPanel", Hidden(Obj("RateUsPanel", completePanel)));
		GameObject medals = Obj("medals", completePanel, 0, 4);
		complete.Medals = new tk2dSprite[3];
		// Three hidden medals at x -3, 0 and 3 inside "medals" at y 4.
		for (int i = 0; i < 3; i++) complete.Medals[i] = Hidden(Sprite("medal" + (i + 1), medals, -3 + 3 * i, 0)).GetComponent<tk2dSprite>();
		Set(complete, "medalParent", medals);
		Set(complete, "Details", Obj("Details", completePanel));
		Button("nextBtn", completePanel, 4, -6, completePanel, "onNextPressed");
		Button("completeRetryBtn", completePanel, 0, -6, completePanel, "onRetryPressed");
		Button("completeBackBtn", completePanel, -4, -6, completePanel, "onBackPressed");
		Set(hudScript, "LevelCompletePanel", Hidden(completePanel));

		// Special powers.
		GameObject durations = Hidden(Sprite("freezeDurations", hud, 0, 10));
		// The hidden durations sprite carries an eight-frame FreezeDuration clip and is shared by
		// the freeze and shield powers. The mines use their own.
		Animator(durations, "FreezeDuration", 8);
		// One hidden text is shared by all three powers and the mine.
		TextMesh timeLeft = Hidden(Text("TimeLeftText", hud, "", 0, 11).gameObject).GetComponent<TextMesh>();

		// Power buttons sit at x -5, 0 and 5, y -13, and each messages itself.
		GameObject freeze = PowerButton("btnFreeze", hud, -5, "FreezeButtonAction");
		freeze.AddComponent<Rigidbody2D>().isKinematic = true;
		FreezeSpecialPowerScript freezePower = freeze.AddComponent<FreezeSpecialPowerScript>();
		// The freeze area is centred at the world origin with a 60 by 40 trigger box.
		freezePower.freezeImage = PowerArea("freezeImage", freeze, new Vector3(0, 0, 0), new Vector2(60, 40));
		freezePower.freezeDurations = durations;
		freezePower.TimeLeftText = timeLeft;

		GameObject shield = PowerButton("btnShield", hud, 0, "ShieldButtonAction");
		shield.AddComponent<Rigidbody2D>().isKinematic = true;
		ShieldSpecialPowerScript shieldPower = shield.AddComponent<ShieldSpecialPowerScript>();
		// The shield covers the hero's column, wherever its start height puts it.
		shieldPower.shieldImage = PowerArea("shieldImage", shield, new Vector3(-20, -1, 0), new Vector2(8, 30));
		shieldPower.freezeDurations = durations;
		shieldPower.TimeLeftText = timeLeft;
		shieldPower.overlay = Hidden(Obj("shieldOverlay", shield));

		GameObject mines = PowerButton("btnMines", hud, 5, "MinesButtonAction");
		MinesSpecialPowerScript minesPower = mines.AddComponent<MinesSpecialPowerScript>();
		// The hidden mine template, tagged Mine, has a 1 by 1 3D box, a 1.5-radius 2D trigger and
		// a second MinesSpecialPowerScript of its own.
		GameObject mine = Hidden(Sprite("Mine", mines));
		mine.tag = "Mine";
		Box(mine, 1, 1);
		CircleCollider2D mineArea = mine.AddComponent<CircleCollider2D>();
		mineArea.radius = 1.5f;
		mineArea.isTrigger = true;
		mine.AddComponent<Rigidbody2D>().isKinematic = true;
		Animator(Hidden(Sprite("MineAnim", mine)), "Blast", 5);
		MinesSpecialPowerScript mineScript = mine.AddComponent<MinesSpecialPowerScript>();
		minesPower.mineImage = mine;
		// Three mines go to (-8, -8), (-4, -2) and (0, 4), starting from (-16, -4).
		minesPower.minesCount = 3;
		minesPower.startPos = Obj("minesStart", hud, -16, -4).transform;
		minesPower.postions = new Transform[3];
		for (int i = 0; i < 3; i++) minesPower.postions[i] = Obj("minePosition" + (i + 1), hud, -8 + 4 * i, -8 + 6 * i).transform;
		GameObject mineDurations = Hidden(Sprite("mineDurations", hud, 0, 9));
		minesPower.freezeDurations = mineDurations;
		minesPower.TimeLeftText = timeLeft;
		minesPower.overlay = Hidden(Obj("minesOverlay", mines));
		mineScript.freezeDurations = mineDurations;
		mineScript.TimeLeftText = timeLeft;

		// The spawner, its fish and the floating texts.
		GameObject spawnerObject = Obj("EnemySpawner");
		// Four spawn points at x 24, y -9, -3, 3 and 9.
		for (int i = 0; i < 4; i++) Obj("SpawnPoint" + (i + 1), spawnerObject, 24, -9 + 6 * i);
		EnemySpawnerScriptCSS spawner = spawnerObject.AddComponent<EnemySpawnerScriptCSS>();
		// Each cast holds because Fish(i) adds FishTypes[i] to the root.
		spawner.smallFish = (SmallFish)Fish(0);
		spawner.largeFish = (LargeFish)Fish(1);
		spawner.helmetFish = (HelmetFishScript)Fish(2);
		spawner.pirhanaFish = (PirhanaFish)Fish(3);
		spawner.bigHelmetFish = (BigHelmetFishScript)Fish(4);
		spawner.bigFish = (BigFish)Fish(5);
		spawner.bigFishTNT = (BigFishTNT)Fish(6);
		spawner.overlay = Hidden(Obj("overlay-tutorial", hud));
		// Level 1 gives 5 fish, and the pieces scene's level 4 gives 8.
		spawner.totalEnemyInLevel = 4 + level;
		// One slot in the enemy container for each fish of the level.
		for (int i = 0; i < spawner.totalEnemyInLevel; i++) Obj("enemy" + (i + 1), gameplay.enemyContainer);
		spawner.spawnDelta = 2;
		spawner.swarm = new group[0];
		spawner.EnemyProbabilityInLevel = new float[FishNames.Length];
		// Example, level 3: weights 10, 6, 0, 0, 0, 0, 0, so only small and large fish spawn.
		for (int i = 0; i < FishNames.Length; i++) spawner.EnemyProbabilityInLevel[i] = FishUnlock[i] <= level ? FishWeight[i] : 0;

		GameObject pool = Obj("PoolHandler");
		TextMesh floating = Text("TextEffect", null);
		// The floating text is a root object made into a prefab for the pool.
		Engine.MakePrefab(floating.gameObject);
		pool.AddComponent<PoolHandler>().textEffectPrefab = floating;

		// Here the tutorial handler and its panel sit under the HUD.
		GameObject tutorial = Obj("TutorialHandler", hud, 0, 0, "TutorialHandler");
		TutorialHandler handler = tutorial.AddComponent<TutorialHandler>();
		handler.level = level;
		handler.tutorialPanel = Hidden(Obj("tutorialPanel", hud));
		Steps(tutorial, 3);
	}

	/// <summary>
	/// The puzzle pieces a stage can hold, placed in a level of their own to the right of the hero:
	/// a mirror, a wooden box, a rope, a box, an explosive barrel, a civilian, a knife, a floor
	/// button with its slides, the grenade and sub guns, a bike and a TNT piranha.
	/// </summary>
	static void Pieces()
	{
		// No fish swim here, so nothing crosses the shots at the pieces.
		GameObject.Find("EnemySpawner").GetComponent<EnemySpawnerScriptCSS>().disableSpawning = true;
		// Screen bounds are given as markers at y ±15 and x ±25.
		GameObject root = Obj("Root");
		ScreenResolutionHandler screen = root.AddComponent<ScreenResolutionHandler>();
		screen.up = Obj("up", root, 0, 15).transform;
		screen.down = Obj("down", root, 0, -15).transform;
		screen.left = Obj("left", root, -25, 0).transform;
		screen.right = Obj("right", root, 25, 0).transform;
		// Found by name, so this relies on PlayScene having built the HUD first.
		HUDScript hud = GameObject.Find("HUD").GetComponent<HUDScript>();

		GameObject mirror = Piece("Mirror", "GlassWall", 0, 8, 2, 4);
		mirror.AddComponent<AudioSource>();
		// Beside the 2D box from Piece, the mirror gets a 3D trigger box whose depth is raised
		// from 1 to 10.
		BoxCollider glass = Box(mirror, 2, 4);
		glass.size = new Vector3(2, 4, 10);
		glass.isTrigger = true;
		mirror.AddComponent<Rigidbody>().isKinematic = true;
		mirror.AddComponent<MirrorScript>();

		// The wooden box is tagged GlassWall, like the mirror.
		GameObject box = Piece("WoodenBox", "GlassWall", 0, 2, 2, 2);
		box.AddComponent<AudioSource>();
		Box(box, 2, 2);
		WoodenBoxScript wooden = box.AddComponent<WoodenBoxScript>();
		// Five blank frames, 0 to 4. Frame 1 fires DisbleRenderOfParent and the last frame fires
		// AnimationEnded.
		wooden.BlastAnim = Animator(Hidden(Sprite("BlastAnim", box)), "Blast", 5);
		wooden.BlastAnim.clips[0].frames[1].triggerEvent = true;
		wooden.BlastAnim.clips[0].frames[1].eventInfo = "DisbleRenderOfParent";
		wooden.BlastAnim.clips[0].frames[4].triggerEvent = true;
		wooden.BlastAnim.clips[0].frames[4].eventInfo = "AnimationEnded";

		GameObject rope = Obj("RopeParent", null, 0, -4);
		// Pieces are built at world positions and then reparented. Unity keeps the world position
		// on reparenting, so the node stays at y -4 and the ropes sit at -2.8 and -1.6.
		Piece("RopeNode", "RopeNode", 0, -4, 2, 1.5f).AddComponent<RopeNode>().transform.parent = rope.transform;
		for (int i = 1; i <= 2; i++) Piece("rope" + i, "Rope", 0, -4 + 1.2f * i, 0.3f, 1).transform.parent = rope.transform;
		// Box here is the component type, not the helper method of the same name.
		Piece("Box", "Box", 6, -10, 1, 1).AddComponent<Box>();

		GameObject barrel = Sprite("Barrel", null, 0, -8);
		barrel.tag = "Barrel";
		barrel.AddComponent<CircleCollider2D>().radius = 1;
		Explosive explosive = barrel.AddComponent<Explosive>();
		// The barrel explodes within radius 4, after a 0.5 s delay, over 0.5 s.
		explosive.rediousOfImpact = 4;
		explosive.delayBeforeExplode = 0.5f;
		explosive.explodeTime = 0.5f;
		explosive.blast = Hidden(Sprite("barrelBlast", barrel));

		GameObject civilian = Piece("Civilian", "Civilian", -9, 11, 2, 3);
		Rigidbody2D civilianBody = civilian.AddComponent<Rigidbody2D>();
		civilianBody.gravityScale = 0;
		Civilian person = civilian.AddComponent<Civilian>();
		person.animatedEnemy = Sprite("animatedCivilian", civilian);
		person.ragdoll = Hidden(Obj("ragdoll", civilian));
		// The ragdoll arm keeps its world position (0.5, 0) when moved under the hidden ragdoll.
		GameObject limb = Piece("arm", "Untagged", 0.5f, 0, 0.5f, 1);
		limb.transform.parent = person.ragdoll.transform;
		limb.AddComponent<Rigidbody2D>().isKinematic = true;
		person.blast = Hidden(Sprite("civilianBlast", civilian));
		person.eye = Sprite("eye", civilian);

		// A second civilian, whom a bubble shot catches and floats away.
		GameObject caught = Piece("Civilian2", "Civilian", 14, -12, 2, 3);
		caught.AddComponent<Rigidbody2D>().gravityScale = 0;
		Civilian second = caught.AddComponent<Civilian>();
		second.animatedEnemy = Sprite("animatedCivilian2", caught);
		second.ragdoll = Hidden(Obj("ragdoll2", caught));
		second.blast = Hidden(Sprite("civilianBlast2", caught));
		GameObject bubbleShot = Piece("BaloonShot", "BaloonShot", 22, -12, 1, 1);
		Rigidbody2D bubbleBody = bubbleShot.AddComponent<Rigidbody2D>();
		bubbleBody.gravityScale = 0;
		// Starting 8 units right of Civilian2 and moving left at 3 per second, the bubble shot
		// reaches it in about 2.7 s if unhindered.
		bubbleBody.velocity = new Vector2(-3, 0);
		bubbleShot.AddComponent<BubbleShotBullet>();

		// An enemy thug's ragdoll: its parts answer for the enemy they belong to.
		GameObject thug = Obj("Thug", null, -14, -13, "enemy");
		// The body and head point back to this one Enemy.
		Enemy thugEnemy = thug.AddComponent<Enemy>();
		GameObject thugBody = Piece("thugBody", "enemy", -14, -13, 1, 2);
		thugBody.transform.parent = thug.transform;
		thugBody.AddComponent<RagDollBodyPart>().enemyObj = thugEnemy;
		GameObject thugHead = Piece("thugHead", "Head", -14, -11.5f, 1, 1);
		thugHead.transform.parent = thug.transform;
		thugHead.AddComponent<RagdollHead>().enemyObj = thugEnemy;

		// The 30-tall wall spans y -15 to 15, the same as the up and down markers.
		GameObject wall = Piece("Wall", "ConcreteWall", 20, 0, 1, 30);
		wall.GetComponent<BoxCollider2D>().isTrigger = false;
		GameObject knife = Piece("Knife", "Knife", 16, 0, 1, 0.3f);
		Rigidbody2D knifeBody = knife.AddComponent<Rigidbody2D>();
		knifeBody.gravityScale = 0;
		// At 4 per second from x 16, the knife meets the wall at x 20 in about a second.
		knifeBody.velocity = new Vector2(4, 0);
		knife.AddComponent<Knife>().speed = 4;

		GameObject floorButton = Piece("SlideButton", "Button", 6, -13, 3, 1);
		SlidesTrigger trigger = floorButton.AddComponent<SlidesTrigger>();
		// The floor button, tagged Button, is tied to tutorial step 4 and moves its one slide by
		// (5, 0, 0).
		trigger.tutorialStep = 4;
		MoveAbleSlide slide = Piece("Slide", "WoodenMovePieces", 6, -6, 3, 0.5f).AddComponent<MoveAbleSlide>();
		slide.moveBy = new Vector3(5, 0, 0);
		trigger.moveAbleSlidesList = new MoveAbleSlide[] { slide };

		GameObject grenade = Obj("GrenadeGun", null, -12, 10);
		Obj("grenadeAim", grenade, 1, 0);
		Obj("FirePosition", grenade, 1, 0);
		GrenadeGun gun = grenade.AddComponent<GrenadeGun>();
		// The grenade gun shares the HUD's bullet prefab and holds three bullets.
		gun.BulletPrefab = hud.BulletPrefab;
		gun.bulletSpeed = 30;
		gun.maxBullets = 3;
		gun.mHud = hud;
		for (int i = 1; i <= 2; i++)
		{
			GameObject top = Sprite("grenadeTop" + i, grenade, 0, i);
			top.AddComponent<SubFireScript>().BulletPrefab = hud.BulletPrefab;
			Set(gun, "top" + i, top);
		}
		FireGernade fireGrenade = Obj("FireGernade", null, -12, 12).AddComponent<FireGernade>();
		// The grenade template is a hidden root sprite.
		fireGrenade.gernade = Hidden(Sprite("gernade"));

		GameObject bike = Piece("Bike", "enemy", -5, 13, 3, 2);
		bike.AddComponent<EnemyBO>();
		MoveAnimationHandler move = bike.AddComponent<MoveAnimationHandler>();
		move.animType = MoveAnimationHandler.AnimationType.MoveBy;
		move.considerX = MoveAnimationHandler.ConsiderX.Yes;
		// The bike moves by (0.2, 0, 0) over 4 s, carrying no other objects.
		move.movVector = new Vector3(0.2f, 0, 0);
		move.totalTime = 4;
		move.gameObjsToMov = new GameObject[0];
		BikeScript rider = bike.AddComponent<BikeScript>();
		rider.driver = Sprite("driver", bike);
		rider.blast = Hidden(Sprite("bikeBlast", bike));
		// The two engine sounds sit on hidden children.
		rider.s1 = Hidden(Obj("engine1", bike)).AddComponent<AudioSource>();
		rider.s2 = Hidden(Obj("engine2", bike)).AddComponent<AudioSource>();

		GameObject piranha = Obj("PirhanaTNT", null, 10, -12, "enemy");
		FadeOutAllSprites piranhaFade = piranha.AddComponent<FadeOutAllSprites>();
		piranhaFade.enabled = false;
		GameObject piranhaBody = Piece("dummy", "TNTFish", 0, 0, 2, 1);
		piranhaBody.transform.parent = piranha.transform;
		// Piece placed the body at world (0, 0). Reparenting keeps that, so its local position is
		// reset to put it on the root at (10, -12).
		piranhaBody.transform.localPosition = Vector3.zero;
		piranhaBody.GetComponent<BoxCollider2D>().isTrigger = true;
		piranhaBody.AddComponent<Rigidbody2D>().isKinematic = true;
		piranhaBody.AddComponent<EnemyBO>();
		piranhaBody.AddComponent<AudioSource>();
		PirhanaTNT tnt = piranhaBody.AddComponent<PirhanaTNT>();
		tnt.blast = Hidden(Sprite("blast", piranhaBody));
		Sprite("cuurentHealthBar", piranhaBody);
		Hidden(Sprite("explodeAnim", piranhaBody));
		piranhaFade.sprites = new tk2dSprite[] { piranhaBody.GetComponent<tk2dSprite>() };

		// Debris at (8, 12) with a lifetime of 1.
		Obj("Debris", null, 8, 12).AddComponent<Destroy>().lifetime = 1;
		Obj("TempBullet").AddComponent<TempBullet>();
		Obj("LagIndicator", null, -24, 0).AddComponent<Movement>();
		GameObject wave = Sprite("WaveBubble", null, -15, 0);
		WaveMovementScript waves = wave.AddComponent<WaveMovementScript>();
		waves.forwardSpeed = 0.05f;
		waves.upDownSpeed = 0.05f;
	}

	/// <summary>A piece with a sprite and a solid 2D box, tagged as the bullet's rules name it.</summary>
	static GameObject Piece(string name, string tag, float x, float y, float w, float h)
	{
		// The tag comes from the caller, "Untagged" included. The 2D box is sized w by h.
		GameObject go = Sprite(name, null, x, y);
		go.tag = tag;
		go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	/// <summary>A special power's button, which sends its message to itself.</summary>
	static GameObject PowerButton(string name, GameObject hud, float x, string message)
	{
		// Button first sets the HUD as target, and the button then replaces it with itself.
		GameObject button = Button(name, hud, x, -13, hud, message);
		button.GetComponent<Button>().target = button;
		return button;
	}

	/// <summary>The area a power covers: hidden, and grown from a dot when the power starts.</summary>
	static GameObject PowerArea(string name, GameObject button, Vector3 position, Vector2 size)
	{
		GameObject area = Hidden(Sprite(name, button));
		// This sets a world position, not an offset from the button.
		area.transform.position = position;
		// The area starts at 0.01 scale.
		area.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		BoxCollider2D box = area.AddComponent<BoxCollider2D>();
		box.size = size;
		box.isTrigger = true;
		return area;
	}

	static AudioSource[] Sounds(int count)
	{
		AudioSource[] sounds = new AudioSource[count];
		// Each source sits on its own root object, named sound0, sound1 and so on.
		for (int i = 0; i < count; i++) sounds[i] = Obj("sound" + i).AddComponent<AudioSource>();
		return sounds;
	}

	static void ResultTexts(MonoBehaviour panel, GameObject parent)
	{
		// The four hidden texts sit at y 2, 0, -2 and -4 and are assigned by field name. This
		// works on any panel script that declares these fields.
		Set(panel, "missionBonusText", Hidden(Text("missionBonusText", parent, "", 0, 2).gameObject).GetComponent<TextMesh>());
		Set(panel, "timeBonusText", Hidden(Text("timeBonusText", parent, "", 0, 0).gameObject).GetComponent<TextMesh>());
		Set(panel, "headShotsText", Hidden(Text("headShotsText", parent, "", 0, -2).gameObject).GetComponent<TextMesh>());
		Set(panel, "multikillsText", Hidden(Text("multikillsText", parent, "", 0, -4).gameObject).GetComponent<TextMesh>());
	}
}
