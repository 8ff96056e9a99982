/*
 * Flickers a green and a blue light on their own until a timed sequence takes over. Update keeps
 * one fade coroutine per light running: each fades its light down and back up at random speeds,
 * then sets its flag so Update starts the next cycle. Start waits 8.5 s and sets flickerCont,
 * which makes running fades break out and stops Update from launching more. It then recolors both
 * lights to viralColor at intensity 2. After another 10.5 s it disables the directional light,
 * tints the skybox black and raises both lights to 3.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;



[Serializable]

public class EndScene_LightFlicker : MonoBehaviour

{

	public Color viralColor;

	bool flickerCont;

	bool greenFlicker;

	bool blueFlicker;

	public Light light_Blue;

	public Light light_Green;

	public Light dirLight;

	public Material skyBox;

	

	public EndScene_LightFlicker()

	{

		// Both start true so the first Update launches both fade coroutines.
		greenFlicker = true;

		blueFlicker = true;

	}



	public IEnumerator Start () 

	{

	yield return new WaitForSeconds(8.5f);

	// Set before the intensities below are written, so fades that resume in a later frame break
	// out before they can overwrite them.
	flickerCont = true;

	light_Blue.light.color = viralColor;

	light_Green.light.color = viralColor;

	light_Blue.light.intensity = 2f;

	light_Green.light.intensity = 2f;

	yield return new WaitForSeconds(10.5f);

	dirLight.enabled = false;

	skyBox.SetColor("_TintColor", Color.black);

	light_Blue.light.intensity = 3f;

	light_Green.light.intensity = 3f;

	}

	

	public void Update () 

	{

		if(flickerCont == false)

		{

		if(greenFlicker == true)

		{

		greenFlicker = false;

		StartCoroutine (LightsFadeGreen());

		}

		if(blueFlicker == true)

		{

		blueFlicker = false;

		StartCoroutine (LightsFadeBlue());

		}

		}

	}

	

	public IEnumerator LightsFadeGreen()

	{

	// Random.Range(0.1, 1) gives speed1 between 1 and 10, and the fade lasts about speed1 seconds;
	// for example, 0.25 gives a 4-second fade.
	float speed1 = 1.0f/UnityEngine.Random.Range(0.1f, 1f);	

	for(float t = 0; t < 1f; t += Time.deltaTime / speed1)

	{

	// After this break the second loop also breaks on its first check, so the flag is still reset,
	// but Update no longer acts on it.
	if(flickerCont == true)

	break;

	light_Green.light.intensity = Mathf.Lerp(1f, 0, t);

	yield return null;

	}

	float speed2 = 1.0f/UnityEngine.Random.Range(0.1f, 1f);	

	for(float t = 0; t < 1f; t += Time.deltaTime / speed2)

	{

	if(flickerCont == true)

	break;

	light_Green.light.intensity = Mathf.Lerp(0, 1f, t);

	yield return null;

	}

	greenFlicker = true;

	}

	

	public IEnumerator LightsFadeBlue()

	{

	float speed1 = 1.0f/UnityEngine.Random.Range(0.1f, 1f);	

	for(float t = 0; t < 1f; t += Time.deltaTime / speed1)

	{

	if(flickerCont == true)

	break;

	light_Blue.light.intensity = Mathf.Lerp(1f, 0, t);

	yield return null;

	}

	float speed2 = 1.0f/UnityEngine.Random.Range(0.1f, 1f);	

	for(float t = 0; t < 1f; t += Time.deltaTime / speed2)

	{

	if(flickerCont == true)

	break;

	light_Blue.light.intensity = Mathf.Lerp(0, 1f, t);

	yield return null;

	}

	blueFlicker = true;

	}

}
