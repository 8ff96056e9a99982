/*
 * Plays the teleport gate's startup and looping animation and sound once power is On. While power
 * is Off, Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class TeleportNeedPower : MonoBehaviour
{
	public Power powerScript;

	private bool hasStartedUp;

	public AudioClip portalLoop;

	public AudioClip portalActivate;

	public virtual void Start()
	{
		if (powerScript.powerIs == PowerIs.On)
		{
			return;
		}
		if (powerScript.powerIs == PowerIs.Off)
		{
			this.audio.Stop();
		}
	}

	public virtual void Update()
	{
		if (powerScript.powerIs == PowerIs.On)
		{
			// With no animation playing, the first pass plays the activate animation and sound,
			// and later passes crossfade to the active loop. While an animation plays but no sound
			// does, the portal loop clip starts looping.
			if (!this.animation.isPlaying)
			{
				if (hasStartedUp)
				{
					this.animation.CrossFade("GatesActiveLoop");
				}
				else
				{
					hasStartedUp = true;
					this.animation.Play("GatesActivate");
					this.audio.clip = portalActivate;
					this.audio.Play();
				}
			}
			else if (!this.audio.isPlaying)
			{
				this.audio.clip = portalLoop;
				this.audio.Play();
				this.audio.loop = true;
			}
		}
	}
}
