using UnityEngine;
using System.Collections;

public class PlatformPulsingFade : MonoBehaviour 
{
    public float       fadeDuration = 1f;
	public float	   platformOnDelay;
	public float	   platformOffDelay;
	
	public bool 	   isRandom;
	
	public float 	   alphaHigh = 1f;
	public float   	   alphaLow;
	
	//This script is a way of showing platforms that are dependant upon destructable containers
	//Make sure that an out_of_bounds trigger isn't bellow
	//Create more objects in the inspector
	//In the object's properties, set the fade duration and platform delay
	
	public virtual IEnumerator Start()
	{
		int i = 0;
		
		// i never changes, so this loops for the lifetime of the object.
		while(i < 1)
		{
			if(isRandom)
			{
				// In random mode, the low level (0–0.4) and the next high level (0.5–1) are chosen
				// before each quick 0.1 s fade.
				alphaLow = Random.Range(0f, 0.4f);
				
				yield return StartCoroutine(RampFade(alphaHigh, alphaLow, 0.1f));
				
				yield return new WaitForSeconds(platformOffDelay);
				
				alphaHigh = Random.Range(0.5f, 1f);
						
				yield return StartCoroutine(RampFade(alphaLow, alphaHigh, 0.1f));
			}
						
			yield return new WaitForSeconds(platformOnDelay);
		
        	// Fades fully out and back in at fadeDuration, independent of the random levels.
        	yield return StartCoroutine(RampFade(1f, 0, fadeDuration));
			
			yield return new WaitForSeconds(platformOffDelay);
			
			yield return StartCoroutine(RampFade(0, 1f, fadeDuration));
		}
	}
	
	
	//Fades the alpha material to control it's visibility
    public virtual IEnumerator RampFade(float startLevel, float endLevel, float duration)
    {
        // Example: a duration of 0.5 gives speed 2, so t reaches 1 in about half a second; a
        // duration of 0 gives infinite speed and ends at once.
        float speed = 1f / duration;
        // Stops before t reaches 1, so the final alpha can fall short of endLevel by up to one
        // frame's step.
        for (float t = 0; t < 1f; t += Time.deltaTime * speed)
        {
            float a = Mathf.Lerp(startLevel, endLevel, t);
            Color c = renderer.material.color;
            c.a = a;
            renderer.material.color = c;
            yield return null;
        }
    }
}
