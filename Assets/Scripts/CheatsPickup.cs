/*
 * A one-time cheat pickup that disables itself at start if its preference is already set. On the
 * player's touch it hides the graphics, records the find, shows the acquired GUI with a sound and
 * stops two particle emitters. It then waits for the GUI coroutine before disabling itself.
 */
using UnityEngine;
using System.Collections;

public class CheatsPickup : MonoBehaviour
{
	public string uniquePrefName;
	public GameObject graphics;
	public GameObject aquiredGUI;
	public ParticleEmitter[] particleEffects;
	public CheatGuiAquired cheatGuiAquiredScript;
	
	public AudioClip cheatAquiredSFX;
	public AudioSource cheatAquiredAudioSource;
	
	void Start()
	{
		if(PlayerPrefs.GetInt(uniquePrefName) >= 1)
		{
			gameObject.SetActive(false);
		}
	}
	
        IEnumerator OnTriggerEnter(Collider theCollider)
        {
            // Checking graphics stops a second trigger from counting the same pickup while the
            // coroutine is still running.
            if (theCollider.tag == "Player" && graphics.activeInHierarchy)
            {
                graphics.gameObject.SetActive(false);
                PlayerPrefs.SetInt(uniquePrefName, 1);
                PlayerPrefs.SetInt("DatabaseEntry", (PlayerPrefs.GetInt("DatabaseEntry") + 1));       //adds to the total number of cheat discoveries

                aquiredGUI.gameObject.SetActive(true);
					
                cheatAquiredAudioSource.clip = cheatAquiredSFX;
                cheatAquiredAudioSource.Play();
					
                particleEffects[0].maxEmission = 0;
                particleEffects[1].maxEmission = 0;
					
                yield return StartCoroutine(cheatGuiAquiredScript.CheatAquired());
					
                gameObject.SetActive(false);
            }
        }
}
