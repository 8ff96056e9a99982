/*
 * When a Player-tagged collider enters the trigger, hides the pickup graphics, plays the pickup
 * sound and stops two particle emitters. Three seconds later it deactivates the whole object.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;



[Serializable]

public class Standard_Pickup : MonoBehaviour

{

	public AudioClip pickupSound;

	public GameObject graphics;

	public ParticleEmitter[] particles;

	

	/// <summary>
	/// Cleared on the first pickup, so further trigger entries during the delay do nothing.
	/// </summary>
	bool canPickup;

	public Standard_Pickup()

	{

		canPickup = true;

	}



	public IEnumerator OnTriggerEnter (Collider theCollider) 

	{

	if(theCollider.tag == "Player" && canPickup)

	{

	canPickup = false;

	graphics.SetActive(false);

	audio.clip = pickupSound;

	audio.Play();

	// Only the first two emitters are changed, so the array needs at least two entries.
	particles[0].maxEmission = 0;

	particles[1].maxEmission = 0;

	yield return new WaitForSeconds(3);

	gameObject.SetActive(false);

	}

	}

}
