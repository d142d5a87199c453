/*
 * Drives the game end to end through xUnit facts. The constructor resets static game state and a
 * temporary prefs file, then starts the host. Each test feeds the host text commands and checks
 * objects found by name, PlayerPrefs values, the time scale and captured console output. The tests
 * share statics, one prefs file and the console writer, so parallel runs are switched off for the
 * whole assembly and every test relies on the constructor having run first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts in the Host's Main_menu with empty PlayerPrefs and drives the game with its commands.
public class JobTests
{
	/// <summary>
	/// One fixed path in the temp directory, so every test writes the same file. Tests that call
	/// PlayerPrefs.Open on it check that values reached the file, not just memory.
	/// </summary>
	static readonly string prefs = Path.Combine (Path.GetTempPath (), "job-tests-prefs.txt");

	/// <summary>
	/// xUnit builds a new instance for each fact, so this runs before every test.
	/// </summary>
	public JobTests ()
	{
		// File.Delete does not throw when the file is absent, so the very first test starts
		// cleanly too.
		File.Delete (prefs);
		// Static fields outlive a single test in the same process. The flags other tests change
		// (rate-us, control choice, failure, level, reward and ads) are put back here before the
		// host starts.
		GameFinish.rate_us = false;
		LevelManager.input_choice = 0;
		LevelManager.is_failure = false;
		LevelSelection.current_level = 0;
		PluginsInitialization.isRewarded = false;
		GameConstants.isAdsEnabled = true;
		// Called last so the host starts from the emptied prefs file and the reset flags.
		Host.Begin (prefs);
	}

	/// <summary>
	/// Commands run strictly in order, so a later command sees the effects of the earlier ones.
	/// </summary>
	static void Run (params string[] commands)
	{
		foreach (string command in commands)
			Host.Run (command);
	}

	/// <summary>
	/// Redirects Console.Out to a StringWriter only while the commands run, and returns everything
	/// they printed.
	/// </summary>
	static string Output (params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try
		{
			Run (commands);
		}
		finally
		{
			// Restored in finally so a throwing command does not leave later tests writing into
			// this buffer.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// First throws when no object has the name, and returns the first match if names repeat.
	/// Active uses Any instead, so a missing object counts as inactive rather than failing.
	/// </summary>
	static GameObject Find (string name) => Engine.objects.First (g => g.name == name);
	static bool Active (string name) => Engine.objects.Any (g => g.name == name && g.activeInHierarchy);
	static T Get<T> (string name) => Find (name).GetComponent<T> ();
	static Vector3 Position (string name) => Find (name).transform.position;

	// Opens a level as the loading scene does, then waits (5 s is the objective dialog).
	static LevelManager Play (int level, double seconds = 5.1)
	{
		// Set before Engine.Load so the scene loads the chosen level. With the default 5.1 s the
		// dialog is over by 0.1 s. Play(3, 0.1) stops while it is still showing.
		LevelSelection.current_level = level;
		Engine.Load ("GamePlay");
		Run ("wait " + seconds);
		return Get<LevelManager> ("LevelManager");
	}

	[Fact]
	public void MainMenuAlternatesItsSpritesAndAnswersItsButtons ()
	{
		Run ("wait 0.2");
		Assert.Equal ("Title0", Get<Image> ("TitleImage0").sprite.name);
		Assert.Equal ("MoreApp0", Get<Image> ("MoreAppsImage").sprite.name);
		// After a further second the images have moved on (TitleImage0 from Title0 to Title1,
		// MoreApps from MoreApp0 to MoreApp2), which shows the sprites alternate over time.
		Run ("wait 1");
		Assert.Equal ("Title1", Get<Image> ("TitleImage0").sprite.name);
		Assert.Equal ("Title3", Get<Image> ("TitleImage1").sprite.name);
		Assert.Equal ("MoreApp2", Get<Image> ("MoreAppsImage").sprite.name);
		Run ("key Escape");
		Assert.True (Active ("ExitDialog"));
		Run ("click Menu No");
		Assert.False (Active ("ExitDialog"));
		// Both link buttons run inside one capture, so a single log must hold both OpenURL lines.
		string log = Output ("click Menu MoreApp", "click Menu FeedBack");
		Assert.Contains ("OpenURL " + GameConstants.MORE_APPS_URL, log);
		Assert.Contains ("OpenURL market://details?id=" + GameConstants.PACKAGE_NAME, log);
		Run ("click Menu Play");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Run ("click LevelSelection Back", "click Menu Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RateUsIsRaisedOnTheThirdFinishUntilLiked ()
	{
		// The check at the top of the loop runs before each load, so rate_us is still false before
		// the third GameOver. Rate_Us goes 1, 2, 2 because Math.Min caps the expected count at 2.
		for (int i = 1; i <= 3; i++)
		{
			Assert.False (GameFinish.rate_us);
			Engine.Load ("GameOver");
			Run ("wait 0.1");
			Assert.Equal (Math.Min (i, 2), PlayerPrefs.GetInt ("Rate_Us"));
		}
		Run ("click GameFinish MainMenu");
		Assert.True (Active ("RateUsDialog"));
		Assert.Contains ("OpenURL market://details?id=", Output ("click Menu Likeit"));
		Assert.False (Active ("RateUsDialog"));
		// Once Likeit has been pressed, a further finish and MainMenu click no longer raises the
		// dialog.
		Engine.Load ("GameOver");
		Run ("wait 0.1", "click GameFinish MainMenu");
		Assert.False (Active ("RateUsDialog"));
	}

	[Fact]
	public void LevelSelectionOpensUpToTheSavedLevelAndLocksTheRest ()
	{
		// Saved level 2 opens levels up to 2: Lock2 is hidden and Lock3 is shown. Star_Status1 = 2
		// gives Stars1 the TwoStars sprite, while level 2, with no stars saved, has no sprite.
		PlayerPrefs.SetInt ("LevelNumber", 2);
		PlayerPrefs.SetInt ("Star_Status1", 2);
		Run ("click Menu Play");
		Assert.False (Active ("Lock2"));
		Assert.True (Active ("Lock3"));
		Assert.Equal ("TwoStars", Get<Image> ("Stars1").sprite.name);
		Assert.Null (Get<Image> ("Stars2").sprite);
		Run ("click LevelSelection LevelSelect 3");
		Assert.True (Active ("LockDialog"));
		Run ("click LevelSelection Okbtn");
		Assert.False (Active ("LockDialog"));
		Run ("click LevelSelection LevelSelect 2");
		Assert.Equal (2, LevelSelection.current_level);
		Assert.True (Active ("Level2"));
	}

	[Fact]
	public void LoadingSceneLoadsGamePlay ()
	{
		Engine.Load ("LoadingScene");
		Run ("wait 0.1");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartsWithItsObjectiveThenControlsAndTheTimer ()
	{
		// Level 3's timer reads 50 while the objective dialog is up. The dialog closes at 5 s, and
		// 1.5 s later, 1.6 s into play, about 48.4 s remain and the text shows 48. So the timer
		// does not count down during the dialog.
		Play (3, 0.1);
		Assert.True (Active ("Level3") && Active ("ObjectiveDialog3"));
		Assert.False (Active ("Level2") || Active ("Accelerator") || Active ("Player"));
		Assert.Equal ("50", Get<Text> ("Timer").text);
		Run ("wait 5");
		Assert.False (Active ("ObjectiveDialog3"));
		Assert.True (Active ("Accelerator") && Active ("SteerLeft") && Active ("VehicleCamera"));
		Assert.False (Active ("WaterOnButton"));
		Run ("wait 1.5");
		Assert.Equal ("48", Get<Text> ("Timer").text);
	}

	[Fact]
	public void SettingsChooseTiltOrButtonsAndControlsFollowTheChoice ()
	{
		// Setting freezes time and hides the controls. Tilt resumes and shows only the
		// accelerator. AllControllersOff and ActiveControl hide the controls and bring back the
		// chosen set. The second round with BtnControl brings back the steering buttons as well.
		Play (3);
		Run ("click LevelManager Setting");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("SettingPanel"));
		Assert.False (Active ("Accelerator"));
		Run ("click LevelManager Tilt");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Active ("Accelerator"));
		Assert.False (Active ("SteerLeft") || Active ("SettingPanel"));
		Run ("click LevelManager AllControllersOff");
		Assert.False (Active ("Accelerator"));
		Run ("click LevelManager ActiveControl");
		Assert.True (Active ("Accelerator"));
		Assert.False (Active ("SteerLeft"));
		Run ("click LevelManager Setting", "click LevelManager BtnControl", "click LevelManager AllControllersOff", "click LevelManager ActiveControl");
		Assert.True (Active ("SteerLeft") && Active ("Accelerator"));
	}

	[Fact]
	public void PauseFreezesTheGameUntilResumeAndRestartsOrLeaves ()
	{
		Play (3);
		Run ("click LevelManager Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("PausePanel"));
		string time = Get<Text> ("Timer").text;
		// With timeScale at 0, two seconds of waiting leave the timer text unchanged.
		Run ("wait 2");
		Assert.Equal (time, Get<Text> ("Timer").text);
		Run ("click LevelManager Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Active ("PausePanel"));
		Run ("click LevelManager Restart");
		Assert.True (Active ("ObjectiveDialog3"));
		Run ("click LevelManager MainMenu");
		Assert.Equal ("Main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void TimeUpOffersAVideoForThirtySecondsOrFailsTheLevel ()
	{
		Play (3);
		// Level 3's 50 s run out 0.2 s after this wait begins. WatchVideo grants 30 s; the 29.8
		// lower bound allows for time already ticked since the grant. Running out again brings the
		// panel back, and declining the reward fails the level with 00:00.
		Run ("wait 50.2");
		Assert.True (Active ("TimeUpPanel"));
		Assert.Equal (0, Time.timeScale);
		Run ("click LevelManager WatchVideo");
		Assert.False (Active ("TimeUpPanel"));
		Assert.InRange (timeSystem.time, 29.8f, 30);
		Run ("wait 30");
		Assert.True (Active ("TimeUpPanel"));
		Run ("click LevelManager NoRewardForUser");
		Assert.True (Active ("FailureDialog"));
		Assert.Equal ("00:00", Get<Text> ("TimeText").text);
	}

	[Fact]
	public void TimeUpOffersTheVideoOnceUntilARewardIsGiven ()
	{
		LevelManager manager = Play (3);
		// TimeUp is called directly. After its panel is hidden, a second TimeUp shows nothing.
		// Only GetReward makes the next TimeUp offer the video again.
		manager.TimeUp ();
		Find ("TimeUpPanel").SetActive (false);
		manager.TimeUp ();
		Assert.False (Active ("TimeUpPanel"));
		manager.GetReward ();
		manager.TimeUp ();
		Assert.True (Active ("TimeUpPanel"));
	}

	[Fact]
	public void FireTruckFollowsItsRouteAndPutsTheFireOutWithWater ()
	{
		// Level 2 is given 10.1 s, longer than the 5 s dialog. The truck's route line runs from
		// the truck straight to the fire.
		Play (2, 10.1);
		Assert.True (Active ("Wreck0") && Active ("WaterOnButton"));
		Assert.False (Active ("Plane0") || Active ("BlastCamera"));
		Assert.Equal (new[] { Position ("FireTruck"), Position ("Fire") }, Get<LineRenderer> ("FireTruck").points);
		// Spraying swaps the driving controls and vehicle camera for the spray set and freezes the
		// truck's position. WaterOff reverses this.
		Run ("click LevelManager WaterOn");
		Assert.True (Active ("Water") && Active ("SprayCamera") && Active ("SprayLeft"));
		Assert.False (Active ("Accelerator") || Active ("VehicleCamera"));
		Assert.Equal (RigidbodyConstraints.FreezePosition, Get<Rigidbody> ("FireTruck").constraints);
		Run ("click LevelManager WaterOff");
		Assert.False (Active ("Water") || Active ("SprayCamera"));
		Assert.True (Active ("Accelerator") && Active ("WaterOnButton"));
		// A particle hit on Fire while the water is on completes the level.
		Run ("click LevelManager WaterOn", "send Water OnParticleCollision Fire");
		Assert.True (Active ("SuccessDialog"));
	}

	[Fact]
	public void AmbulanceTakesThePatientToTheNearestHospital ()
	{
		Play (3);
		// Before pickup the route ends at the incident. After pickup it ends at whichever hospital
		// is nearer after each move: Hospital1 first, then Hospital0.
		Assert.Equal (Position ("Incident3"), Get<LineRenderer> ("Ambulance").points[1]);
		Run ("send Ambulance OnTriggerEnter Incident3");
		Assert.False (Active ("Incident3"));
		Run ("move Ambulance -30 0 0");
		Assert.Equal (Position ("Hospital1"), Get<LineRenderer> ("Ambulance").points[1]);
		Run ("move Ambulance 90 0 0");
		Assert.Equal (Position ("Hospital0"), Get<LineRenderer> ("Ambulance").points[1]);
		Run ("send Ambulance OnTriggerEnter Hospital0");
		Assert.True (Active ("SuccessDialog"));
	}

	[Fact]
	public void AmbulanceParksOnlyWithThePatientIn ()
	{
		// Level 5 hides the hospitals until the patient is collected. Reaching Hospital0 before
		// pickup leaves the game in GamePlay.
		Play (5);
		Assert.False (Active ("Hospital0"));
		Run ("send Ambulance OnTriggerEnter Hospital0");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Run ("send Ambulance OnTriggerEnter Incident5");
		Assert.True (Active ("Hospital0") && Active ("Hospital1"));
	}

	[Fact]
	public void LifterCarriesTheAeroplaneToItsPark ()
	{
		Play (4);
		// A Civilian entering the parking trigger is ignored. When the Lifter enters, exactly one
		// printed line starts with Count, the lifter snaps to LifterPosition and driving waits for
		// the attach button.
		Run ("send LifterParking OnTriggerEnter Civilian");
		Assert.False (Active ("AttachButton"));
		Assert.Single (Output ("send LifterParking OnTriggerEnter Lifter").Split ('\n'), l => l.StartsWith ("Count"));
		Assert.True (Active ("AttachButton"));
		Assert.False (Active ("Accelerator"));
		Assert.Equal (Position ("LifterPosition"), Position ("Lifter"));
		// Connecting parents the aeroplane to the lifter, closes the parking stage and shortens
		// the camera distance to 4 before the park trigger ends the level.
		Run ("click Lifter ConnectAeroplane");
		Assert.False (Active ("AttachButton") || Active ("PlaneCollider0") || Active ("LifterParking"));
		Assert.True (Active ("AeroplanePark") && Active ("Accelerator"));
		Assert.Same (Find ("Lifter").transform, Find ("Aeroplane").transform.parent);
		Assert.Equal (4, Get<EVP.VehicleCameraController> ("VehicleCamera").smoothFollowSettings.distance);
		Run ("send AeroplanePark OnTriggerEnter Lifter");
		Assert.True (Active ("SuccessDialog"));
	}

	[Fact]
	public void TwoBombsTouchedOnFootWinTheLevel ()
	{
		// Level 0 is played on foot with no vehicle camera. Bombs react only to the Player. The
		// first touched bomb disappears without ending the level, and the second wins.
		Play (0);
		Assert.True (Active ("Player") && Active ("JumpButton"));
		Assert.False (Active ("VehicleCamera"));
		Run ("send Bomb0 OnCollisionEnter Civilian");
		Assert.True (Active ("Bomb0"));
		Run ("send Bomb0 OnCollisionEnter Player");
		Assert.False (Active ("Bomb0"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Run ("send Bomb1 OnCollisionEnter Player");
		Assert.True (Active ("SuccessDialog"));
	}

	[Fact]
	public void SoldierHeadsForItsTargetAndStopsForACivilian ()
	{
		Play (3, 0.1);
		NavMeshAgent agent = Get<NavMeshAgent> ("Soldier");
		Assert.Equal (Position ("SoldierTarget"), agent.destination);
		Assert.False (agent.isStopped);
		// At (13, 0, -10) the civilian does not stop the soldier's walk to SoldierTarget. At (10,
		// 0, -7) the agent stops and plays the salute.
		Run ("move Civilian 13 0 -10", "wait 1");
		Assert.False (agent.isStopped);
		string log = Output ("move Civilian 10 0 -7", "wait 1");
		Assert.True (agent.isStopped);
		Assert.Contains ("Animation.Play Salute", log);
	}

	[Fact]
	public void ObjectiveSavesStarsByTimeLeftAndUnlocksTheNextLevelNeverLowering ()
	{
		Play (3, 0.1);
		Objective objective = Get<Objective> ("Objective");
		// Stars follow time left: 16 s gives 1, 17 s gives 2, 34 s gives 3. A later finish with 10
		// s keeps 3, because saved stars never drop.
		foreach ((float left, int stars) in new[] { (16f, 1), (17f, 2), (34f, 3), (10f, 3) })
		{
			timeSystem.time = left;
			objective.ObjectiveComplete ();
			Assert.Equal (stars, PlayerPrefs.GetInt ("Star_Status3"));
		}
		// Finishing level 3 unlocks 4. An already higher saved level, 6, stays 6, as reading the
		// prefs file back shows.
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelNumber"));
		PlayerPrefs.SetInt ("LevelNumber", 6);
		objective.ObjectiveComplete ();
		PlayerPrefs.Open (prefs);
		Assert.Equal (6, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Star_Status3"));
		Run ("wait 0.2");
		Assert.True (Active ("SuccessDialog"));
	}

	[Fact]
	public void FinishScreenShowsResultTimeAndStarsAndMovesOn ()
	{
		LevelSelection.current_level = 9;
		PlayerPrefs.SetInt ("Star_Status9", 2);
		// With "07" as the time the text reads 00:07. The saved 2 stars show TwoStars, and Next is
		// hidden for level 9.
		timeSystem.timeFormat = "07";
		Engine.Load ("GameOver");
		Run ("wait 0.1");
		Assert.True (Active ("SuccessDialog") && Active ("TwoStars"));
		Assert.False (Active ("NextButton") || Active ("OneStar") || Active ("FailureDialog"));
		Assert.Equal ("00:07", Get<Text> ("TimeText").text);
		// From level 4 Next opens Level5. After a failure, Restart reopens level 5's objective
		// dialog, so the current level has moved to 5.
		LevelSelection.current_level = 4;
		Run ("click GameFinish Next");
		Assert.True (Active ("Level5"));
		LevelManager.is_failure = true;
		Engine.Load ("GameOver");
		Run ("wait 0.1");
		Assert.True (Active ("FailureDialog"));
		Assert.False (Active ("SuccessDialog"));
		Run ("click GameFinish Restart");
		Assert.True (Active ("ObjectiveDialog5"));
	}

	[Fact]
	public void CameraFollowsTheChosenTarget ()
	{
		Play (3, 0.1);
		EVP.VehicleCameraController camera = Get<EVP.VehicleCameraController> ("VehicleCamera");
		string[] targets = { "Ambulance", "FireTruck", "Lifter" };
		float[] distances = { 12, 14, 9 };
		// Targets 0 to 2 follow the three vehicles at distances 12, 14 and 9.
		for (int i = 0; i < 3; i++)
		{
			Run ("click CameraControl Target " + i);
			Assert.Same (Find (targets[i]).transform, camera.target);
			Assert.Equal (distances[i], camera.smoothFollowSettings.distance);
		}
		// Target 3 follows Structure5 at distance 5, and is tried only once Level5 is active.
		Find ("Level5").SetActive (true);
		Run ("click CameraControl Target 3");
		Assert.Same (Find ("Structure5").transform, camera.target);
		Assert.Equal (5, camera.smoothFollowSettings.distance);
	}

	[Fact]
	public void SprayCameraFollowsTheTruckAndOrbitsOnADrag ()
	{
		Play (2, 10.1);
		Run ("click LevelManager WaterOn", "wait 3");
		Transform camera = Find ("SprayCamera").transform;
		// While spraying, the camera sits at height 9, 5 units across from the truck, facing yaw
		// 0.
		Assert.InRange (camera.position.y, 8.9f, 9.1f);
		Assert.InRange (Vector3.Distance (camera.position - new Vector3 (0, camera.position.y, 0), Position ("FireTruck")), 4.9f, 5.1f);
		Assert.InRange (camera.eulerAngles.y, 0, 1);
		// A drag whose first coordinate goes from 100 to 300, with the second held at 300, turns
		// the yaw to about 100 degrees.
		Run ("drag 100 300 300 300", "wait 3");
		Assert.InRange (camera.eulerAngles.y, 99, 101);
	}

	[Fact]
	public void SprayCameraHeightStaysBetweenThreeAndNine ()
	{
		Play (2, 10.1);
		// Two vertical drags each way hold the height at 3 at the bottom and 9 at the top rather
		// than going past them.
		Run ("click LevelManager WaterOn", "drag 100 210 100 320", "drag 100 210 100 320", "wait 3");
		Assert.InRange (Find ("SprayCamera").transform.position.y, 2.9f, 3.1f);
		Run ("drag 100 320 100 210", "drag 100 320 100 210", "wait 3");
		Assert.InRange (Find ("SprayCamera").transform.position.y, 8.9f, 9.1f);
	}

	[Fact]
	public void GameManagerIsFoundInTheSceneAndKeepsTheRatedFlag ()
	{
		Run ("wait 0.1");
		// When the scene already holds a GameManager, it becomes the instance and the first start
		// stores a count of 1. Rateus saves the string "true".
		Assert.Same (Get<GameManager> ("GameManager"), GameManager.instance);
		Assert.Equal (1, PlayerPrefs.GetInt ("gamecountkey"));
		GameManager.instance.Rateus ();
		PlayerPrefs.Open (prefs);
		Assert.Equal ("true", PlayerPrefs.GetString ("Rateuskey"));
	}

	[Fact]
	public void GameManagerIsMadeWhenMissingAndCountsEachStart ()
	{
		// With the scene object destroyed, asking for the instance makes "_gamemanager". That same
		// object survives loading the next scene, and the stored count goes from 4 to 5.
		Object.Destroy (Find ("GameManager"));
		PlayerPrefs.SetInt ("gamecountkey", 4);
		GameManager made = GameManager.instance;
		Assert.Equal ("_gamemanager", made.name);
		Run ("click Menu Play");
		Assert.Same (made, GameManager.instance);
		Assert.Equal (5, PlayerPrefs.GetInt ("gamecountkey"));
	}

	[Fact]
	public void GameConstantsRestoreRuleAndReset ()
	{
		// The restore button counts as disabled only when removeads is 1 and unlocked is 1. A
		// removeads value of 2 turns it back on.
		PlayerPrefs.SetInt ("removeads", 1);
		Assert.False (GameConstants.isRestoreButtonDisabled ());
		PlayerPrefs.SetInt ("unlocked", 1);
		Assert.True (GameConstants.isRestoreButtonDisabled ());
		PlayerPrefs.SetInt ("removeads", 2);
		Assert.False (GameConstants.isRestoreButtonDisabled ());
		GameConstants.isGameOver = GameConstants.isTimeUp = true;
		GameConstants.totalCoins = 9;
		// Reset clears isGameOver and totalCoins but leaves isTimeUp set.
		GameConstants.Reset ();
		Assert.False (GameConstants.isGameOver);
		Assert.True (GameConstants.isTimeUp);
		Assert.Equal (0, GameConstants.totalCoins);
	}

	[Fact]
	public void AdsRunUntilRemoveAdsIsSaved ()
	{
		// The first Play click requests an interstitial ad with argument 2. After DisableAds and
		// reopening the prefs file, remove-ads is read as on and no ad show call is printed.
		Assert.Contains ("ConsoliAds.ShowInterstitial 2", Output ("click Menu Play"));
		GameConstants.DisableAds ();
		Assert.False (GameConstants.isAdsEnabled);
		PlayerPrefs.Open (prefs);
		string log = Output ("click LevelSelection Back", "click Menu Play");
		Assert.True (PluginsInitialization.isRemoveAds);
		Assert.DoesNotContain ("ConsoliAds.Show", log);
	}

	[Fact]
	public void GizmoDrawsItsCubeAtTheMarker ()
	{
		// The matrix is cleared first, so the values checked are the ones the marker sets: x scale
		// 2 and an offset of 5 on x and z.
		Gizmos.matrix = new Matrix4x4 ();
		Play (3, 0.1);
		Assert.Equal (new float[] { 2, 0, 0, 5 }, Enumerable.Range (0, 4).Select (j => Gizmos.matrix.m[0, j]));
		Assert.Equal (5, Gizmos.matrix.m[2, 3]);
		Assert.Equal (Color.white, Gizmos.color);
	}
}
