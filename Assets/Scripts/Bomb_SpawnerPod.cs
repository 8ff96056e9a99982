using UnityEngine;
using System.Collections;

public class Bomb_SpawnerPod : MonoBehaviour {

	
	Bomb_Explosion bombScript;
	public Bomb_Config bombConfigScript;
	GameObject currentBomb;

	
	public int maxBombTime;
	public GameObject bombPrefab;
	bool spawnController = true;
	public TextMesh bombTimeText;
	bool bombIsSpawned;
	bool playerIsNear;
	Transform playerTrans;
	
	public GameObject bombPodAnimation;
	
	bool spawnCont;
	
	
	// Use this for initialization
	public virtual void Start () {
		
		
		// The bomb spawns at the pod's parent position, which StartCountDown uses to judge whether
		// it has left.
		GameObject spawnBomb =  Instantiate(bombPrefab, transform.parent.position, Quaternion.identity) as GameObject; // Spawns the bomb infront of me
		spawnBomb.transform.parent = transform; // Makes the bomb a part of the POD.
		currentBomb = spawnBomb.gameObject; // Keeps track of the current bomb.
		// Removes the "(Clone)" suffix, as the bomb is found and matched by name elsewhere.
		spawnBomb.name = bombPrefab.name; // So the name is the same, not a (clone - not future proofed!!!)
		
		bombScript = spawnBomb.gameObject.GetComponent(typeof(Bomb_Explosion)) as Bomb_Explosion; // Get's the bomb script so we can access its parts.
		// Set before the bomb's own Start runs SetUp, which reads maxBombTime.
		maxBombTime = bombConfigScript.countdownTime; // Gets the countdown from the config script.
		
		bombIsSpawned = true; // Sorry need this, so the checker knows we have a bomb, else it could be null
		spawnController = false; // Stops this from being called again.
		
		
		bombPodAnimation.animation.Play("BombDispense"); // To Animate the pod, and then make it close up.
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// Unity's null check on a destroyed object makes this true once the bomb is gone.
		// spawnCont stops a second spawn until SpawnNewBomb has finished.
		if(currentBomb.gameObject == null && spawnCont == false){ // Checks if we have a bomb, if we do nothing
			spawnCont = true;
			bombIsSpawned = false;
			StartCoroutine(SpawnNewBomb());
		}
		
		
	}
	
	
	
	public virtual IEnumerator BombPool(){
		bombPodAnimation.animation.CrossFade("BombDispense");
		yield return new WaitForSeconds(.2f);		
			// Moves the same bomb back rather than making a new one, so the pod keeps its
			// references.
			currentBomb.transform.position = transform.parent.position; // Goes to POD pos.
			currentBomb.transform.rotation = Quaternion.identity; // Rotatation to zero
			StartCoroutine(bombScript.SetUp()); // Sets up the bombs functions again.
	}
	
	public virtual IEnumerator SpawnNewBomb(){
		
	
		bombPodAnimation.animation.CrossFade("BombDispense");
		yield return new WaitForSeconds(.2f);
		
		GameObject spawnBomb =  Instantiate(bombPrefab, transform.parent.position, Quaternion.identity) as GameObject; // Spawns the bomb infront of me
		currentBomb = spawnBomb.gameObject; // No need to destroy since were on the Pod, Better chance of reusing and not destrotying if we need to.
		spawnBomb.transform.parent = transform; // Makes the bomb a part of the POD.
		spawnBomb.name = bombPrefab.name; // So the name is the same, not a (clone - not future proofed!!!)
		
		bombScript = spawnBomb.gameObject.GetComponent(typeof(Bomb_Explosion)) as Bomb_Explosion; // Get's the bomb script so we can access its parts.
		// This bomb's Start still runs SetUp, which replaces this value with maxBombTime.
		bombScript.currentDelayTime = bombConfigScript.countdownTime; // Gets the countdown from the config script.
		
		bombIsSpawned = true; // Sorry need this, so the checker knows we have a bomb, else it could be null
		spawnCont = false; // Stops this from being called again.
		
	
				
	}
	
}
