/*
 * Keeps a single session object reachable through the instance getter. On Start it loads the
 * unlocked level count and the rated flag from PlayerPrefs, then increments and saves a launch
 * counter. isActive only reports whether an instance has already been resolved and never creates
 * one. The level, vehicle, currency and test-mode properties are in-memory only. Only Rateus and
 * the counter write to PlayerPrefs.
 */
using UnityEngine;

public enum GameOverState
{
	None,
	LevelCompleted,
	LevelFailed
}

public class GameManager : MonoBehaviour {	
		
	public static bool isActive
	{
		get { return _instance != null; }
	}

	private static GameManager _instance;
	private int _unlockedvehicleNumber=1;
	private int _vehicleNumber=1;
	private int _levelNumber=1;
		private int _currency;
	
	private int _GameCounter;
		private int _unlockedLevels=1;
	private bool _rated;
	private bool _testMode;
	
	GameOverState _gameOverState;
	
	/// <summary>
	/// Lazy lookup: uses the first GameManager found in the scene, otherwise creates a
	/// "_gamemanager" object kept across scene loads. An instance found in the scene is not marked
	/// DontDestroyOnLoad here.
	/// </summary>
	public static GameManager instance
	{
		get 
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
					if(_instance == null)
					{
						GameObject go = new GameObject("_gamemanager");
						DontDestroyOnLoad(go);
						_instance = go.AddComponent<GameManager>();
					}
				}
				return _instance;
			}
		}
		
		
		
		public void Start()
		{
			Debug.Log(string.Concat("GameManager StartCalled From Scene: ",Application.loadedLevelName));
			Debug.Log("Initilizing GameManager");
		LoadPersistentProperties();
	}


	private void Update ()
	{
			
	}
	
	void LoadPersistentProperties()
	{
		Debug.Log("Loading Persistant Properites of GameManger");
		// Falls back to GameConstants.levelUnlockedNo when the key has never been
		// saved.
		_unlockedLevels = PlayerPrefs.GetInt("unlockedLevelsKey",GameConstants.levelUnlockedNo);
	
		
			if(PlayerPrefs.GetString("Rateuskey")=="true"){
				_rated=true;
			}
			
		// Each Start raises the stored count by one (for example, 0 saved becomes 1) and saves at
		// once.
		_GameCounter = PlayerPrefs.GetInt("gamecountkey",0);
		_GameCounter+=1;
		PlayerPrefs.SetInt("gamecountkey", _GameCounter);
		PlayerPrefs.Save();
	
		
	}
	
	
	public void Rateus()
	{
			_rated=true;
		PlayerPrefs.SetString("Rateuskey","true");
			PlayerPrefs.Save();
	}
	
	public void LevelCompleted()
	{
		_levelNumber++;
	}
	
	public int LevelNumber
	{
		get{return _levelNumber;}
		set{_levelNumber = value;}
	}
	public int VeichleNumber
	{
		get{return _vehicleNumber;}
		set{_vehicleNumber = value;}
	}
	
	public int Currency
	{
		get{return _currency;}
		
		set{_currency = value;}
	}
	
	public int GameCounter
	{
		get{return _GameCounter;}
	}
	
	
	
	public bool TestMode
	{
		get{return _testMode;}
		set{_testMode = value;}
	}
	public GameOverState gameOverState
	{
		get{return _gameOverState;}
		set{_gameOverState = value;}
	}
	
}
