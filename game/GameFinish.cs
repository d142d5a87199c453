/*
 * Runs the result screen. On start it may show an interstitial ad, then advances a saved
 * rate-prompt counter. It then shows the failure or success dialogue, picked from
 * LevelManager.is_failure, with the elapsed time and, on success, the saved star rating. Each
 * button restores the time scale before loading a scene, because gameplay can leave time frozen.
 */
using UnityEngine;

public class GameFinish : MonoBehaviour {

	public GameObject[] dialogues;
	public GameObject timing;
	public GameObject score;
	public GameObject[] stars;
	public AudioSource audio_source;
	public AudioClip clip_success;
	public AudioClip clip_failure;
	public GameObject next_btn;
	public static bool rate_us;
	private int rate;

	void Awake()
	{
		
	}

	void Start()
	{
		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
		{
			ConsoliAds.Instance.ShowInterstitial (5);
		}
		// Rate_Us counts visits to this screen: values 0 and 1 are incremented. At 2, the static
		// rate_us flag is raised so MainMenu shows the prompt. MainMenu.Likeit stores 3, after
		// which neither branch runs.
		rate = PlayerPrefs.GetInt ("Rate_Us");
		Debug.Log ("1rate"+rate);
		if (rate < 2) 
		{
			Debug.Log ("1rate"+rate);
			rate++;
			PlayerPrefs.SetInt ("Rate_Us",rate);
		} 
		else if (rate == 2) 
		{
			Debug.Log ("2rate"+rate);
			rate_us = true;
		}
		if (LevelManager.is_failure) 
		{
			audio_source.PlayOneShot (clip_failure);
			dialogues [1].SetActive (true);
			timing.GetComponent<UnityEngine.UI.Text>().text = "00:"+timeSystem.timeFormat;
		} 
		else 
		{
			// Index 9 is the last of the ten levels that LevelManager activates, so Next is hidden
			// there.
			if (LevelSelection.current_level == 9) 
			{
				next_btn.SetActive (false);
			}
			audio_source.PlayOneShot (clip_success);
			dialogues [0].SetActive (true);
			timing.GetComponent<UnityEngine.UI.Text>().text = "00:"+timeSystem.timeFormat;
			if (PlayerPrefs.GetInt ("Star_Status"+LevelSelection.current_level) == 1) 
			{
				stars [0].SetActive (true);
			} 
			else if (PlayerPrefs.GetInt ("Star_Status"+LevelSelection.current_level) == 2) 
			{
				stars [1].SetActive (true);
			} 
			else if (PlayerPrefs.GetInt ("Star_Status"+LevelSelection.current_level) == 3) 
			{
				stars [2].SetActive (true);
			}
		}
	}
		
	public void Restart()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("GamePlay");
	}

	public void Next()
	{
		Time.timeScale = 1;
		LevelSelection.current_level++;
		Application.LoadLevel ("GamePlay");
	}

	public void MainMenu()
	{
		LevelManager.is_pause = true;
		Time.timeScale = 1;
		Application.LoadLevel("Main_menu");
	}
}
