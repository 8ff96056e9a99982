/*
 * Kills the player or removes other objects that enter this volume. For the player, any carried
 * object is first cleared from the GA Game Object. Death then stops the camera, lowers the song
 * pitch by 0.1, slows time and starts the receiver's Respawn. A Bomb is made kinematic and told to
 * disappear, Graphics is ignored, and anything else is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class Hazards_Boundry : MonoBehaviour {

	public Level_Reciever_Spawning levelReciever;
	
	private Character_Follow playerCameraFollow;
	
	private GigaArms_Logic gigaLogicScript;
	
	private Bomb_Explosion bombExplosionScript;
	
	public void Start ()
	{
		playerCameraFollow = (Character_Follow) GameObject.Find("xPlayerCamera").GetComponent(typeof(Character_Follow));
	}
	
	void OnTriggerEnter(Collider theCollider){
		
		if(theCollider.gameObject.tag == "Player"){
			
			if(GameObject.Find("GA Game Object")){
				
				gigaLogicScript = (GigaArms_Logic) GameObject.Find("GA Game Object").GetComponent(typeof(GigaArms_Logic));
				
				gigaLogicScript.objectToCarry = null;
				
			}
			
			Death();
			
		}
		else{
			if (theCollider.name == "Graphics") {
				return; // It's just the crane on Level Four!
			}
			
			if(theCollider.name == "Bomb"){
				
				theCollider.gameObject.rigidbody.isKinematic = true;
				
				bombExplosionScript = (Bomb_Explosion) theCollider.gameObject.GetComponent(typeof(Bomb_Explosion));
				
				bombExplosionScript.Dissappear();
			}
			else{
				
				Destroy(theCollider.gameObject);
				
			}
		}	
	}
	
	public virtual void Death(){
		
		playerCameraFollow.isFollowing = false;
		
		levelReciever.songPitch = levelReciever.songPitch - 0.1f;
		
		Time.timeScale = 0.5f;
		
		// Respawn waits in scaled time, so at half speed this lasts about 1.5 real seconds.
		levelReciever.respawnTime = 0.75f;
		
		StartCoroutine(levelReciever.Respawn());
		
	}
	
}
