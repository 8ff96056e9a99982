/*
 * Keeps three lights red and pulses them, together with the alpha of two transparent objects, in
 * an endless dim-and-brighten cycle. FixedUpdate starts Flicker whenever the flickering flag is
 * clear, and Flicker clears it only at its end, so one cycle runs at a time and the next begins
 * right after.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HubNoPower : MonoBehaviour
{

	/// <summary>
	/// Indices 0 to 2 here and 0 to 1 in transparentObjects are used directly, so the arrays need
	/// at least that many entries.
	/// </summary>
	public Light[] lightsToFlicker;
	public GameObject[] transparentObjects;
	private bool flickering = false;

	public virtual void Start()
	{
		lightsToFlicker[0].color = Color.red;
		lightsToFlicker[1].color = Color.red;
		lightsToFlicker[2].color = Color.red;
	}

	public virtual void FixedUpdate()
	{
		if (!flickering)
		{
			flickering = true;
			StartCoroutine_Auto(Flicker());
		}
	}

	public virtual IEnumerator Flicker()
	{
		float speed = 1f;
		// t grows by the frame time, so each ramp lasts about one second; at t = 0.5, intensity is
		// 1.0 and alpha is 0.2.
		for (float t = 0;t < 1;t += Time.deltaTime * speed)
		{
			lightsToFlicker[0].intensity = Mathf.Lerp(1.5f,0.5f,t);
			lightsToFlicker[1].intensity = Mathf.Lerp(1.5f,0.5f,t);
			lightsToFlicker[2].intensity = Mathf.Lerp(1.5f,0.5f,t);
			Color color0 = transparentObjects[0].renderer.material.color;
			color0.a = Mathf.Lerp(0.3f,0.1f,t);
			transparentObjects[0].renderer.material.color = color0;
			Color color1 = transparentObjects[1].renderer.material.color;
			color1.a = Mathf.Lerp(0.3f,0.1f,t);
			transparentObjects[1].renderer.material.color = color1;
			yield return null;
		}
		// The loop exits before t reaches 1, so intensity is pinned to its low end, while alpha
		// keeps its last value just above 0.1.
		lightsToFlicker[0].intensity = 0.5f;
		lightsToFlicker[1].intensity = 0.5f;
		lightsToFlicker[2].intensity = 0.5f;
		yield return new WaitForSeconds(0.25f);
		for (float t = 0;t < 1;t += Time.deltaTime * speed)
		{
			lightsToFlicker[0].intensity = Mathf.Lerp(0.5f,1.5f,t);
			lightsToFlicker[1].intensity = Mathf.Lerp(0.5f,1.5f,t);
			lightsToFlicker[2].intensity = Mathf.Lerp(0.5f,1.5f,t);
			Color color0 = transparentObjects[0].renderer.material.color;
			color0.a = Mathf.Lerp(0.1f,0.3f,t);
			transparentObjects[0].renderer.material.color = color0;
			Color color1 = transparentObjects[1].renderer.material.color;
			color1.a = Mathf.Lerp(0.1f,0.3f,t);
			transparentObjects[1].renderer.material.color = color1;
			yield return null;
		}
		flickering = false;
	}

    public virtual void Main()
    {
    }
}
