/*
 * Counts the current level's time limit down while LevelManager.game_start is set, shows whole
 * seconds as two digits, and calls manager.TimeUp at zero.
 */
using UnityEngine;

public class timeSystem : MonoBehaviour {

	public static float time;
	public static string timeFormat;
	public float[] level_time;
	public UnityEngine.UI.Text time_text;
	public LevelManager manager;

	void Start()
	{
		// The clock waits for the objective dialogue, which sets game_start again.
		LevelManager.game_start = false;
		time = level_time [LevelSelection.current_level];
		ShowTime ();
	}

	void Update()
	{
		if (LevelManager.game_start) 
		{
			time -= Time.deltaTime;
			if (time <= 0) 
			{
				time = 0;
				manager.TimeUp ();
			}
			ShowTime ();
		}
	}

	void ShowTime()
	{
		// The int cast truncates, so 9.7 seconds shows as "09".
		timeFormat = ((int)time).ToString ("00");
		time_text.text = timeFormat;
	}
}
