/*
 * A paired crystal that stays powered for a limited time. Touching one restarts the timed fade on
 * both it and otherCrystal. isPowered stays true while a fade runs, and PowerCrystal_TempCont
 * keeps power On while either crystal of the pair is powered.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PowerCrystal_Temp : MonoBehaviour
{
	public Power powerScript;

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

	public float powerAmount;

	public PowerCrystal_Temp otherCrystal;

	[HideInInspector]
	public bool isRestarting;

	public virtual void Start()
	{
		crystalRenderer[0].renderer.material.color = depoweredColor;
		crystalRenderer[1].renderer.material.color = depoweredColor;
		crystalRenderer[2].renderer.material.color = depoweredColor;
	}

	public virtual IEnumerator OnTriggerEnter(Collider theCollider)
	{
		if (theCollider.tag == "Player")
		{
			this.audio.clip = powerScript.powerUpHit;
			this.audio.Play();
			crystalParent.animation.Play("PowerCrystalShake1");
			// isRestarting is set when either crystal is already lit. If this crystal is mid-fade,
			// its old fade then leaves isPowered set when it exits, instead of dropping it during
			// the 0.1 s handover.
			if (isPowered || otherCrystal.isPowered)
			{
				isRestarting = true;
			}
			else
			{
				isRestarting = false;
			}
			// Clearing both flags ends any running fades. The new fades on both crystals start
			// after the 0.1 s wait.
			isPoweringDown = false;
			otherCrystal.isPoweringDown = false;
			yield return new WaitForSeconds(0.1f);
			StartCoroutine_Auto(CrystalPowerDown());
			StartCoroutine_Auto(otherCrystal.CrystalPowerDown());
		}
	}

	public virtual IEnumerator CrystalPowerDown()
	{
		isPowered = true;
		isPoweringDown = true;
		float speed = 1f / poweredLength;
		float t = 0f;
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
		// A fade that ends while isRestarting is set keeps isPowered. Clearing isRestarting
		// afterwards lets the next fade that ends turn the crystal off.
		if (!isRestarting)
		{
			isPowered = false;
			isPoweringDown = false;
		}
		isRestarting = false;
	}
}
