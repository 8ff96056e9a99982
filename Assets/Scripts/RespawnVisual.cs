using UnityEngine;
using System.Collections;

[System.Serializable]
public class RespawnVisual : MonoBehaviour {

	public GameObject lightBeamVisual;
	
	float duration = 0.5f;
	
	public AudioClip respawnAudioClip;
	
	/// <summary>
	/// Beam starts at alpha 1 and fades to 0.5 over duration, blinks twice at 0.1 second intervals,
	/// then fades from 0.5 to 0.
	/// </summary>
	public virtual IEnumerator RespawnVisualEffect() {
		
		//Start Audio
		audio.clip = respawnAudioClip;
		audio.Play();
		
		//Make sure that the vis object is turned on.
		lightBeamVisual.gameObject.SetActive(true);

  		// Speed/duration of the fade.  
        float speed = 1.0f / duration;  
        // The amount we've lerped so far.  
        float t = 0;
		
        // Loop while our t is below 1.  
        while(t < 1.0f) {
  		
			//Lerp the alpha on the color of the vis object.
			Color beamColor = lightBeamVisual.renderer.material.color;
  			// With duration 0.5, speed is 2, so t reaches 1 after about half a second of frames.
  			beamColor.a = Mathf.Lerp(1.0f, 0.5f, t);
			lightBeamVisual.renderer.material.color = beamColor;
			
			//Yield to Unity to make this loop over time.
        	yield return null;
		
			
  			// Increase t by the amount in speed per second.  
          t += Time.deltaTime * speed;
			
        }
		//Deactivate the vis object to make room for the next one.
		lightBeamVisual.gameObject.SetActive(false);
		
		
		// Blink sequence: off, on, off, on, off, on, each held for 0.1 seconds, ending with the
		// beam visible for the final fade.
		yield return new WaitForSeconds(0.1f);
		
		lightBeamVisual.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		
		lightBeamVisual.gameObject.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		
		lightBeamVisual.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		
		lightBeamVisual.gameObject.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		
		lightBeamVisual.gameObject.SetActive(true);
		
		float t2 = 0;
		
		while(t2 < 1.0f) {
  		
			//Fade the vis object out until it is fully transparent.
			Color fadeColor = lightBeamVisual.renderer.material.color;
  			// Reuses speed, so this fade also takes about 0.5 seconds and ends fully transparent
  			// before the beam is turned off.
  			fadeColor.a = Mathf.Lerp(0.5f, 0f, t2);
			lightBeamVisual.renderer.material.color = fadeColor;
			
			//Yield to Unity to make this loop over time.
        	yield return null;
		
			
  			// Increase t by the amount in speed per second.  
          t2 += Time.deltaTime * speed;
			
        }
		
		//Deactivate vis object now that the Player is done with this checkpoint.
		lightBeamVisual.gameObject.SetActive(false);

  }
}
