// The start: does the engine's part. It builds each scene that the scripts load by name out of the
// game's own classes, wired as the scene would be, runs frames of 0.1 s and takes what a player and the
// physics would give as commands, one a line (see README).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Reads commands from standard input until input ends or Application.Quit sets Engine.quit. A
	/// failing command prints its exception type and message, and the loop goes on. The prefs file
	/// is written once, after the loop ends.
	/// </summary>
	static void Main ()
	{
		Begin ("PlayerPrefs.txt");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
		{
			try
			{
				Run (line);
			}
			catch (Exception e)
			{
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			}
		}
		PlayerPrefs.Save ();
	}

	// Clears the engine, opens the PlayerPrefs file (null: none) and loads the first scene.
	public static void Begin (string prefs)
	{
		// Kept objects are destroyed too, so a second Begin starts from an empty engine. ToArray
		// is needed because Destroy removes objects from Engine.objects while it is being walked.
		foreach (GameObject g in Engine.objects.ToArray ())
			Object.Destroy (g);
		PlayerPrefs.Open (prefs);
		Application.platform = RuntimePlatform.WindowsEditor;
		Screen.width = 800;
		Screen.height = 480;
		Time.timeScale = 1;
		Engine.quit = false;
		// Each builder runs inside Engine.Load with Sync held off, so the scripts of a scene get
		// Awake only after the whole scene is wired.
		Engine.scenes["Main_menu"] = MainMenuScene;
		Engine.scenes["LevelSelection"] = LevelSelectionScene;
		Engine.scenes["LoadingScene"] = () => Add<LoadingScene> ("Loading");
		Engine.scenes["GamePlay"] = GamePlayScene;
		Engine.scenes["GameOver"] = GameOverScene;
		// The menu is built at once, but its scripts get Start only in the first frame that a
		// later command runs.
		Engine.Load ("Main_menu");
	}

	// Each command but wait and show is followed by one frame, and by more while they load a scene,
	// so that the new scene has started.
	public static void Run (string line)
	{
		// Words are split on spaces, so names in commands cannot contain spaces: "click Obj Method
		// 2" gives a[0] to a[3].
		string[] a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		switch (a[0])
		{
		case "click":
			// Every script on the first active object with that name gets the method called by
			// reflection, and a script without it is skipped. The optional fourth word is passed
			// as an int, or 0 when it is absent, and it is dropped for a method that takes no
			// parameters.
			foreach (MonoBehaviour b in Find (a[1]).GetComponents<MonoBehaviour> ())
				Engine.Call (b, a[2], a.Length > 3 ? int.Parse (a[3]) : 0);
			break;
		case "key":
			// The key is held for exactly one frame, so GetKeyDown sees it only in that frame. The
			// early return skips the trailing frames, so a scene that this frame loads has not run
			// Start yet.
			Input.key = Enum.Parse<KeyCode> (a[1]);
			Engine.Frame ();
			Input.key = KeyCode.None;
			return;
		case "move":
			Find (a[1]).transform.position = new Vector3 (float.Parse (a[2]), float.Parse (a[3]), float.Parse (a[4]));
			break;
		case "send":
			// Unlike Find, this looks among all objects, active or not, and a missing name throws
			// from First.
			GameObject other = Engine.objects.First (g => g.name == a[3]);
			// The argument fits the message: OnTriggerEnter gets the other object's Collider (one
			// is added if it has none), OnCollisionEnter gets a Collision naming it, and any other
			// message gets the GameObject itself, as OnParticleCollision takes.
			object arg = a[2] == "OnTriggerEnter" ? other.GetComponent<Collider> () ?? other.AddComponent<Collider> ()
				: a[2] == "OnCollisionEnter" ? new Collision { gameObject = other } : other;
			foreach (MonoBehaviour b in Find (a[1]).GetComponents<MonoBehaviour> ())
				Engine.Call (b, a[2], arg);
			break;
		case "drag":
			// The press is seen in the first frame, where GetMouseButtonDown is true. The move is
			// seen in the second, while the button is still held. The release shows as
			// GetMouseButtonUp in the first frame of the loop that follows.
			Input.mousePosition = new Vector3 (float.Parse (a[1]), float.Parse (a[2]), 0);
			Input.mouse = true;
			Engine.Frame ();
			Input.mousePosition = new Vector3 (float.Parse (a[3]), float.Parse (a[4]), 0);
			Engine.Frame ();
			Input.mouse = false;
			break;
		case "wait":
			// Seconds are rounded to whole frames of 0.1 s: "wait 2" runs 20 frames and "wait
			// 0.04" runs none. At timeScale 0 the frames still run, but game time does not
			// advance.
			for (int i = (int)Math.Round (float.Parse (a[1]) / Engine.step); i > 0; i--)
				Engine.Frame ();
			return;
		case "show":
			Console.WriteLine ("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
			// Each active object prints its name, then its Text, its Image's sprite name and its
			// LineRenderer points. A missing part prints as nothing.
			foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy))
				Console.WriteLine ("  " + g.name + " " + g.GetComponent<Text> ()?.text + g.GetComponent<Image> ()?.sprite
					+ string.Join (" ", g.GetComponent<LineRenderer> ()?.points ?? new Vector3[0]));
			return;
		default:
			throw new ArgumentException ("unknown command " + a[0]);
		}
		// Frame returns true only when it loaded a scene. A scene that loads another in its first
		// frame keeps this loop going until a frame loads nothing.
		while (Engine.Frame ())
		{
		}
	}

	/// <summary>
	/// Only active objects are found, and when names repeat, the first in creation order wins.
	/// </summary>
	static GameObject Find (string name) =>
		Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy) ?? throw new ArgumentException ("no active object " + name);

	/// <summary>
	/// Setting the parent keeps the world position at the origin, so At called later still places
	/// the object in world coordinates.
	/// </summary>
	static GameObject Go (string name, bool active = true, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject (name) { tag = tag };
		g.SetActive (active);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Puts the object on the ground plane (y 0) at world x and z, and returns it so that the call
	/// chains after Go.
	/// </summary>
	static GameObject At (this GameObject g, float x, float z)
	{
		g.transform.position = new Vector3 (x, 0, z);
		return g;
	}

	static T Add<T> (string name) where T : Component, new () => Go (name).AddComponent<T> ();
	/// <summary>
	/// Names ("Lock", 3) gives Lock0, Lock1 and Lock2.
	/// </summary>
	static string[] Names (string name, int count) => Enumerable.Range (0, count).Select (i => name + i).ToArray ();
	static GameObject[] Gos (string[] names, bool active = true) => names.Select (n => Go (n, active)).ToArray ();
	/// <summary>
	/// These sprites carry only a name, which is what "show" prints.
	/// </summary>
	static Sprite[] Sprites (params string[] names) => names.Select (n => new Sprite { name = n }).ToArray ();

	static void MainMenuScene ()
	{
		// The ad instance is static and outlives scenes, so these fields are set again on each
		// load of the menu.
		ConsoliAds.Instance.rateUsURL = "market://details?id=" + GameConstants.PACKAGE_NAME;
		ConsoliAds.Instance.moreFunURL = GameConstants.MORE_APPS_URL;
		Add<PluginsInitialization> ("Plugins");
		// GameManager is kept across loads, so a return to the menu finds the existing one and
		// adds no second copy.
		if (!Object.FindObjectOfType (typeof (GameManager)))
			Object.DontDestroyOnLoad (Add<GameManager> ("GameManager"));
		MainMenu menu = Add<MainMenu> ("Menu");
		menu.img_position = new[] { "TitleImage0", "TitleImage1", "MoreAppsImage" }.Select (Add<Image>).ToArray ();
		menu.images = Sprites (Names ("Title", 4));
		menu.more_app = Sprites (Names ("MoreApp", 6));
		menu.dialogues = Gos (new[] { "ExitDialog", "RateUsDialog" }, false);
	}

	static void LevelSelectionScene ()
	{
		LevelSelection selection = Add<LevelSelection> ("LevelSelection");
		// Ten locks and ten star slots, as many as the levels built in GamePlayScene.
		selection.lock_imges = Gos (Names ("Lock", 10));
		selection.lock_dialogue = Go ("LockDialog", false);
		selection.star_image_position = Names ("Stars", 10).Select (Add<Image>).ToArray ();
		selection.star_images = Sprites ("OneStar", "TwoStars", "ThreeStars");
	}

	// Levels 0-1 are won on foot, 2 and 6 with the fire truck, 4 and 8 with the lifter, the rest
	// with the ambulance.
	static void GamePlayScene ()
	{
		LevelManager manager = Add<LevelManager> ("LevelManager");
		manager.levels = Gos (Names ("Level", 10));
		// The order fixes each control's index. Index 14 is Player, the only control made active
		// here, and it gets the Player tag.
		manager.controls = Gos (new[] { "Accelerator", "Brake", "SteerLeft", "SteerRight", "Horn", "PauseButton", "SettingButton",
			"PausePanel", "SettingPanel", "TimeUpPanel", "WaterOnButton", "WaterOffButton", "SprayLeft", "SprayRight",
			"Player", "Joystick", "JumpButton", "RunButton" }, false);
		manager.controls[14].SetActive (true);
		manager.controls[14].tag = "Player";
		// Cameras 0 (vehicle) and 1 (UI) start on, and 2 (blast) and 3 (spray) start off.
		manager.cameras = Gos (new[] { "VehicleCamera", "UICamera", "BlastCamera", "SprayCamera" });
		manager.cameras[2].SetActive (false);
		manager.cameras[3].SetActive (false);
		manager.objective_dialogue = Gos (Names ("ObjectiveDialog", 10), false);
		// Two pairs of plane and wreck, with each wreck hidden at the start.
		manager.airplane = Gos (new[] { "Plane0", "Wreck0", "Plane1", "Wreck1" });
		manager.airplane[1].SetActive (false);
		manager.airplane[3].SetActive (false);
		manager.audio_source = Add<AudioSource> ("Audio");
		manager.clips = new[] { new AudioClip { name = "ExplosionClip" }, new AudioClip { name = "AlarmClip" } };

		timeSystem timer = Add<timeSystem> ("Timer");
		timer.time_text = timer.gameObject.AddComponent<Text> ();
		// Limits in seconds for levels 0 to 9. timeSystem starts its clock from the entry for the
		// current level, such as 55 for level 4.
		timer.level_time = new float[] { 40, 45, 50, 50, 55, 50, 50, 55, 55, 59 };
		timer.manager = manager;
		Objective objective = Add<Objective> ("Objective");
		objective.timer = timer;
		objective.manager = manager;

		CameraControl view = Add<CameraControl> ("CameraControl");
		view.camera_view = manager.cameras[0].AddComponent<EVP.VehicleCameraController> ();
		// Each level gets a child Structure object, so that object is active only while its level
		// is.
		view.strature = manager.levels.Select ((l, i) => Go ("Structure" + i, true, l)).ToArray ();

		FinalDestination destination = Add<FinalDestination> ("Destination");
		// Each incident area is a hidden child of its level, at world (0, 0, 40). ParkingAmbulance
		// matches trigger objects against exactly these.
		destination.incident_area = manager.levels.Select ((l, i) => Go ("Incident" + i, false, l).At (0, 40)).ToArray ();
		destination.parking_area = new[] { Go ("Hospital0", false).At (100, 0), Go ("Hospital1", false).At (-40, 0) };
		GameObject ambulance = Go ("Ambulance");
		ambulance.AddComponent<LineRenderer> ();
		AmbulancePath path = ambulance.AddComponent<AmbulancePath> ();
		path.incident_area = destination.incident_area.Select (g => g.transform).ToArray ();
		path.target = destination.parking_area.Select (g => g.transform).ToArray ();
		ParkingAmbulance parking = ambulance.AddComponent<ParkingAmbulance> ();
		parking.destination = destination;
		parking.task = objective;
		view.ambulance = ambulance.transform;

		GameObject truck = Go ("FireTruck").At (0, -20);
		truck.AddComponent<LineRenderer> ();
		// The fire carries the Fire tag that WaterParticle tests for.
		truck.AddComponent<FireTruckPath> ().incident_area = Go ("Fire", true, null, "Fire").At (30, 30).transform;
		manager.fire_truck = truck.AddComponent<Rigidbody> ();
		// The water is a hidden child of the truck, so it moves with the truck.
		manager.water_particle = Go ("Water", false, truck);
		manager.rotation = manager.water_particle.AddComponent<WaterParticle> ();
		manager.rotation.task = objective;
		manager.cameras[3].AddComponent<SmoothFollowOld> ().target = truck.transform;
		// The truck is built in every level but stays active only in levels 2 and 6, read from
		// current_level as the scene is built.
		truck.SetActive (LevelSelection.current_level == 2 || LevelSelection.current_level == 6);
		view.fire_truck = truck.transform;

		GameObject lifter = Go ("Lifter", true, null, "Lifter").At (-20, 0);
		AttachAeroplane attach = lifter.AddComponent<AttachAeroplane> ();
		attach.lifter = lifter;
		attach.lifter_rigidbody = lifter.AddComponent<Rigidbody> ();
		attach.manager = manager;
		attach.camera_view = view;
		attach.plane = Go ("Aeroplane").At (-20, 30);
		attach.plane_collider = new[] { Go ("PlaneCollider0", true, attach.plane), Go ("PlaneCollider1", true, attach.plane) };
		attach.position_aeroplane = Go ("AeroplanePosition");
		attach.attach_btn = Go ("AttachButton", false);
		attach.lifter_position = Go ("LifterPosition").At (-20, 25);
		attach.parking_off = Go ("LifterParking", true, null, "Lifter");
		attach.parking_off.AddComponent<LifterParking> ().attach = attach;
		attach.parking = Go ("AeroplanePark", false).At (60, 60);
		attach.parking.AddComponent<AeroplnePark> ().task = objective;
		view.lifter = lifter.transform;

		foreach (GameObject bomb in Gos (Names ("Bomb", 2)))
			bomb.AddComponent<BombSearch> ().task = objective;

		GameObject soldier = Go ("Soldier").At (10, -10);
		soldier.AddComponent<NavMeshAgent> ();
		SoliderWorking working = soldier.AddComponent<SoliderWorking> ();
		working.animations = soldier.AddComponent<Animation> ();
		working.animation_names = new[] { "Walk", "Salute" };
		working.target = Go ("SoldierTarget").At (10, 40).transform;
		working.event_point = soldier.transform;
		working.distance = 5;
		// The civilian gets a Collider so that Physics.Raycast can hit it when the ray passes
		// within a unit of it.
		Go ("Civilian", true, null, "Civilian").At (10, 0).AddComponent<Collider> ();

		// Its OnDrawGizmos runs in every frame, because Frame calls that message on every live
		// script.
		Go ("Marker").At (5, 5).AddComponent<GizmoObject> ().GSize = 2;
	}

	static void GameOverScene ()
	{
		GameFinish finish = Add<GameFinish> ("GameFinish");
		finish.dialogues = Gos (new[] { "SuccessDialog", "FailureDialog" }, false);
		finish.timing = Go ("TimeText");
		finish.timing.AddComponent<Text> ();
		finish.score = Go ("Score");
		finish.stars = Gos (new[] { "OneStar", "TwoStars", "ThreeStars" }, false);
		// The audio source sits on the GameFinish object itself.
		finish.audio_source = finish.gameObject.AddComponent<AudioSource> ();
		finish.clip_success = new AudioClip { name = "SuccessClip" };
		finish.clip_failure = new AudioClip { name = "FailureClip" };
		finish.next_btn = Go ("NextButton");
	}
}
