/*
 * Runs the main menu. It shows a banner and interstitial ads when allowed, and raises the rate
 * prompt if GameFinish.rate_us is set. It animates two images on a 2 s cycle, steps a more-apps
 * image every 0.3 s, and asks for quit confirmation on the back key.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	public UnityEngine.UI.Image[] img_position ;
	public Sprite[] images;
	public Sprite[] more_app;
	float time;
	public GameObject[] dialogues;
	int number;
	int shown_number;

	void Awake()
	{
		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
		{
			ConsoliAds.Instance.ShowBanner(0);
		}
	}

	// Use this for initialization
	void Start () 
	{
		time = 2;
		shown_number = -1;
		number = 0;
		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
		{
			ConsoliAds.Instance.ShowInterstitial (0);
		}
		if (GameFinish.rate_us) 
		{
			Debug.Log ("1rate"+GameFinish.rate_us);
			dialogues [1].SetActive (true);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// time counts down from 2 and wraps. Above 1 it shows the first pair of frames and below 1
		// the second pair, so the frames switch once a second. At exactly 1, neither branch runs.
		time -= Time.deltaTime;
		if (time < 0) 
		{
			time = 2;
		}
		if (time > 1) 
		{
			img_position [0].sprite = images [0];
			img_position [1].sprite = images [2];
		} 
		else if(time < 1)
		{
			img_position [0].sprite = images [1];
			img_position [1].sprite = images [3];
		}
		// Each change of number starts one wait coroutine, which advances number after 0.3 s and
		// wraps it at 6. more_app therefore needs sprites 0 to 5.
		if (shown_number != number) 
		{
			img_position [2].sprite = more_app [number];
			shown_number = number;
			StartCoroutine (wait ());
		}

		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
			{
				ConsoliAds.Instance.ShowInterstitial (1);
			}
			dialogues [0].SetActive (true);
		}
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds (0.3f);
		number++;
		if (number == 6) 
		{
			number = 0;
		}
	}

	public void Play()
	{
		Application.LoadLevel ("LevelSelection");
	}

	public void Yes()
	{
		Application.Quit ();
	}
	public void No()
	{
		dialogues [0].SetActive (false);
	}

	public void MoreApp()
	{
		Application.OpenURL (ConsoliAds.Instance.MoreFunURL());
	}

	public void FeedBack()
	{
		Application.OpenURL (ConsoliAds.Instance.RateUsURL());
	}

	public void Likeit()
	{
		Application.OpenURL (ConsoliAds.Instance.RateUsURL());
		dialogues [1].SetActive (false);
		GameFinish.rate_us = false;
		// Storing 3 keeps GameFinish from raising the prompt again.
		PlayerPrefs.SetInt ("Rate_Us",3);
	}

	public void Dismiss()
	{
		dialogues [1].SetActive (false);
	}
}
