/*
 * Full-screen flash overlay that also drives camera shake and vibration. Start makes the
 * GUITexture transparent and stretches its inset over the whole screen, centred on the object's
 * position. ScreenShake then picks flash strength, shake amount and duration from distance bands,
 * and each flash fades from its start alpha to 0 over one second.
 */
using UnityEngine;
using System.Collections;

public class ScreenEffectGUI : MonoBehaviour
{
	public bool blowUp;
	
	public CameraShake cameraShakeScript;
	
	public void Start()
	{
		Color startColor = guiTexture.color;
		startColor.a = 0;
		guiTexture.color = startColor;
		
		Rect customPixelInset = guiTexture.pixelInset;
		customPixelInset.width = Screen.width;
		customPixelInset.height = Screen.height;
		customPixelInset.x = -(Screen.width / 2);
		customPixelInset.y = -(Screen.height / 2);
		guiTexture.pixelInset = customPixelInset;
	}
	
	public void ScreenShake(int playerDistance)
	{
		// In the bands, 5 or less gets a full flash and the strongest shake, 6 to 12 a half flash,
		// and 13 to 15 a 0.2 flash. Anything above 15 only shakes, with no flash or vibration.
		if(playerDistance <= 5)
		{
			StartCoroutine( ScreenFlash(1.0f, 0.0f, 1.0f) );
			
			cameraShakeScript.shake = 10;
			StartCoroutine( cameraShakeScript.ShakeAmount(0.1f, 0.0f, 2.5f) );
			cameraShakeScript.shakin = true;
			
			Vibrate();
		}
		else if(playerDistance <= 12)
		{
			StartCoroutine( ScreenFlash(0.5f, 0.0f, 1.0f) );
			
			cameraShakeScript.shake = 4;
			StartCoroutine( cameraShakeScript.ShakeAmount(0.05f, 0.0f, 1.5f) );
			cameraShakeScript.shakin = true;
			
			Vibrate();
		}
		else if(playerDistance <= 15)
		{
			StartCoroutine( ScreenFlash(0.2f, 0.0f, 1.0f) );
			
			cameraShakeScript.shake = 4;
			StartCoroutine( cameraShakeScript.ShakeAmount(0.05f, 0.0f, 1.5f) );
			cameraShakeScript.shakin = true;
			
			Vibrate();
		}
		else if(playerDistance >= 15)
		{
			cameraShakeScript.shake = 4;
			StartCoroutine( cameraShakeScript.ShakeAmount(0.025f, 0.0f, 1.5f) );
			cameraShakeScript.shakin = true;
		}
	}
	
	IEnumerator ScreenFlash(float startAlpha, float endAlpha, float duration)
	{ 
		var speed = 1.0f / duration;
		// t runs from 0 to 1 at 1/duration per second, so a one-second flash at 60 frames per
		// second steps about 1/60 each frame. Alpha is forced to 0 afterwards because the last t
		// below 1 leaves a faint trace.
		for(var t = 0.0f; t < 1.0f; t += Time.deltaTime * speed)
		{
			Color flashColor = guiTexture.color;
			flashColor.a = Mathf.Lerp(startAlpha, endAlpha, t);
			guiTexture.color = flashColor;
			yield return null;
		}
		
		Color endColor = guiTexture.color;
		endColor.a = 0;
		guiTexture.color = endColor;
	}
	
	public void Vibrate()
	{
		// Vibrates only when VibrateSetting is 1; GetInt returns 0 for an unset key, so vibration
		// stays off by default.
		if(PlayerPrefs.GetInt("VibrateSetting") == 1)
		{
			Handheld.Vibrate();
		}
	}
}
