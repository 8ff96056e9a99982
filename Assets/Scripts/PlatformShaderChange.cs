/*
 * While the Player is inside this trigger, the listed objects use a second shader at a set alpha,
 * and they go back to the main shader when the Player leaves. Start looks up both shaders by path.
 * The shouldFade flag, set by the trigger events, picks the branch that ShaderChange takes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlatformShaderChange 	
	: MonoBehaviour
{
	public GameObject[] placeObjectsHere;
	private Shader shaderSecond;
	private Shader shaderMain;	
	public string mainShaderPath;
	public string secondShaderPath;
	public float desiredAlpha;
	private float fadeDuration;
	private bool shouldFade;
	public PlatformShaderChange ()
	{
		this.fadeDuration = 1.5F;
	}

	public virtual void Start ()
	{
		shaderMain = Shader.Find(mainShaderPath);
		shaderSecond = Shader.Find(secondShaderPath);
	}

	public virtual IEnumerator ShaderChange ()
	{
		if (this.shouldFade) 
		{
			var i = 0;

			while (i < this.placeObjectsHere.Length)
			{
				this.placeObjectsHere[i].gameObject.renderer.material.shader = this.shaderSecond;
				var tempColor = this.placeObjectsHere[i].gameObject.renderer.material.color;
				tempColor.a = this.desiredAlpha;
				this.placeObjectsHere[i].gameObject.renderer.material.color = tempColor;
				// Yields after each object, so changing N objects takes N frames.
				yield return null;

				i++;
			}
		} 
		else 
		{
			var i = 0;
			
			while (i < this.placeObjectsHere.Length)
			{
				// Only the shader is restored here, and the alpha set on entry stays on the
				// material.
				this.placeObjectsHere[i].gameObject.renderer.material.shader = this.shaderMain;
				yield return null;
				
				i++;
			}

		}
	}

	public virtual void OnTriggerEnter ( Collider theCollider  )
	{
		if (theCollider.tag == "Player") 
		{
			this.shouldFade = true;
			StartCoroutine (this.ShaderChange ());
		}
	}

	public virtual void OnTriggerExit(Collider theCollider)
	{
		if (theCollider.tag == "Player") 
		{
			this.shouldFade = false;
			StartCoroutine (this.ShaderChange ());
		}
	}

	public virtual void Main ()
	{
	}

}
