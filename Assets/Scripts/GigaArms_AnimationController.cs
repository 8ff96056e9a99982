using UnityEngine;
using System.Collections;

public class GigaArms_AnimationController : MonoBehaviour 
{
	
	public GigaArms_Logic gigaControllerScript;
	
	
	public virtual IEnumerator Activation () 
	{
		animation.Play("Giga_Activation");
		// The wait uses the clip's full length so the idle loop starts only after activation
		// finishes.
		yield return new WaitForSeconds(animation["Giga_Activation"].length);
		StartCoroutine(IdleAnimation());
	}
	
	//An animation that plays while the arms are idle
	public virtual IEnumerator IdleAnimation()
	{
		//Play an idle animation machine
		while(gigaControllerScript.ArmState == ArmStates.Idle){
		
			// When carrying, only the raised idle plays; otherwise one of three idles is picked at
			// random.
			if(gigaControllerScript.isCarrying) {
				if(!animation.isPlaying)
					animation.CrossFade("Giga_Up_Idle");
			} else {
			
				if(!animation.isPlaying){
				
					// Random.Range with ints excludes the upper bound, so this yields 0, 1 or 2.
					int randomAnimation = Random.Range(0, 3);
				
					if(randomAnimation == 0) {
						animation.CrossFade("Giga_Idle1");
					
					} else if (randomAnimation == 1) {
						animation.CrossFade("Giga_Idle2");
					
					} else {
						animation.CrossFade("Giga_Idle3");
				
					}
				}
			}
			
			// Yields once per frame; the loop ends as soon as ArmState leaves Idle.
			yield return null;
		}
	}
	
	//Raise the items up after it has been picked up
	public virtual IEnumerator ItemPickup ()
	{	
		animation.CrossFade("Giga_Up");
		yield return new WaitForSeconds(animation["Giga_Up"].length);
		// Idle must be set before IdleAnimation starts, or its while loop exits immediately.
		gigaControllerScript.ArmState = ArmStates.Idle;
		gigaControllerScript.isCarrying = true;
		
		StartCoroutine(IdleAnimation());
	}
	
	//Lower the items when the item is set down
	public virtual IEnumerator ItemSetDown()
	{
		animation.CrossFade("Giga_Down");
		// Returns control at half the clip length so the drop can finish while the arms are still
		// lowering.
		yield return new WaitForSeconds(animation["Giga_Down"].length/2);
		gigaControllerScript.ArmState = ArmStates.Idle;
		yield return null;
	}
}
