using UnityEngine;

public class Objective : MonoBehaviour {

	public timeSystem timer;
	public LevelManager manager;

	/// <summary>
	/// Stars come from the time left against the level's limit: more than two thirds 3, more than one
	/// third 2, else 1. Stars and the unlocked level are only ever raised.
	/// </summary>
	public void ObjectiveComplete()
	{
		int level = LevelSelection.current_level;
		float left = timeSystem.time / timer.level_time [level];
		int stars = left > 2f / 3 ? 3 : left > 1f / 3 ? 2 : 1;
		if (PlayerPrefs.GetInt ("Star_Status"+level) < stars) 
		{
			PlayerPrefs.SetInt ("Star_Status"+level, stars);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") < level + 1) 
		{
			PlayerPrefs.SetInt ("LevelNumber", level + 1);
		}
		PlayerPrefs.Save ();
		manager.LevelSuccess ();
	}
}
