/*
 * Holds process-wide game state in static fields: game mode, level numbering, currency, ad flags
 * and game-over, pause and failure flags. It also provides helpers that read or write ad-removal
 * state in PlayerPrefs. Static values last only for the running process, unless they are written
 * to PlayerPrefs.
 */
using UnityEngine;

public enum GameMode
{
	CareerMode
}

public static class GameConstants
{
		public static string EMAIL_SUBJECT="Airport Cargo Driver Simulator";
		public static string PACKAGE_NAME="com.sampleco.airport.cargo.staff";
		public static string EMAIL_VERSION="1.0.1";
		public static string EMAIL_ID="support@sampleco.example";
		public static string MORE_APPS_URL="market://search?q=pub:Sampleco+Games";
		
		#region Ads Constants
/// <summary>
/// Returns true only when both the removeads and unlocked keys equal 1. A key that was never saved
/// reads as 0.
/// </summary>
public static bool isRestoreButtonDisabled()
{
	bool state=false;
	if(PlayerPrefs.GetInt("removeads")==1 && PlayerPrefs.GetInt("unlocked")==1)
			state=true;
	return state;
}
/// <summary>
/// Persists the remove-ads flag under the in-app preference key and flushes it with Save. It also
/// clears isAdsEnabled for the current session.
/// </summary>
public static void DisableAds()
{
	PlayerPrefs.SetInt(GameConstants.string_Tag_For_InApp_Remove_Ads_Preference,1);
	PlayerPrefs.Save();
	isAdsEnabled = false;
}
		#endregion
		 
				
		public static string GameName = string.Empty;
		public static string remove_Ads_Preference_Tag="showAds";
		public static string string_Tag_For_InApp_Remove_Ads_Preference = "kick.bcsim.removeads";
    
    public static bool isTimeUp;
		public static bool timeUp;
		public static bool isGameOver;
		public static bool isGamePaused;
		public static bool isMissionFailed;
		public static bool isCrashed;
		public static bool isShowingObjective;
	
		
	
		
	
	

	    
    public static bool isFirstRun=true;
		public static bool isFirstTime=true;
	
		
		
		
			
	
		
		public static bool isAdsEnabled = true;
		public static int gamePlayCount=1;
		
		
		public static int totalCoins = 0;
		
		
		
		public static int vehicleSelected = 1;
		
	
		
		
	public static GameMode CurrentGameMode = GameMode.CareerMode;
		
		public static int ss=20;
    public static int levelNo=1;
    public static int levelUnlockedNo=10;
		public static int totalLevels=15;
    public static int mm;
    public static int totalCash;

		

	public static bool purchasingWeapon;

		
/// <summary>
/// Clears the game-over, crash, pause and mission-failed flags and the coin total. Level, timer and
/// ad fields keep their values.
/// </summary>
public static void Reset()
	{
		isGameOver = false;
		isCrashed  = false;
		isGamePaused  = false;
		isMissionFailed = false;

	
		totalCoins = 0;
		
	}}
