/*
 * Runs a single gameplay level. It activates the level object chosen by
 * LevelSelection.current_level and shows that level's objective; levels 2 and 6 first play a blast
 * cutscene. It then turns on the matching cameras and on-screen controls and sets game_start. It
 * also handles pause, settings, the one-time rewarded continue on time-up, water-spray mode, and
 * the loads to GameOver or the main menu. Other scripts read its static flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LevelManager : MonoBehaviour {

	public GameObject[] levels;
	/// <summary>
	/// 0 means button steering and 1 means tilt; BtnControl and Tilt set it.
	/// </summary>
	public static int input_choice;
	/// <summary>
	/// Indices as used below: 0–6 are driving controls (2 and 3 only for buttons), 7 is shown by
	/// Pause, 8 by Setting and 9 by TimeUp. Index 10 is shown on levels 2 and 6, 11–13 are for
	/// spraying and 14–17 are first-person.
	/// </summary>
	public GameObject[] controls;
	public GameObject[] cameras;
	public static bool game_start;
	public static bool is_failure;
	public static bool is_time_up;
	public static bool is_pause;
	public GameObject water_particle;
	public Rigidbody fire_truck;
	public WaterParticle rotation;
	public GameObject[] objective_dialogue;
	public GameObject[] airplane;
	public AudioSource audio_source;
	public AudioClip[] clips;
	bool is_tilt;
	int count_time_up;

	void Awake()
	{
		if (PluginsInitialization.isPluginInitialized) 
		{
			ConsoliAds.Instance.LoadRewarded (5);
		}
	}

	void OnEnable()
	{
		RegisterRewardCallBack();
	}
	private void RegisterRewardCallBack()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
	}

	void OnDisable()
	{
		UnRegisterRewardCallBack();
	}
	private void UnRegisterRewardCallBack()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
	}

	/// <summary>
	/// Guards the reward so it applies once per video: WatchVideo clears isRewarded, and the first
	/// completion event grants the reward and sets the flag again.
	/// </summary>
	private void onRewardedVideoCompleted()
	{
		if (!PluginsInitialization.isRewarded) 
		{
			GetReward ();
			PluginsInitialization.isRewarded = true;
		}
	}

	void Start()
	{
		// levels needs at least 10 entries; only the one at current_level stays active.
		for (int i = 0; i < 10; i++) 
		{
			if (LevelSelection.current_level == i) 
			{
				levels [i].SetActive (true);
			} 
			else 
			{
				levels [i].SetActive (false);
			}
		}
		count_time_up = 0;
		ObjectiveDialogue ();
		// First-person control 14 is hidden on vehicle levels, meaning every level except 0 and 1.
		if (LevelSelection.current_level != 0 && LevelSelection.current_level != 1) 
		{
			controls[14].SetActive (false);	
		}
	}

	public void ObjectiveDialogue()
	{
		ConsoliAds.Instance.HideBanner();
		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
		{
			ConsoliAds.Instance.ShowInterstitial (3);
		}
		// Levels 2 and 6 show the cutscene camera first, and BlastWait brings up the objective
		// later. All other levels show the objective immediately.
		if (LevelSelection.current_level == 2 || LevelSelection.current_level == 6) 
		{
			cameras [2].SetActive (true);
			if (LevelSelection.current_level == 6) 
			{
				audio_source.PlayOneShot (clips [1]);
			}
			StartCoroutine (BlastWait ());
		}
		else 
		{
			Debug.Log (LevelSelection.current_level);
			objective_dialogue [LevelSelection.current_level].SetActive (true);
			StartCoroutine (ObjectiveDialogueOff ());
		}
	}

	/// <summary>
	/// Plays a sound at 2 s on level 2. At 5 s it shows the objective, turns the cutscene camera
	/// off and swaps any active aeroplane at index 0 or 2 for the one at 1 or 3. WaitForSeconds
	/// uses scaled time, so a frozen time scale delays each step.
	/// </summary>
	IEnumerator BlastWait()
	{
		yield return new WaitForSeconds (2);
		if (LevelSelection.current_level == 2) 
		{
			audio_source.PlayOneShot (clips [0]);
		}
		yield return new WaitForSeconds (3);
		objective_dialogue [LevelSelection.current_level].SetActive (true);
		cameras [2].SetActive (false);
		if (airplane [0].activeSelf) 
		{
			airplane [0].SetActive (false);
			airplane [1].SetActive (true);
		}
		if (airplane [2].activeSelf) 
		{
			airplane [2].SetActive (false);
			airplane [3].SetActive (true);
		}
		StartCoroutine (ObjectiveDialogueOff ());
	}

	IEnumerator ObjectiveDialogueOff()
	{
		yield return new WaitForSeconds (5);
		objective_dialogue [LevelSelection.current_level].SetActive (false);
		ControllersActive ();
	}

	void FPSControllers()
	{
		controls [14].SetActive (true);
		controls [15].SetActive (true);
		if (LevelSelection.current_level == 0) 
		{
			controls [16].SetActive (true);
			controls [17].SetActive (true);
		}
	}

	void VehicleControllers()
	{
		controls [0].SetActive (true);
		controls [1].SetActive (true);
		if (input_choice == 0) 
		{
			controls [2].SetActive (true);
			controls [3].SetActive (true);
		}
		controls [5].SetActive (true);
		if (LevelSelection.current_level == 2 || LevelSelection.current_level == 6) 
		{
			controls [10].SetActive (true);
		}
	}

	/// <summary>
	/// Levels 0 and 1 are on foot: camera 0 is turned off and first-person controls are shown.
	/// Other levels keep cameras 0 and 1 on and show the driving controls.
	/// </summary>
	void ControllersActive()
	{
		if (LevelSelection.current_level == 0 || LevelSelection.current_level == 1) 
		{
			cameras [0].SetActive (false);
			cameras [1].SetActive (true);
			FPSControllers ();
		} 
		else 
		{
			cameras [0].SetActive (true);
			cameras [1].SetActive (true);
			VehicleControllers ();
		}
		game_start = true;
	}

	public void ActiveControl()
	{
		AllControllersOn ();
	}

	/// <summary>
	/// Freezes time and hides controls 0–6 while 8 is open. Tilt and BtnControl each close it,
	/// resume time and record input_choice.
	/// </summary>
	public void Setting()
	{
		Time.timeScale = 0;
		for (int i = 0; i < 7; i++) 
		{
			controls [i].SetActive (false);
		}
		controls [8].SetActive (true);
	}
	public void Tilt()
	{
		Debug.Log ("Tilt");
		Time.timeScale = 1;
		for (int i = 0; i < 7; i++) 
		{
			if (i < 2 || i > 3) 
			{
				controls [i].SetActive (true);
			} 
			else
			{
				controls [i].SetActive (false);
			}
				
		}
		controls [8].SetActive (false);
		input_choice = 1;
	}

	public void BtnControl()
	{
		Time.timeScale = 1;
		for (int i = 0; i < 7; i++) 
		{
			controls [i].SetActive (true);
		}
		controls [8].SetActive (false);
		input_choice = 0;
	}

	public void AllControllersOff()
	{
		for (int i = 0; i < 7; i++) 
		{
			controls [i].SetActive (false);
		}
	}

	/// <summary>
	/// Restores controls 0–6 while respecting input_choice, so 2 and 3 return only in button mode.
	/// </summary>
	public void AllControllersOn()
	{
		for (int i = 0; i < 7; i++) 
		{
			if (i > 1 && i < 4 && input_choice == 0) 
			{
				controls [i].SetActive (true);
			}
			else if (i < 2 || i > 3)
			{
				controls [i].SetActive (true);
			}

		}
	}

	public void Pause()
	{
		Time.timeScale = 0;
		controls [7].SetActive (true);
		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
		{
			ConsoliAds.Instance.ShowInterstitial (4);
		}
	}
	public void Resume()
	{
		Time.timeScale = 1;
		controls [7].SetActive (false);
	}

	public void Restart()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("GamePlay");
	}

	public void MainMenu()
	{
		is_pause = true;
		Time.timeScale = 1;
		Application.LoadLevel("Main_menu");
	}
	
	public void GetReward()
	{
		Time.timeScale = 1;
		game_start = true;
		timeSystem.time = 30;
		controls [9].SetActive (false);
		count_time_up = 0;
	}

	
	public void NoRewardForUser()
	{
		IncentiveVideoCancel();
	}
	
	/// <summary>
	/// Offers the rewarded continue only while count_time_up is 0, moving it to 1. Later calls just
	/// freeze time, until GetReward resets the count and grants 30 seconds.
	/// </summary>
	public void TimeUp()
	{
		Time.timeScale = 0;
		Debug.Log ("33333333333");
		if (count_time_up < 1) 
		{
			Debug.Log ("44444444444");
			count_time_up++;
			controls[9].SetActive(true);
			game_start = false;
		}
	}

	public void LevelSuccess()
	{
		is_failure = false;
		Application.LoadLevel ("GameOver");
	}

	public void IncentiveVideoCancel()
	{
		Debug.Log ("HERE");
		Time.timeScale = 1;
		is_failure = true;
		Application.LoadLevel ("GameOver");
		controls[9].SetActive(false);
	}
	
	/// <summary>
	/// The reward arrives through onRewardedVideoCompleted, and clearing isRewarded here lets that
	/// handler apply it.
	/// </summary>
	public void WatchVideo()
	{
		if (PluginsInitialization.isPluginInitialized) 
		{
			ConsoliAds.Instance.ShowRewardedVideo (5);
		}
		
		if (PluginsInitialization.isRewarded) 
		{
			PluginsInitialization.isRewarded = false;
		}
	}

	/// <summary>
	/// Enters spray mode: hides the driving controls, shows 11–13, freezes the truck's position,
	/// switches from camera 0 to camera 3 and enables the WaterParticle component. WaterOff
	/// reverses each step.
	/// </summary>
	public void WaterOn()
	{
		for (int i = 0; i < 4; i++) 
		{
			controls [i].SetActive (false);
		}
		controls [5].SetActive (false);
		controls [11].SetActive (true);
		controls [10].SetActive (false);
		controls [12].SetActive (true);
		controls [13].SetActive (true);
		water_particle.SetActive (true);
		fire_truck.constraints = RigidbodyConstraints.FreezePosition;
		cameras [0].SetActive (false);
		cameras [3].SetActive (true);
		rotation.enabled = true;
	}
	public void WaterOff()
	{
		for (int i = 0; i < 2; i++) 
		{
			controls [i].SetActive (true);
		}
		if (input_choice == 0) 
		{
			controls [2].SetActive (true);
			controls [3].SetActive (true);
		}
		controls [5].SetActive (true);
		controls [10].SetActive (true);
		controls [11].SetActive (false);
		controls [12].SetActive (false);
		controls [13].SetActive (false);
		water_particle.SetActive (false);
		fire_truck.constraints = RigidbodyConstraints.None;
		cameras [0].SetActive (true);
		cameras [3].SetActive (false);
		rotation.enabled = false;
	}

	public void LevelFaiure()
	{
		is_failure = true;
		Debug.Log ("Level Fail");
		Application.LoadLevel ("GameOver");
	}
}
