using UnityEngine;
using System.Collections;

public class Upgrades_SFXController : MonoBehaviour 
{
	public AudioClip gigaArmsActivationSFX;
	public AudioClip gigaArmsLoopSFX;
	public AudioClip gigaPickup;
	public AudioClip[] codeLauncherBlastsSFX;
	
	public virtual void GigaActivation()
	{
		audio.clip = gigaArmsActivationSFX;
		audio.Play();
		
	}
	
	public virtual IEnumerator GigaPickup()
	{
		audio.clip = gigaPickup;
		audio.Play();
		// After the pickup clip ends, the loop clip plays until SFXStop; a stop before then clears
		// the clip, so the loop does not start.
		yield return new WaitForSeconds(gigaPickup.length);
		if(audio.clip != gigaPickup)
			yield break;
		audio.clip = gigaArmsLoopSFX;
		audio.Play();
		audio.loop = true;
	}
	
	public virtual void SFXStop()
	{
		audio.loop = false;
		audio.Stop();
		audio.clip = null;
	}
	
	public virtual void CodeLauncherBlast()
	{
		// Int Range excludes the upper bound, so any clip can be picked; an empty array throws
		// here.
		audio.clip = codeLauncherBlastsSFX[Random.Range(0, codeLauncherBlastsSFX.Length)];
		audio.Play();
		audio.loop = false;
	}
}
