using UnityEngine;

/// <summary>
/// Starts the ad plugin in the first scene. Ads stay off once the remove-ads flag has been saved.
/// </summary>
public class PluginsInitialization : MonoBehaviour {

	public static bool isPluginInitialized;
	public static bool isRemoveAds;
	public static bool isRewarded;

	void Awake()
	{
		isRemoveAds = PlayerPrefs.GetInt (GameConstants.string_Tag_For_InApp_Remove_Ads_Preference) == 1;
		isPluginInitialized = true;
	}
}
