using UnityEngine;
using System;

[System.Serializable]
public class PlayerPrefCheckAndSetup : MonoBehaviour
{
	//Used by this MENU ONLY
	
	//Access order
	/*
	0) UnlockedLevels - Number
	1) MusicSetting - Float(0-1)
	2) SFXSetting - Float(0-1)
	3) GUISize - Number((0 = Small, 1 = Medium, 2 = Large))
	4) VibrateSetting - Bool(0 == false && 1 == true)
	5) DatabaseEntry - Number
	6) PlayerPrefSetup001 - Number
	7) TutorialComplete - Bool(0 == false && 1 == true)
	*/
	
	//Awake() so that it gets called before any other Start() function
	public void Awake()
	{
		//PlayerPrefSetup "WAS NEVER" DONE
		if(PlayerPrefs.GetInt("PlayerPrefSetup001") == 0)
		{
			// GetInt returns 0 for a missing key, so these defaults are written only on first
			// launch or after prefs are cleared.
			PlayerPrefs.SetInt("UnlockedLevels", 4);
			PlayerPrefs.SetFloat("MusicSetting", 0.25f);
			PlayerPrefs.SetFloat("SFXSetting", 0.25f);
			PlayerPrefs.SetInt("GUISize", 1);
			PlayerPrefs.SetInt("VibrateSetting", 1);
			
			PlayerPrefs.SetInt("DatabaseEntry", 0);
			
			// Once this flag is 1, the block never runs again. Save writes the defaults out
			// immediately.
			PlayerPrefs.SetInt("PlayerPrefSetup001", 1);
			
			PlayerPrefs.SetInt("TutorialComplete", 0);
			
			
			//****Force Save PlayerPref Settings****
			PlayerPrefs.Save();
		}
		
	}
}
