/*
 * Sets the Power state each frame from the first two paired crystals: On while either reads
 * isPowered, and Off when neither does.
 */
using System;
using UnityEngine;

[Serializable]
public class PowerCrystal_TempCont : MonoBehaviour
{
	public PowerCrystal_Temp[] powerCrystals;

	public Power powerScript;

	public virtual void Update()
	{
		if (powerCrystals[0].isPowered || powerCrystals[1].isPowered)
		{
			powerScript.powerIs = PowerIs.On;
		}
		else if (!powerCrystals[0].isPowered && !powerCrystals[1].isPowered)
		{
			powerScript.powerIs = PowerIs.Off;
		}
	}
}
