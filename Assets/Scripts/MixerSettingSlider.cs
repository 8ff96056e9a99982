using UnityEngine;

[System.Serializable]
public class MixerSettingSlider : MonoBehaviour
{
	public MixerType volumeType;
	public Transform knob;
	public Transform trackStart;
	public Transform trackEnd;
	[HideInInspector]
	public bool shouldPlay;
	
	/// <summary>
	/// The knob starts at the stored setting, 0 at trackStart and 1 at trackEnd.
	/// </summary>
	public void Start()
	{
		knob.position = Vector3.Lerp(trackStart.position, trackEnd.position, PlayerPrefs.GetFloat(SettingName()));
	}
	
	
	public void OnTouchDown(Vector3 point)
	{
		shouldPlay = true;
		MoveKnob(point);
	}
	
	
	public void OnTouchStay(Vector3 point)
	{
		shouldPlay = true;
		MoveKnob(point);
	}
	
	
	public void OnTouchUp(Vector3 point)
	{
		shouldPlay = false;
	}
	
	
	public void OnTouchExit(Vector3 point)
	{
		shouldPlay = false;
	}
	
	
	/// <summary>
	/// The touch point is projected onto the track; where it falls between the ends, 0 to 1, is
	/// the new setting.
	/// </summary>
	public void MoveKnob(Vector3 point)
	{
		Vector3 track = trackEnd.position - trackStart.position;
		float value = Mathf.Clamp01(Vector3.Dot(point - trackStart.position, track) / Vector3.Dot(track, track));
		knob.position = Vector3.Lerp(trackStart.position, trackEnd.position, value);
		PlayerPrefs.SetFloat(SettingName(), value);
	}
	
	
	private string SettingName()
	{
		if(volumeType == MixerType.Music)
			return "MusicSetting";
		return "SFXSetting";
	}
}
