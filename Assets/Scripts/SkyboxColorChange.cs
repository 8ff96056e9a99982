/*
 * Fades the skybox tint back and forth between color1 and color2 in a loop started from Start,
 * with each leg taking fadeDuration seconds. Update pushes the current colour into the material's
 * _Tint every frame.
 */
using UnityEngine;
using System.Collections;

public class SkyboxColorChange : MonoBehaviour
{
	private bool objectFlicker = true;
	public Material materialToUse;
	public float fadeDuration;
	
	public Color skyboxColor;
	
	public Color color1;
	public Color color2;
	
	[System.NonSerialized]
	public static float alphaHigh = 0.5f;
	[System.NonSerialized]
	public static float alphaLow;

	void Start ()
	{
		StartCoroutine( BackgroundFadeController() );
	}

	void Update ()
	{
		materialToUse.SetColor("_Tint", skyboxColor);
	}
	
	IEnumerator BackgroundFadeController()
	{
		while(objectFlicker)
		{
			yield return StartCoroutine(BackgroundFade(color1, color2, fadeDuration));
			yield return StartCoroutine(BackgroundFade(color2, color1, fadeDuration));
			yield return null;
		}
	}
	
	IEnumerator BackgroundFade(Color startLevel, Color endLevel, float duration)
	{
		var speed = 1.0f / duration;
		for(var t = 0.0f; t < 1.0f; t += Time.deltaTime * speed)
		{
			// Color32.Lerp clamps t, and the colours pass through 8-bit channels on the way, so
			// steps are quantised.
			skyboxColor = Color32.Lerp(startLevel, endLevel, t);
			
			yield return null;
		}
	}
}
