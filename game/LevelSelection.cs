/*
 * Runs the level select screen. It locks entries above the saved LevelNumber and shows the saved
 * stars for ten levels. On a valid pick it stores current_level and loads the loading scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public static int current_level;
	public GameObject[] lock_imges;
	public GameObject lock_dialogue;
	public UnityEngine.UI.Image[] star_image_position;
	public Sprite[] star_images;
	int level_range;

	public void Awake()
	{
		
	}
	void Start()
	{
		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) 
		{
			ConsoliAds.Instance.ShowInterstitial (2);
		}
		current_level = 2;
		// LevelNumber is the highest unlocked index, and a key never saved reads as 0. Entry s is
		// locked when s exceeds it; for example, LevelNumber 3 locks entries 4 and up.
		level_range = PlayerPrefs.GetInt("LevelNumber");
		for (int s = 0; s < lock_imges.Length; s++) 
		{
			if (level_range < s) 
			{
				lock_imges [s].SetActive (true);
			} 
			else
			{
				lock_imges [s].SetActive (false);
			}
		}
		for (int i = 0; i < 10; i++) 
		{
			if (PlayerPrefs.GetInt ("Star_Status"+i) == 1) 
			{
				star_image_position [i].sprite = star_images [0];
			} 
			else if (PlayerPrefs.GetInt ("Star_Status"+i) == 2) 
			{
				star_image_position [i].sprite = star_images [1];
			} 
			else if (PlayerPrefs.GetInt ("Star_Status"+i) == 3) 
			{
				star_image_position [i].sprite = star_images [2];
			}
		}
	}

	public void LevelSelect(int value)
	{
		// Uses the same rule as the lock images, so only indices up to level_range load.
		if (level_range >= value) 
		{
			current_level = value;
			Application.LoadLevel ("LoadingScene");
		}
		else 
		{
			lock_dialogue.SetActive (true);
		}
	}

	public void Okbtn()
	{
		lock_dialogue.SetActive (false);
	}
	public void Back()
	{
		Application.LoadLevel ("Main_menu");
	}
}
