using UnityEngine;
using System.Collections;

public class FloorActivationTrigger : MonoBehaviour 
{
	//This mesh renderer is deactiva7ed when the player's body passes through the trigger volume
	//Create a new volume trigger object and open this as a prefab
	//Place a mesh renderer as a child object. You can have either a cube or capsule as your mesh renderer
	//Attache the floor streak prefab to generate the flare comet graphic
	
	public AudioClip floorActivation;
	
	public MeshRenderer thisRenderer;
	public MeshCollider thisCollider;
	
	/// <summary>
	/// One-shot trigger: it stays lit until Deactivate resets it.
	/// </summary>
	private bool canActivate = true;
	
	void Start ()
	{
		Deactivate();
	}
	
	public virtual IEnumerator OnTriggerEnter ()
	{
		if(canActivate)
		{
			canActivate = false;
			
			// The short delay before lighting happens after canActivate is already cleared, so
			// re-entering does nothing.
			yield return new WaitForSeconds(0.2f);
			renderer.material.shader = Shader.Find("Mobile/Particles/Additive");
					
			// Turns the trigger volume into solid floor once it is lit.
			thisCollider.isTrigger = false;
			
			audio.clip = floorActivation;
			audio.Play();
		}
	}
	
	public virtual void Deactivate()
	{
		// Unlit state is blue at 0.2 alpha with the collider acting as a trigger.
		renderer.material.shader = Shader.Find("Mobile/Transparent/Vertex Color");
		
		renderer.material.color = Color.blue;
		
		Color objectColor = renderer.material.color;
		objectColor.a = 0.2f;
		renderer.material.color = objectColor;
		
		canActivate = true;
		
		thisCollider.isTrigger = true;
	}
}
