using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class IntroSceneScript : MonoBehaviour
{
	public GameObject calvoZa;		// Reference to the child that is the CalvoZa image.
	
	/// <summary>
	/// Order is a 3 second fade in, a 2.75 second hold, a half second fade out, then scene index 1
	/// loads.
	/// </summary>
	public IEnumerator  Start (){
		yield return StartCoroutine(CalvoZaFade(0.0f, 1.0f, 3.0f));
		yield return new WaitForSeconds(2.75f);
		yield return StartCoroutine(CalvoZaFade(1.0f, 0.0f, 0.5f));
		Application.LoadLevel(1);
	}
	
	// Function that fades the CalvoZa logo in or out.
	public IEnumerator  CalvoZaFade ( float startLevel  ,   float endLevel  ,   float duration  ){
		float speed = 1.0f / duration;
		float t = 0.0f;
		// No final assignment follows, so alpha stays at the last interpolated value, just short
		// of the end level.
		while(t < 1.0f){
			Color blend = calvoZa.renderer.material.color;
			blend.a = Mathf.Lerp(startLevel, endLevel, t);
			calvoZa.renderer.material.color = blend;
			yield return null;
			t += Time.deltaTime * speed;
		}
	}
}
