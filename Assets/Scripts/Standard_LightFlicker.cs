/*
 * Keeps easing a light's intensity toward random targets between intensityLow and intensityHigh,
 * one coroutine at a time. controller blocks a new step until the current one ends.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using UnityEngine;



[Serializable]

public class Standard_LightFlicker : MonoBehaviour

{

	public float intensityHigh;

	public float intensityLow;

	public float flickerSpeed;

	public Light lightFlicker;

	

	private bool controller;

	

	public void FixedUpdate () 

	{

		if(controller == false)

		{

		controller = true;

		StartCoroutine (LightFlicker());

		}

	}

	

	public IEnumerator LightFlicker()

	{

	// With speed 4, t reaches 1 after about 0.25 s, so each step spans roughly a quarter second.
	float speed = 4f;

	// Each step starts from the current intensity, so the light does not jump even though the last
	// Lerp may stop short of newIntensity.
	float currentIntensity = lightFlicker.intensity;

	float newIntensity = UnityEngine.Random.Range(intensityLow, intensityHigh);

	for(float t = 0; t < 1f; t += Time.deltaTime * speed)

	{

	lightFlicker.intensity = Mathf.Lerp(currentIntensity, newIntensity, t);

	yield return null;

	}

	controller = false;

	}

}
