using UnityEngine;
using System.Collections;
using System;


public class Bomb_Explosion : MonoBehaviour {
	
	/// <summary>
	/// Radius and power feed both the OverlapSphere query and AddExplosionForce, so objects at the
	/// edge of the sphere get almost no push.
	/// </summary>
	private int radius = 10;
	private int power = 10;
	private float upwardsModifier = 2;
	public ForceMode mode;	

	[HideInInspector]
	public int currentDelayTime;
	
	

	public Light bombLight;
	public GameObject bombGraphics;
	public AudioClip explosionSoundEffect;
	public AudioClip countDownSoundEffect;
	public GameObject explosionsPrefab;
	public AudioClip activationSound;
	public GameObject activationEffectPrefab;
	
	
	Transform spawnPosition;
	
	ScreenEffectGUI screenEffectScript;
	Level_Reciever_Spawning levelReciever;
	Bomb_SpawnerPod bombSpawnerScript;
	GigaArms_Logic gigaLogicScript;

	bool countDownController;
	bool animationController;
	
	AudioSource bombAudioSource;
	bool onTheMove;
	int playerDistance;

	public AudioClip[] fragBreak;
	public GameObject fragBreakAudioPrefab;
	

	/// <summary>
	/// Needs the bomb to be parented under a Bomb_SpawnerPod and scene objects named exactly
	/// "ScreenEffectGUI", "Level_Controller" and "Player", or the lookups fail.
	/// </summary>
	public virtual void Start () {
		
		bombAudioSource = gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
		screenEffectScript = GameObject.Find("ScreenEffectGUI").GetComponent(typeof(ScreenEffectGUI)) as ScreenEffectGUI;
		levelReciever = GameObject.Find("Level_Controller").GetComponent(typeof(Level_Reciever_Spawning)) as Level_Reciever_Spawning;
		bombSpawnerScript = transform.parent.GetComponent(typeof(Bomb_SpawnerPod)) as Bomb_SpawnerPod;
					
		StartCoroutine(SetUp());
	}
	
	/// <summary>
	/// Runs on first spawn and again whenever BombPool returns the bomb to its pod, so everything
	/// Explosion turns off is turned back on here.
	/// </summary>
	public virtual IEnumerator SetUp(){ 
	
		bombGraphics.gameObject.SetActive(true);// Starts off hidden from the pod.
		collider.enabled = true;// Turns this on for when they return
		// The timer restarts from the pod's value on each reuse because CountDown counts
		// currentDelayTime down to the loop index.
		currentDelayTime = bombSpawnerScript.maxBombTime; // Gets the set countown time from the Spawner Pod
		
		StartCoroutine(ColorChange(0, 8, .5F)); // Light up effect
		
		spawnPosition = transform.parent; // Spawn position (currently on top of its parent's position which is the Pod)
		
		bombGraphics.animation.Play("BombSetUp");// Does a setup rotate.
	
		
		bombAudioSource.audio.clip = activationSound; // Plays the activation sound
		bombAudioSource.audio.Play(); // Plays the audio clip
		// Started by name, so StopCoroutine("StartCountDown") can stop it.
		StartCoroutine("StartCountDown"); // Called in Setup because it checks the distance from the POD so we dont appear to just instantly act like we are countingdown.
		
		yield return new WaitForSeconds(.5f); // Wait for the bomb to start moving
				
		// The bomb stays kinematic for the first half second so the setup animation plays at the
		// pod before physics takes over.
		rigidbody.isKinematic = false; // Turn on the rigidbody
		GameObject activation = Instantiate(activationEffectPrefab, transform.position, Quaternion.identity) as GameObject;//Instantiates a particle effect at the position.
		activation.transform.parent = transform; // Sets the parent to the bomb
		
		yield return new WaitForSeconds(.5f); // For the effect to be seen.
		
		yield return StartCoroutine(ColorChange(8, 0, 0.5F));// Calls and Awaits the end
	}
	
	public virtual void Dissappear(){bombGraphics.gameObject.SetActive(false);} // Turns off the graphics.
	public virtual void Update(){VolumeController();}
	
	
	
	public virtual IEnumerator StartCountDown(){
		
		// Polled each frame until the bomb is 0.5 units from the pod, so the countdown only starts
		// once it has left.
		while( Vector3.Distance(transform.position, spawnPosition.transform.position) < 0.5f){
			
			// Checks if we are on the position of the pod, waits until are far enough away.
			onTheMove = false;
			yield return null;
		}
		
		onTheMove = true; // We are now far enough away.
		
		
		StartCoroutine(CountDown()); // Start the actual countdown.
	}
	
	/// <summary>
	/// The loop index never changes; the loop ends as currentDelayTime drops to 0. With a time of
	/// 3, the first pass only flashes, then three more passes take it to 0, so the bomb flashes
	/// four times, about one second each.
	/// </summary>
	public virtual IEnumerator CountDown(){
		
		
		bool isFirstCount = true;
		
		// With a delay of 0 or less the body never runs and the bomb explodes at once.
		for (int i = 0; i < currentDelayTime;){
		
			if(bombGraphics.activeInHierarchy){//If we are active in the hierachy and havnt been picked up.
				
				// Play the countdown sound effect
				bombAudioSource.audio.clip = countDownSoundEffect; // Set as countdown sound effect
				bombAudioSource.audio.Play(); // Play the effect
				
				
				if(isFirstCount){ // Because on the first run through we dont get a tick noise, so the first flash is bigger.
					isFirstCount = false; // Just do this on this run through, but it needs to be done because we cant skip code, and just altering the i is possible but not in this case.
				} else{
					currentDelayTime--; // Subtract from the text
				}
				
				yield return StartCoroutine(ColorChange(0, 8, 0.5F));// Calls and Awaits the end;
				yield return StartCoroutine(ColorChange(8, 0, 0.5F));
				
			} else{
				// Hidden graphics mean the bomb was taken, so the timer is zeroed to leave the
				// loop.
				currentDelayTime = 0; // We were picked up, so kill the timer.
			}
			yield return null;
		}
		
		// We Explode
		StartCoroutine(Explosion());
		
	}
	
	public virtual IEnumerator FastFlash(){
		float waitTime = 5;
		
		// Five quick flashes of about 0.1 seconds each, stopping early if the graphics are hidden.
		for(float i = 0.0f; i < waitTime; i++ ){
			if(bombGraphics.activeInHierarchy){//If we are active in the hierachy and havnt been picked up.
				yield return StartCoroutine(ColorChange(0, 8, 0.05F));
				
				bombAudioSource.audio.clip = countDownSoundEffect; // Set as countdown sound effect
				bombAudioSource.audio.Play(); // Play the audio clip
				
				yield return StartCoroutine(ColorChange(8, 0, 0.05F));
			} else{
				i = waitTime; // Cancels out the for loop.
			}
			yield return null;
		}// Just to make sure we flash a bit more before explosion.
		
		
		
	}
	
	public virtual IEnumerator Explosion(){ // When the count down has ended, and we havnt been picked up.
									

		onTheMove = false;
		
		// A bomb hidden before this point skips the blast but still goes back to the pod below.
		if(bombGraphics.activeInHierarchy){//If we are active in the hierachy and havnt been picked up.
			
				yield return StartCoroutine(FastFlash()); // Flash
				
				// Taken during the flashes: no blast either, straight back to the pod.
				if(!bombGraphics.activeInHierarchy){
					StartCoroutine(bombSpawnerScript.BombPool());
					yield break;
				}
			
				// Screeen shake happens here.
				screenEffectScript.ScreenShake(playerDistance);
			
				bombGraphics.gameObject.SetActive(false); // No more graphics
				rigidbody.isKinematic = true; // Stop everything
				collider.enabled = false; // No more collider
				
				GameObject explosion = Instantiate(explosionsPrefab, transform.position, Quaternion.identity) as GameObject;//Instantiates a particle effect at the position.
				explosion.transform.parent = transform; // Sets the parent to the bomb
			
				bombAudioSource.audio.clip = explosionSoundEffect; // Set as explosion sound effect
				bombAudioSource.audio.Play(); // Play the audio clip
			
				int shardCount = 0; // If shards are in the explosions zone, it will play the smash noise.
				RaycastHit shardHit;
				Vector3 explosionPos = transform.position; // Position of the explosion origin.
				
				
				// Every collider in range is handled, including the bomb itself, which was made
				// kinematic just above and so gets no push.
				Collider[] colliders = Physics.OverlapSphere (explosionPos, radius); //Colliders within radius;
				
				foreach (Collider over in colliders) {
				
					// Walls with this name are switched off by any blast in range, with or without
					// a rigidbody.
					if(over.gameObject.name == "InvisWalls"){
						over.gameObject.SetActive(false);
					}
					
					// Objects without a rigidbody are only counted for the wall check above.
					if (!over || !over.rigidbody)
						continue;
					
					// The player gets a push five times stronger with no lift, and then also falls
					// through to the normal push below.
					if(over.gameObject.tag == "Player"){
						over.rigidbody.AddExplosionForce(power * 5, explosionPos, radius, 0, mode); // No Upwards movement
					}
				
					// BOMB
					if(over.gameObject.name == "Bomb"){
					}
					
					// Shards are counted before the Graphics skip, and the count sets which break
					// sound plays.
					if(over.gameObject.name == "Shard"){
						shardCount++;}
					
					if(over.gameObject.name == "Graphics"){
						continue;}
					
					
					// Allows explosion
					over.rigidbody.isKinematic = false; // So they all fall on the ground.
									
					// Adds expolsion force to ALL objects, pushing them out.
					over.rigidbody.AddExplosionForce (power, explosionPos, radius, upwardsModifier, mode);						
				}
				
				
				// The player's controller takes the arms off, so the flag clears and a carried can drops.
				if(GameObject.Find("GA Game Object")){ // Only happens when a bomb has a timer and they turn to normal
					(GameObject.Find("Player").GetComponent(typeof(PlayerUpgradeController)) as PlayerUpgradeController).DestroyCurrentUpgrade();
				}
				 
				
				ShardSound(shardCount);
				

				yield return new WaitForSeconds(4.0F); // Wait for the effect to show
		}
		
		// Runs whether or not the bomb blew up, so a pooled bomb always returns to its pod.
		StartCoroutine(bombSpawnerScript.BombPool()); // Calls on the pooling activation.
	}
	
	/// <summary>
	/// Fades the light over the given time. With a duration of 0.5, t goes up by about twice
	/// deltaTime each frame. The last value set falls just short of intensityEnd.
	/// </summary>
	public virtual IEnumerator ColorChange(float intensityStart, float intensityEnd, float duration){
		
    	float speed = 1.0F / duration;
    	float t = 0;
    	
		
    	while(t < 1.0F){
			bombLight.intensity = Mathf.Lerp(intensityStart, intensityEnd, t);
        	yield return null;
        	t += Time.deltaTime * speed;
    	}

	}
	
	
	/// <summary>
	/// 25 or more shards play clip 2, 15 to 24 clip 1, and fewer clip 0, so fragBreak needs at
	/// least three entries.
	/// </summary>
	public virtual void ShardSound(int shardCount){
			
		GameObject fragBreakSpawn = Instantiate(fragBreakAudioPrefab, transform.position, Quaternion.identity) as GameObject; 
		if(shardCount >= 25){
			fragBreakSpawn.audio.clip = fragBreak[2];
		}else if(shardCount >= 15){
			fragBreakSpawn.audio.clip = fragBreak[1];
		}else if(shardCount <= 15){
			fragBreakSpawn.audio.clip = fragBreak[0];
		}
			fragBreakSpawn.audio.Play();		
	}

	/// <summary>
	/// Does a Find for "Player" every frame and throws if no object has that name.
	/// </summary>
	public virtual void VolumeController(){
		// Gets the distance between the bomb and the player.
		Transform playerPos = GameObject.Find("Player").transform;
		
		float dist = Vector3.Distance(playerPos.transform.position, transform.position);

		
		playerDistance = (int)dist;
	}

	
	
}
