/*
 * A crystal the player touches to light up. It fades its three renderers between the depowered and
 * powered colors and feeds a shared Power component. CrystalType picks the behavior.
 * OneTimePowered lights on first touch and stays lit. KeepPowerAfter and AlwaysPowerDown start a
 * timed fade back down on each touch while power is Off. PowerCrystalController polls isPowered.
 * For KeepPowerAfter, once power reads On, Update runs CrystalPowered, which clears
 * isPoweringDown, halts the running fade and keeps the crystal lit.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PowerCrystal : MonoBehaviour
{
	public Power powerScript;

	public PowerCrystalController powerCrystalContScript;

	public float poweredLength;

	[HideInInspector]
	public bool isPoweringDown;

	[HideInInspector]
	public bool isPowered;

	public Color poweredColor;

	public Color depoweredColor;

	private Color currentColor;

	private bool poweredCont;

	public GameObject[] crystalRenderer;

	public GameObject crystalParent;

	public CrystalType crystalType;

	public float powerAmount;

	public virtual void Start()
	{
		isPowered = false;
		// Indexes 0 to 2 are used throughout, so the array needs at least three entries.
		crystalRenderer[0].renderer.material.color = depoweredColor;
		crystalRenderer[1].renderer.material.color = depoweredColor;
		crystalRenderer[2].renderer.material.color = depoweredColor;
	}

	public virtual void Update()
	{
		// Runs once, when power first reads On, for the two types that stay lit afterwards.
		if ((crystalType == CrystalType.KeepPowerAfter || crystalType == CrystalType.OneTimePowered) && powerScript.powerIs == PowerIs.On && !poweredCont)
		{
			poweredCont = true;
			// Each assignment overwrites the one before, so the fade starts from the third
			// renderer's color.
			currentColor = crystalRenderer[0].renderer.material.color;
			currentColor = crystalRenderer[1].renderer.material.color;
			currentColor = crystalRenderer[2].renderer.material.color;
			StartCoroutine_Auto(CrystalPowered());
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider theCollider)
	{
		if (theCollider.tag == "Player")
		{
			// A OneTimePowered crystal lights on its first touch. Later touches, and touches on
			// other types, play the already-powered sound, which the branches below may replace.
			if (crystalType == CrystalType.OneTimePowered && !isPowered)
			{
				currentColor = crystalRenderer[0].renderer.material.color;
				currentColor = crystalRenderer[1].renderer.material.color;
				currentColor = crystalRenderer[2].renderer.material.color;
				StartCoroutine_Auto(CrystalPowered());
				crystalParent.animation.Play("PowerCrystalShake1");
				this.audio.clip = powerScript.powerUpHit;
				this.audio.Play();
			}
			else
			{
				this.audio.clip = powerScript.poweredUpHit;
				this.audio.Play();
			}
			if (powerScript.powerIs == PowerIs.Off)
			{
				if (crystalType == CrystalType.KeepPowerAfter)
				{
					this.audio.clip = powerScript.powerUpHit;
					this.audio.Play();
					crystalParent.animation.Play("PowerCrystalShake1");
					// Clearing the flag makes any fade already running leave its loop. The 0.1 s
					// wait lets that fade reset its flags before the new fade sets them again.
					isPoweringDown = false;
					yield return new WaitForSeconds(0.1f);
					StartCoroutine_Auto(CrystalPowerDown());
				}
				else if (crystalType == CrystalType.AlwaysPowerDown)
				{
					this.audio.clip = powerScript.powerUpHit;
					this.audio.Play();
					crystalParent.animation.Play("PowerCrystalShake1");
					isPowered = true;
					// Powers down as KeepPowerAfter does, a touch mid-fade restarting it from full power.
					isPoweringDown = false;
					yield return new WaitForSeconds(0.1f);
					StartCoroutine_Auto(CrystalPowerDown());
				}
			}
			else if (crystalType != CrystalType.OneTimePowered)
			{
				this.audio.clip = powerScript.poweredUpHit;
				this.audio.Play();
			}
		}
	}

	public virtual IEnumerator CrystalPowerDown()
	{
		isPowered = true;
		isPoweringDown = true;
		// speed makes t reach 1 after about poweredLength seconds; for example, 5 s gives 0.2 per
		// second. powerAmount falls from 1 to 0 over the same span.
		float speed = 1f / poweredLength;
		float t = 0f;
		// The loop also stops early when another coroutine clears isPoweringDown, which leaves the
		// current color in place.
		while (t < 1f && isPoweringDown)
		{
			crystalRenderer[0].renderer.material.color = Color32.Lerp(poweredColor, depoweredColor, t);
			crystalRenderer[1].renderer.material.color = Color32.Lerp(poweredColor, depoweredColor, t);
			crystalRenderer[2].renderer.material.color = Color32.Lerp(poweredColor, depoweredColor, t);
			powerAmount = Mathf.Lerp(1f, 0f, t);
			powerScript.powerAmount = powerAmount;
			yield return null;
			t += Time.deltaTime * speed;
		}
		// A fade that runs to the end marks the crystal unpowered, and the controller reads this.
		isPowered = false;
		isPoweringDown = false;
	}

	public virtual IEnumerator CrystalPowered()
	{
		crystalParent.animation.Play("PowerCrystalShake1");
		// Stops any power-down fade so the crystal stays lit.
		isPoweringDown = false;
		// At speed 2, the fade to the powered color takes about half a second. The colors then
		// snap to the exact value.
		float speed = 2f;
		float t = 0f;
		while (t < 1f)
		{
			crystalRenderer[0].renderer.material.color = Color32.Lerp(currentColor, poweredColor, t);
			crystalRenderer[1].renderer.material.color = Color32.Lerp(currentColor, poweredColor, t);
			crystalRenderer[2].renderer.material.color = Color32.Lerp(currentColor, poweredColor, t);
			yield return null;
			t += Time.deltaTime * speed;
		}
		crystalRenderer[0].renderer.material.color = poweredColor;
		crystalRenderer[1].renderer.material.color = poweredColor;
		crystalRenderer[2].renderer.material.color = poweredColor;
		isPowered = true;
	}
}
