/*
 * Watches a set of crystals and turns their shared Power On once every crystal reads isPowered in
 * the same frame. It then plays a camera move that shows the elevator doors opening. ShowDoor
 * chains two MoveCamera runs around the door animation, and waits for each to finish in order.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PowerCrystalController : MonoBehaviour
{
	public PowerCrystal[] powerCrystals;

	public Power powerScript;

	private bool hasBeenPowered;

	public Transform cameraTrans;

	public virtual void Update()
	{
		// Crystals are checked in order, and the check continues only while each one is powered.
		// Up to six are read, so an array longer than six needs only its first six lit. Because
		// power is set On here, this runs only once unless something sets power back to Off.
		if (powerScript.powerIs == PowerIs.Off && powerCrystals[0].isPowered)
		{
			if (powerCrystals.Length == 1)
			{
				powerScript.powerIs = PowerIs.On;
				StartCoroutine_Auto(ShowDoor());
			}
			else if (powerCrystals[1].isPowered)
			{
				if (powerCrystals.Length == 2)
				{
					powerScript.powerIs = PowerIs.On;
					StartCoroutine_Auto(ShowDoor());
				}
				else if (powerCrystals[2].isPowered)
				{
					if (powerCrystals.Length == 3)
					{
						powerScript.powerIs = PowerIs.On;
						StartCoroutine_Auto(ShowDoor());
					}
					else if (powerCrystals[3].isPowered)
					{
						if (powerCrystals.Length == 4)
						{
							powerScript.powerIs = PowerIs.On;
							StartCoroutine_Auto(ShowDoor());
						}
						else if (powerCrystals[4].isPowered)
						{
							if (powerCrystals.Length == 5)
							{
								powerScript.powerIs = PowerIs.On;
								StartCoroutine_Auto(ShowDoor());
							}
							else if (powerCrystals[5].isPowered)
							{
								powerScript.powerIs = PowerIs.On;
								StartCoroutine_Auto(ShowDoor());
							}
						}
					}
				}
			}
		}
	}

	public virtual IEnumerator ShowDoor()
	{
		GameObject elevatorDoors = GameObject.Find("ElevatorDoorsDown");
		Vector3 position = elevatorDoors.transform.position;
		// Camera positions come from scene objects found by name.
		Transform poweredCamPos = GameObject.Find("PoweredCamPos").transform;
		Transform defaultCamPos = GameObject.Find("DefaultCamPos").transform;
		// The camera moves to the powered view over 1 s, the door swings, then the camera returns
		// over 2 s.
		yield return StartCoroutine_Auto(MoveCamera(defaultCamPos.position, poweredCamPos.position, 1f));
		elevatorDoors.animation.Play("ElevatorDoorSwing1");
		yield return StartCoroutine_Auto(MoveCamera(poweredCamPos.position, defaultCamPos.position, 2f));
	}

	public virtual IEnumerator MoveCamera(Vector3 startPos, Vector3 endPos, float duration)
	{
		// t grows by deltaTime / duration each frame, so a duration of 2 covers half the path per
		// second. The final assignment snaps to endPos, since the last Lerp ran with t below 1.
		float speed = 1f / duration;
		float t = 0f;
		while (t < 1f)
		{
			cameraTrans.position = Vector3.Lerp(startPos, endPos, t);
			yield return null;
			t += Time.deltaTime * speed;
		}
		cameraTrans.position = endPos;
	}
}
