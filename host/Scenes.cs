/*
 * Builds each scene in code. Register maps Menu, Level1 and Level2 to builder methods, and
 * Engine.LoadLevel calls one with its loading flag set, then awakens the components of every
 * active object. Helpers stack up a scene object: Obj places and tags it under a parent, Picture
 * adds a named sprite, Button adds a collider and a DialogButton, and Text adds a TextMesh. Menu
 * builds each menu screen as a root of one scene, with the screens other than MainMenu inactive,
 * and hands them to SceneSwitcher. The two levels share Player, Animal and Points.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds, in code, each scene that the scripts expect: the objects they find by name or tag, their
/// components and inspector values.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order fixes an index shared by three parallel arrays in WeaponSelection. Gun i gets a
	/// picture, a label button and a power bar text of 2i+2 bars, so Hawk, at index 3, has 8.
	/// BarScaleScript.showPowers counts from one, so index 3 is shown by showPowers(4).
	/// </summary>
	public static readonly string[] Guns = { "Rifle", "Dragonov", "MK11", "Hawk", "Mini" };

	public static void Register()
	{
		Application.levels["Menu"] = Menu;
		Application.levels["Level1"] = Level1;
		Application.levels["Level2"] = Level2;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent, and
	/// activation comes last. The default tag, Untagged, is the one show leaves out.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static GameObject Picture(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject go = Obj(name, parent, x, y, 0, active);
		go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(120, 60) { name = name }, new Rect(0, 0, 120, 60), new Vector2(0.5f, 0.5f));
		return go;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject go = Picture(name, parent, x, y, active);
		// The box is what Physics.Raycast tests, so a click can hit the button. At scale 1, a
		// button at (0, 1, 0) spans x from -1 to 1 and y from 0.5 to 1.5.
		go.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
		go.AddComponent<DialogButton>();
		return go;
	}

	static GameObject Text(string name, GameObject parent, float x, float y, string text, bool active = true)
	{
		GameObject go = Obj(name, parent, x, y, 0, active);
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	static void Menu()
	{
		// Click aims through the camera tagged HUDCamera. Its projection is orthographic with size
		// 5, looking along +z from z -10. On the 1136 by 640 screen, the half width is 5 × 1136 /
		// 640 = 8.875, so PlayButton at (0, 1, 0) lands at ((0 / 8.875 + 1) / 2 × 1136, (1 / 5 +
		// 1) / 2 × 640) = (568, 384).
		Obj("HUDCamera", null, 0, 0, -10, tag: "HUDCamera").AddComponent<Camera>();
		SceneSwitcher switcher = Obj("SceneSwitcher", null).AddComponent<SceneSwitcher>();
		Obj("AdMob", null);
		// The object is built inactive. ConsoliAds.Awake, which sets Instance, runs only once the
		// object is activated, so this object becomes Instance only then.
		GameObject consoliAds = Obj("ConsoliAds", null, active: false);
		consoliAds.AddComponent<ConsoliAds>();

		GameObject mainMenu = Obj("MainMenu", null);
		MainMenuScript menu = mainMenu.AddComponent<MainMenuScript>();
		menu.ConsoliToActivate = consoliAds;
		Button("PlayButton", mainMenu, 0, 1);
		Button("StoreButton", mainMenu, -4, -1);
		Button("MoreButton", mainMenu, 4, -1);
		Button("RateUsButton", mainMenu, -4, -3);
		Button("PolicyButton", mainMenu, 0, -3);
		Button("FBlike", mainMenu, 4, -3);
		Button("GCLogin", mainMenu, -6, 3);
		Button("Achivements", mainMenu, 6, 3);
		// The dialog sits at z -1, nearer the camera than the menu buttons at z 0. Physics.Raycast
		// keeps the nearest hit, so while the dialog is active its buttons win wherever they
		// overlap the menu's. While it is inactive, it is not hit at all.
		menu.ratingDialog = Obj("RatingDialog", mainMenu, 0, 0, -1, false);
		menu.ratingDialog.AddComponent<RateUsDialog>();
		Text("text_rate", menu.ratingDialog, 0, 2, "Do you like the game?");
		Button("button_likeit", menu.ratingDialog, -3, 0);
		Button("button_notnow", menu.ratingDialog, 0, 0);
		Button("button_bug", menu.ratingDialog, 3, 0);

		GameObject levelSelection = Obj("LevelSelectionGUI", null, active: false);
		Text("text_levels", levelSelection, 0, 3, "Select a level");

		GameObject weaponSelection = Obj("WeaponSelection", null, active: false);
		WeaponSelection(weaponSelection);
		GameObject more = Obj("MoreScene", null, active: false);
		MoreScene moreScene = more.AddComponent<MoreScene>();
		// These names also exist under WeaponSelection. GameObject.Find returns only active
		// objects, so which one is found depends on which screen is active.
		Text("text_total_cash", more, 5, 4, "0");
		Text("text_total_rank", more, 2, 4, "1");
		Button("Back Btn", more, -6, 3);
		moreScene.offerButtons = Obj("offerButtons", more);
		// Offer1 to Offer4 sit at x -4.5, -1.5, 1.5 and 4.5, and each button's Tagging holds its
		// number.
		for (int i = 1; i <= 4; i++) Button("Offer" + i, moreScene.offerButtons, -7.5f + 3 * i, 0).GetComponent<DialogButton>().Tagging = i;

		switcher.mainMenuScene = mainMenu;
		switcher.levelSelectionScene = levelSelection;
		switcher.weaponSelectionScene = weaponSelection;
		switcher.moreScene = more;
	}

	static void WeaponSelection(GameObject screen)
	{
		WeaponSelectionScript script = screen.AddComponent<WeaponSelectionScript>();
		BarScaleScript bars = screen.AddComponent<BarScaleScript>();
		script.allGuns = Obj("allGuns", screen, -0.81f, 1);
		script.gunNames = Obj("gunNames", screen, 0, 3);
		script.weaponsArray = new GameObject[Guns.Length];
		script.weaponsLabelButtons = new GameObject[Guns.Length];
		script.powerBarsArray = bars.powerBarsArray = new GameObject[Guns.Length];
		for (int i = 0; i < Guns.Length; i++)
		{
			script.weaponsArray[i] = Picture(Guns[i], script.allGuns, 16 * i, 0);
			Text("name_" + Guns[i], script.gunNames, 0, 0, Guns[i], i == 0);
			// Label buttons sit at x -6, -3, 0, 3 and 6, each with an inactive highlight child.
			script.weaponsLabelButtons[i] = Button("label_" + Guns[i], screen, -6 + 3 * i, -4.2f);
			Obj("highlight", script.weaponsLabelButtons[i], active: false);
			script.powerBarsArray[i] = Text("powerBars_" + Guns[i], screen, 0, -0.5f, new string('|', 2 * i + 2), false);
		}
		Text("text_Buy", screen, 0, -2.8f, "Buy");
		Text("text_Cost", screen, 0, -1.4f, "");
		Text("text_total_cash", screen, 5, 4, "0");
		Text("text_total_rank", screen, 2, 4, "1");
		Button("BackButton", screen, -6, 3);
		Button("MoreCashButton", screen, 6, 3);
		Button("WatchVideoAdButton", screen, 6, -2);
		Picture("UnlockAll", screen, -6, -3);
		Button("GunPassButton", screen, -6, -2);
		Picture("Locked", screen, 0, 2.2f);
		Button("BuyButton", screen, 0, -2);
		Button("RestoreButton", screen, -3, -3);
		Button("GunpassBuyButton", screen, -3, -2);
		script.leftNavButton = Button("LeftNavButton", screen, -4, 1).GetComponent<DialogButton>();
		script.rightNavButton = Button("RightNavButton", screen, 4, 1).GetComponent<DialogButton>();
		GameObject dialog = Obj("NotEnoughCoinsDialog", screen, 0, 0, -1);
		Text("text_not_enough", dialog, 0, 1, "Not enough coins");
		Button("CashOkButton", dialog, -2, -1);
		Button("GetCashButton", dialog, 2, -1);
	}

	/// <summary>The player's view, the blood overlay and the death sound's source, in both levels.</summary>
	static void Player()
	{
		// Tags let the scripts find the parts. Main Camera under FPS is tagged MainCamera, so
		// Camera.main returns it. Its field of view of 30 plays no part in Camera's screen
		// projection, which uses orthographicSize.
		GameObject player = Obj("Player", null, 0, 1, 0, tag: "Player");
		GameObject fps = Obj("FPS", player, tag: "FPS");
		fps.AddComponent<FPS>();
		Obj("Main Camera", fps, tag: "MainCamera").AddComponent<Camera>().fieldOfView = 30;
		Obj("PlayerCollider", player, tag: "PlayerCollider").AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		Obj("Proxy Handler", null).AddComponent<AudioSource>();
		Picture("blood splatter", null, 0, 0);
	}

	static GameObject Animal(string name, float x, float z, params (string clip, float length, bool loop)[] clips)
	{
		GameObject animal = Obj(name, null, x, 0, z);
		// Each animal is a root with an AudioSource holding a breath clip, and its model is the
		// first child. Cycle reaches the model through GetChild(0), so the model must stay first.
		animal.AddComponent<AudioSource>().clip = new AudioClip { name = name + " breath" };
		Animation animation = Obj(name + " model", animal).AddComponent<Animation>();
		foreach (var c in clips)
		{
			animation.AddClip(c.clip, c.length);
			if (c.loop) animation[c.clip].wrapMode = WrapMode.Loop;
		}
		return animal;
	}

	static Transform[] Points(string name, params Vector3[] positions)
	{
		return positions.Select((p, i) => Obj(name + (i + 1), null, p.x, p.y, p.z).transform).ToArray();
	}

	static void Level1()
	{
		Player();
		GameObject herd = Obj("Herd", null, 0, 0, 30);
		DeerMovementScript deers = herd.AddComponent<DeerMovementScript>();
		deers.deers = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Three deer stand at x -6, 0 and 6, z 34. The first and third, at indexes 0 and 2,
			// face left.
			deers.deers[i] = Animal("Deer" + (i + 1), -6 + 6 * i, 34, ("WalkLoop", 1, true), ("Idle", 2, false), ("Surprised", 1, false), ("RunLoop", 0.8f, true));
			deers.deers[i].AddComponent<Enemy>().facingLeft = i % 2 == 0;
		}
		deers.moveDeers = deers.deers;
		deers.movePos = Points("movePos", new Vector3(-1, 0, 30), new Vector3(0, 0, 31), new Vector3(1, 0, 30));
		deers.fleePoint = Points("fleePoint", new Vector3(-30, 0, 60), new Vector3(0, 0, 70), new Vector3(30, 0, 60));
		deers.canMove = true;
		deers.canLookTo = true;
		deers.runSpeed = 10;

		ZoomAdjuster zoom = Obj("ZoomSlider", null).AddComponent<ZoomAdjuster>();
		zoom.zoomAdjuster = new Texture2D(40, 40) { name = "zoom knob" };
		zoom.isZoom = true;

		// Prefabs is inactive, so the Detonator under it is not live. The Missile's body is
		// kinematic, which keeps Physics.Step from moving it; overlaps with it are found only when
		// another body moves into its box.
		GameObject prefabs = Obj("Prefabs", null, active: false);
		GameObject missile = Obj("Missile", null, 0, 1, 60);
		Rigidbody body = missile.AddComponent<Rigidbody>();
		body.isKinematic = true;
		missile.AddComponent<BoxCollider>();
		Missile script = missile.AddComponent<Missile>();
		Obj("missile body", missile).AddComponent<MeshRenderer>();
		Obj("missile camera", missile).AddComponent<Camera>();
		script.smoke_trail = Obj("smoke trail", missile, active: false);
		script.prefab_detonator = Obj("Detonator", prefabs);
		DetonatorForce force = script.prefab_detonator.AddComponent<DetonatorForce>();
		force.power = 10;
		force.radius = 5;

		Obj("OilTank", null, 8, 0, 25).AddComponent<OilTank>();
		GameObject scope = Obj("Scope Overlay", null);
		scope.AddComponent<GUITexture>().pixelInset = new Rect(-480, -320, 960, 640);
		scope.AddComponent<MultiresolutionObject>();
		Demo demo = Obj("Demo", null).AddComponent<Demo>();
		demo.background = new Texture2D(960, 640) { name = "background" };
		demo.button = new Texture2D(120, 60) { name = "button" };
	}

	/// <summary>The animal's model cycles Idle and Idle2, each played numToPlay times.</summary>
	static void Cycle(GameObject animal, int[] numToPlay, float[] animSpeed, AudioClip[] sounds)
	{
		DinoAnimationScript cycle = animal.transform.GetChild(0).gameObject.AddComponent<DinoAnimationScript>();
		cycle.animations = new[] { "Idle", "Idle2" };
		cycle.numToPlay = numToPlay;
		cycle.animSpeed = animSpeed;
		cycle.sounds = sounds;
		cycle.isLoop = true;
	}

	static void Level2()
	{
		Player();
		GameObject predators = Obj("Predators", null, 0, 0, 40);
		DeerMovementScript script = predators.AddComponent<DeerMovementScript>();
		GameObject lion = Animal("Lion", -10, 40, ("Idle", 2, false), ("Idle2", 2, false), ("Surprised", 1, false), ("StandUp", 1, false), ("RunLoop", 0.7f, true), ("Attack_Run", 1, false));
		lion.AddComponent<AudioSource>().clip = new AudioClip { name = "lion roar" };
		lion.AddComponent<Enemy>().facingLeft = true;
		GameObject rex = Animal("TRexPrefab", 10, 45, ("Idle", 2, false), ("Idle2", 3, false), ("roarThreat", 2, false), ("WalkLoop", 1, true), ("Attack_Run", 1, false));
		// The arrays line up by index with the animations Idle and Idle2. The lion has numToPlay 2
		// and 1, with empty animSpeed and sounds. The T-Rex has numToPlay 1 and 2, animSpeed 1 and
		// 1.5, a growl for Idle, and null for Idle2.
		Cycle(lion, new[] { 2, 1 }, new float[0], new AudioClip[0]);
		Cycle(rex, new[] { 1, 2 }, new[] { 1f, 1.5f }, new[] { new AudioClip { name = "TRex growl" }, null });
		// Only the two animals are set; unlike Level1, there are no movePos points, and moveDeers
		// stays unset.
		script.deers = new[] { lion, rex };
		script.fleePoint = Points("fleePoint", new Vector3(-2, 0, 3), new Vector3(2, 0, 3));
		script.canAttack = true;
		script.canLookTo = true;
		script.runSpeed = 10;
		script.timeToBlur = 0.5f;
	}
}
