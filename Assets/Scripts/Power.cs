/*
 * Holds the On/Off power state and the power amount that crystals, controllers and powered objects
 * share. For ObjectActive and ObjectDeactive, the state follows powerObject's active state each
 * frame. For Other, it is left for other scripts to set.
 */
using System;
using UnityEngine;

[Serializable]
public class Power : MonoBehaviour
{
	public PowerType powerType;

	[HideInInspector]
	public PowerIs powerIs;

	public float powerAmount;

	public GameObject powerObject;

	public bool wantToVibrate;

	private bool vibrateCont;

	public AudioClip powerUpHit;

	public AudioClip poweredUpHit;

	public virtual void Start()
	{
		powerIs = PowerIs.Off;
	}

	public virtual void Update()
	{
		if (powerType == PowerType.Other)
		{
		}
		else if (powerType == PowerType.ObjectActive)
		{
			if (powerObject.activeInHierarchy)
			{
				powerIs = PowerIs.On;
			}
			else
			{
				powerIs = PowerIs.Off;
			}
		}
		else if (powerType == PowerType.ObjectDeactive)
		{
			if (!powerObject.activeInHierarchy)
			{
				powerIs = PowerIs.On;
			}
			else
			{
				powerIs = PowerIs.Off;
			}
		}
		// Vibrates at most once per component, on the first frame power reads On, and only when
		// the vibrate setting is 1.
		if (powerIs == PowerIs.On && wantToVibrate && !vibrateCont)
		{
			vibrateCont = true;
			if (PlayerPrefs.GetInt("VibrateSetting") == 1)
			{
				Handheld.Vibrate();
			}
		}
	}
}
