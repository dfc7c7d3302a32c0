// Stand-in for the ad services' manager: it shows no ads. The rewarded video answers as an ad
// service with no video to give, result code 3 in PlayerPrefs "Reward" (1 watched, 2 skipped,
// 3 none), which MenuManager reads.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowAppLovinBannerAtTop() { }
	public void showApplovinAndUnity() { }
	public void ShowUnityAndApplovin() { }
	public void showHeyzapAndApplovin() { }
	public void ShowInterstitail() { }
	public void showBanner() { }
	public void hideBanner() { }

	public void ShowRewardedUnityADS() => PlayerPrefs.SetInt("Reward", 3);
}
