/*
 * Every physics step, finds the object named Bomb and trails it at a fixed offset, staying put
 * while none exists.
 */
using UnityEngine;

public class Bomb_Follow : MonoBehaviour {

	
	public GameObject bombToFollow;

	
	public virtual void FixedUpdate () {
		bombToFollow = GameObject.Find("Bomb"); // Find the bomb
		
		if(bombToFollow == null) return;
		
		transform.position = bombToFollow.transform.position + new Vector3(0, 1, -1); // Offfset
		
	}
}
