/*
 * Plays a floor animation once, the first time the player enters: the player is made kinematic and
 * the player camera is swapped for cameraToActivate. After 5 seconds the cameras swap back and
 * physics returns.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Level3FloorAnimation : MonoBehaviour {
	
	bool hasPlayed = false;
	
	public GameObject cameraToActivate;
	public GameObject cameraToDeactivate;
	
    IEnumerator  OnTriggerEnter ( Collider  theCollider  ){
		if(theCollider.tag == "Player" && !hasPlayed){
			
			hasPlayed = true;
			
			
			theCollider.rigidbody.isKinematic = true;
			cameraToDeactivate = GameObject.Find("xPlayerCamera");
			cameraToDeactivate.gameObject.SetActive(false);
			cameraToActivate.gameObject.SetActive(true);
			animation.animatePhysics = true;
			animation.Play();
			
			yield return new WaitForSeconds(5);
			
			cameraToActivate.gameObject.SetActive(false);
			cameraToDeactivate.gameObject.SetActive(true);
			
			theCollider.rigidbody.isKinematic = false;
		}
	}



}
