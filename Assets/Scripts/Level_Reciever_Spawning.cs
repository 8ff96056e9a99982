using UnityEngine;
using System.Collections;

/// <summary>
/// Owns the player instance, the life count and the respawn or game over flow for a level.
/// </summary>
[System.Serializable]
public class Level_Reciever_Spawning : MonoBehaviour {

	[HideInInspector]
	public Transform spawnPos;
	
	public GameObject PlayerPrefab;
	
	public GameObject PlayerFolderPrefab;

	private GameObject currentPlayer;
	
	public float respawnTime;
	
	public float songPitch = 1.0f;
	
	public AudioSource musicController;
	
	private Character_Controller characterControllerScript;
	
	private Character_Follow playerCameraFollow;
	
	public RespawnVisual respawnVisual;
	
	[HideInInspector]
	public int lives;
	
	public Lives_Controller livesScript;

    /////////////////////////////////////////////////////////

    public virtual void Awake()
	{
		spawnPos = GameObject.Find("PlayerSpawnPoint").transform;
		
		//Reset Music.
		songPitch = 1.0f;
		
		//The start of your level
		Spawn();
		
		// Lives are set after the first spawn, so a level always starts with 3 lives and the
		// initial spawn costs none.
		lives = 3;
		livesScript.LivesUpdate(lives);
	}
	
	public void Spawn()
	{
       GameObject newPlayer = Instantiate(PlayerPrefab,spawnPos.position,spawnPos.rotation) as GameObject;
		
		newPlayer.name = PlayerPrefab.name;
		
		newPlayer.transform.parent = transform;
		
		currentPlayer = newPlayer;
		
		GameObject newPlayerFolder = Instantiate(PlayerFolderPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		
		newPlayerFolder.name = PlayerFolderPrefab.name;
		
		newPlayerFolder.transform.parent = transform;
		
		playerCameraFollow = (Character_Follow) GameObject.Find("xPlayerCamera").GetComponent(typeof(Character_Follow));
		
		songPitch = 1f;
		
		//reset the song pitch
		musicController.audio.pitch = songPitch;
		
	}

	public IEnumerator Respawn()
	{
				
		// Applies the pitch lowered by Death during the wait, before it is reset on respawn.
		musicController.audio.pitch = songPitch;
		
		//Wait for few seconds and then restart the level.
		yield return new WaitForSeconds(respawnTime);
		
		Time.timeScale = 1;
		
        // With no lives left the level index is saved under RestartLevel before the game over
        // scene loads, so that scene can restart this level.
        if (lives <= 0){
			
			PlayerPrefs.SetInt("RestartLevel", Application.loadedLevel);
			
			Application.LoadLevel("x_GameOver");
			
		}
		else{
			//Take away one life.
			lives--;
			
			//Destroy the player that is currently in-game.
			Destroy(currentPlayer.gameObject);
		
			//Activate Respawn VFX for the current life.
			StartCoroutine(respawnVisual.RespawnVisualEffect());
		
			//Instantiate New Player
			GameObject newPlayer = Instantiate(PlayerPrefab,spawnPos.position,spawnPos.rotation) as GameObject;
		
			newPlayer.name = PlayerPrefab.name;
		
			currentPlayer = newPlayer;
		
			// Taken from the new player itself, since the old one, though destroyed, stays until the
			// frame ends and a search by name could still find it.
			characterControllerScript = (Character_Controller) newPlayer.GetComponent(typeof(Character_Controller));
		
			playerCameraFollow.isFollowing = true;
		
			songPitch = 1f;
		
			musicController.audio.pitch = songPitch;
		
			livesScript.LivesUpdate(lives);
		}
		
		
		
	
	}
	
	public virtual void SetSpawn ( RespawnVisual respawnVis  ){
		respawnVisual = respawnVis;
	}

}
