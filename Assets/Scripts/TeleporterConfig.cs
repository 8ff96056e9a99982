/*
 * Links two portals. Start caches the exit portal's TeleporterConfig. Teleport moves an object to
 * the exit, then clears the exit's readyToTeleport for 0.1 s, so landing inside the exit's trigger
 * does not send the object straight back.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;



[Serializable]

public class TeleporterConfig : MonoBehaviour

{

	public GameObject exitPortal;

	[HideInInspector]

	public bool readyToTeleport;

	[HideInInspector]

	public TeleporterConfig exitPortalScript;

	

	public float teleportHeightModifier;

	public TeleporterConfig()

	{

		readyToTeleport = true;

		teleportHeightModifier = 1f;

	}



	public void Start () 

	{

		if(exitPortal == null)

		return;

		// Start must run before Teleport, since exitPortalScript stays null until then.
		exitPortalScript = (TeleporterConfig)exitPortal.GetComponent(typeof(TeleporterConfig));

	}

	

	public IEnumerator Teleport (Transform thingToTeleport) 

	{

		if(exitPortal == null)

		yield break;



		exitPortalScript.readyToTeleport = false;

		// Adds teleportHeightModifier up plus one unit along the exit's forward; an exit at
		// (0,0,0) facing +z with modifier 1 gives (0,1,1).
		thingToTeleport.position = exitPortal.transform.position + (new Vector3(0, teleportHeightModifier, 0) + exitPortal.transform.forward);

		yield return new WaitForSeconds(0.1f);

		exitPortalScript.readyToTeleport = true;

	}

}
