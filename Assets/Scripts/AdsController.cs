using UnityEngine;

[RequireComponent (typeof (AdMobPlugin))]
public class AdsController : MonoBehaviour {
	//make sure to setup your admob account and replace the ID with yours
	private const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";
	private const string INTERSTITIAL_ID = "none";
	
	private AdMobPlugin admob;
	
	public bool hidden = true;
	

	public void Awake() {
		// Survives scene loads, so one banner is created once and serves every scene.
		DontDestroyOnLoad(this);
	}
	public void Start () {
		admob = GetComponent<AdMobPlugin>();

		//create banner on a predefined position
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, true, INTERSTITIAL_ID, false);
		
		//request new ad
		admob.RequestAd();
		
		//hide the banner until it's positioned
		admob.HideBanner();
		
	}
	
	void Update () {
		// The hidden flag tracks the banner state, so ShowBanner and HideBanner run once per scene
		// change rather than every frame.
		if (Application.loadedLevelName == "1_Main_Menu" || Application.loadedLevelName == "2_OptionsMixer") {
			if (hidden) {
				hidden = false;
				admob.ShowBanner();
			}
		} else {
			if (!hidden) {
				hidden = true;
				admob.HideBanner();
			}
		}
	}
}
