// Stand-in for the ConsoliAds ad SDK: shows no ad; each call prints one line. ShowRewardedVideo raises
// onRewardedVideoAdCompletedEvent as if the video was watched to its end. MoreFunURL and RateUsURL give
// the two store addresses it was set up with.
using System;
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();
	public static event Action onRewardedVideoAdCompletedEvent;
	public string moreFunURL, rateUsURL;

	public void ShowBanner (int scene) => Debug.Log ("ConsoliAds.ShowBanner " + scene);
	public void HideBanner () => Debug.Log ("ConsoliAds.HideBanner");
	public void ShowInterstitial (int scene) => Debug.Log ("ConsoliAds.ShowInterstitial " + scene);
	public void LoadRewarded (int scene) => Debug.Log ("ConsoliAds.LoadRewarded " + scene);
	public string MoreFunURL () => moreFunURL;
	public string RateUsURL () => rateUsURL;

	public void ShowRewardedVideo (int scene)
	{
		Debug.Log ("ConsoliAds.ShowRewardedVideo " + scene);
		onRewardedVideoAdCompletedEvent?.Invoke ();
	}
}
