using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class HelpTipsFade : MonoBehaviour
{
	public HelperOptions helperType;		// Decides the type of helper this game object is.
	public GameObject helpfulTip;			// A reference to the child game object that is the tip.
	public Power powerScript;				// Reference to the power script.
	private bool tipCont;					// Decides whether the tip has played once.
	
	public void  Start (){}
	
	// Fades out the tip after the power has been turned on once.
	public void Update (){
		// tipCont makes the power tip fade out only once, the first time power is on.
		if(helperType == HelperOptions.power && powerScript.powerIs == PowerIs.On && !tipCont){
			tipCont = true;
			StartCoroutine(Fade(1f,0.0f));
		}
	}
	
	// Fades the game object when the player enters or exits the helper tip area.
	public void  OnTriggerEnter ( Collider theCollider  ){
		if(theCollider.tag == "Player"){
			// Move tips do not fade in on entry. They only fade out on exit and then deactivate.
			if(helperType == HelperOptions.move)
				return;
			StartCoroutine(Fade(0.0f,1.0f));
		}
	}
	public void  OnTriggerExit ( Collider theCollider  ){
		if(theCollider.tag == "Player")
			StartCoroutine(Fade(1f,0.0f));
	}
	
	// Fading coroutine.
	public IEnumerator  Fade ( float startLevel  ,   float endLevel  ){
		// Speed is fixed at 1, so every fade takes about one second.
		float speed = 1f;
		float t = 0;
		while(t < 1f){
			Color blend = helpfulTip.renderer.material.color;
			blend.a = Mathf.Lerp(startLevel, endLevel, t);
			helpfulTip.renderer.material.color = blend;
			yield return null;
			t += Time.deltaTime * speed;
		}
		// Move and power tips are deactivated once a fade finishes.
		if(helperType == HelperOptions.move || helperType == HelperOptions.power)
			gameObject.SetActive(false);
	}
}
