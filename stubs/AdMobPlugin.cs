// Stand-in for the AdMob ad plug-in (an ad service: not rebuilt). It shows no ads; it records what
// it was asked (banner created, requested, shown or hidden) so a run can read it.
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { BANNER, SMART_BANNER }

	public int bannersCreated, adsRequested;
	public bool bannerShown;

	public void CreateBanner(string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice)
	{
		bannersCreated++;
	}
	public void RequestAd() { adsRequested++; }
	public void ShowBanner() { bannerShown = true; }
	public void HideBanner() { bannerShown = false; }
}
