using UnityEngine;
using System;

[System.Serializable]
public class MixerVolumeController : MonoBehaviour
{
	public AudioClip[] sfxClips;
	public MixerType volumeType;
	public MixerSettingSlider mixerSettingSlider;
	
	/// <summary>
	/// Volume is re-read every frame so slider changes are heard immediately.
	/// </summary>
	public void Update()
	{
		//Set Music Volume
		if(volumeType == MixerType.Music)
		{
			audio.volume = PlayerPrefs.GetFloat("MusicSetting");
		}//End Music Input
		
		//Set SFX Volume and Random Play
		else if(volumeType == MixerType.SFX)
		{
			audio.volume = PlayerPrefs.GetFloat("SFXSetting");
			
			if(mixerSettingSlider.shouldPlay && !audio.isPlaying)
			{
				// A new clip is picked only after the last one stops. The integer Range excludes
				// its max, so the index is 0 to Length-1, and sfxClips must hold at least one
				// clip.
				audio.clip = sfxClips[UnityEngine.Random.Range(0, sfxClips.Length)];
				audio.Play();
			}
		}//End SFX
	}//End Update
	
}
