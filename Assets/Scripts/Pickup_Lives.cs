/*
 * When the player touches the visible pickup, hides its graphics, plays the sound, adds one life
 * and shows the new total, stops both emitters, then disables the object three seconds later.
 */
using UnityEngine;
using System.Collections;

public class Pickup_Lives : MonoBehaviour 
{
	private Lives_Controller livesScript;
	private Level_Reciever_Spawning livesNumber;
	
	public GameObject graphics;
	
	public ParticleAnimator[] particleEffects;
	
	void Start()
	{
		livesScript = (Lives_Controller)GameObject.Find("Lives_Controller").GetComponent(typeof(Lives_Controller));
		livesNumber = (Level_Reciever_Spawning)GameObject.Find("Level_Controller").GetComponent(typeof(Level_Reciever_Spawning));
	}
	
	IEnumerator OnTriggerEnter(Collider theCollider)
	{
		// The graphics check stops a second touch during the three-second wait from granting
		// another life.
		if(theCollider.tag == "Player" && graphics.activeInHierarchy)
		{
			graphics.SetActive(false);
			
			audio.Play();
			
			//Add point to players lives display
			livesNumber.lives = livesNumber.lives + 1;
			livesScript.LivesUpdate(livesNumber.lives);
			
			particleEffects[0].particleEmitter.maxEmission = 0;
			particleEffects[1].particleEmitter.maxEmission = 0;
			
			yield return new WaitForSeconds(3);
			gameObject.SetActive(false);
		}
	}
}
