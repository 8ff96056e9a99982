using UnityEngine;
using System.Collections;

/// <summary>
/// Makes up to five objects transparent while the linked ObjectFadeCheck reports the player behind
/// them; entries past the fifth are ignored.
/// </summary>
[System.Serializable]
public class ObjectTransparency 
	: MonoBehaviour
{

	public GameObject[] placeObjectsHere;
	public Shader shaderSecond;
	public Shader shaderMain;	
	public string mainShaderPath;
	public string secondShaderPath;
	private bool isTransparent;
	private float fadeDuration;
	public ObjectFadeCheck fadeCheckScript;
	public ObjectTransparency ()
	{
		this.fadeDuration = 1.5F;
	}

	public virtual IEnumerator Start ()
	{
		// Shader.Find runs at Start, so the shader paths must be set before the object becomes
		// active.
		shaderMain = Shader.Find(mainShaderPath);
		shaderSecond = Shader.Find(secondShaderPath);
		// The half-second wait comes before the shader check, so the check sees the state after
		// startup.
		yield return new WaitForSeconds (0.5F);
		// If the first object starts with the see-through shader, playerBehindWall is normally
		// false here, so ShaderChanger takes its restore branch.
		if (placeObjectsHere[0].gameObject.renderer.material.shader == this.shaderSecond) //This will check to see if the shader is false.
		{
			this.isTransparent = false; //Moves the transparent state to false.
			StartCoroutine (this.ShaderChanger());//Resets the object to have a normal shader.
		}
	}

	/// <summary>
	/// Lerps alpha from startLevel to endLevel over duration seconds; frames where the player is
	/// not behind the wall skip the write but still advance t.
	/// </summary>
	public virtual IEnumerator UpdateAlpha (  float startLevel,   float endLevel,   float duration) //This controls the fading between two different shaders.
	{
		// With duration 1.5, speed is about 0.667, so t reaches 1 after roughly 1.5 seconds.
		var speed = 1.0F / duration; //This float will determine the speed of the fade.
		var t = 0F;		
		while (t < 1.0F) //This while loop will continue until the duration has finished it's count.
		{
			if (this.fadeCheckScript.playerBehindWall) //Checks to see if the player is in the trigger.
			{	
				// t stays below 1 in the loop, so endLevel itself is never written; the last alpha
				// set is just above it.
				var newAlpha = Mathf.Lerp (startLevel, endLevel, t);
				var tempColor = this.placeObjectsHere[0].gameObject.renderer.material.color;
				tempColor.a = newAlpha;
				this.placeObjectsHere[0].gameObject.renderer.material.color = tempColor;
				if (this.placeObjectsHere.Length >= 2)
				{
					var newAlpha2 = Mathf.Lerp (startLevel, endLevel, t);
					var tempColor2 = this.placeObjectsHere[1].gameObject.renderer.material.color;
					tempColor2.a = newAlpha2;
					this.placeObjectsHere[1].gameObject.renderer.material.color = tempColor2;
				}
				if (this.placeObjectsHere.Length >= 3)
				{
					var newAlpha3 = Mathf.Lerp (startLevel, endLevel, t);
					var tempColor3 = this.placeObjectsHere[2].gameObject.renderer.material.color;
					tempColor3.a = newAlpha3;
					this.placeObjectsHere[2].gameObject.renderer.material.color = tempColor3;
				}
				if (this.placeObjectsHere.Length >= 4)
				{
					var newAlpha4 = Mathf.Lerp (startLevel, endLevel, t);
					var tempColor4 = this.placeObjectsHere[3].gameObject.renderer.material.color;
					tempColor4.a = newAlpha4;
					this.placeObjectsHere[3].gameObject.renderer.material.color = tempColor4;
				}
				if (this.placeObjectsHere.Length >= 5)
				{
					var newAlpha5 = Mathf.Lerp (startLevel, endLevel, t);
					var tempColor5 = this.placeObjectsHere[4].gameObject.renderer.material.color;
					tempColor5.a = newAlpha5;
					this.placeObjectsHere[4].gameObject.renderer.material.color = tempColor5;
				}
			}
			yield return null; //This will wait till the while loop is in another frame.
			t += Time.deltaTime * speed; //This will increment the speed.
		}
	}

	public virtual IEnumerator ShaderChanger ()
	{
		// Both branches follow playerBehindWall, so callers must set it first.
		if (this.fadeCheckScript.playerBehindWall) //Checks to see if the shader is not transparent and if the player has stepped inside the trigger.
		{
			// The shader is swapped before the fade, so the alpha changes are drawn with the
			// second shader.
			this.placeObjectsHere[0].gameObject.renderer.material.shader = this.shaderSecond; //Turn the shader over second shader (the secondary one does not hide components of the model hidden from the camera).
			if (this.placeObjectsHere.Length >= 2)
			{	
				this.placeObjectsHere[1].gameObject.renderer.material.shader = this.shaderSecond; //Turn the shader over second shader (the secondary one does not hide components of the model hidden from the camera).
			}
			if (this.placeObjectsHere.Length >= 3)
			{
				this.placeObjectsHere[2].gameObject.renderer.material.shader = this.shaderSecond; //Turn the shader over second shader (the secondary one does not hide components of the model hidden from the camera).	
			}
			if (this.placeObjectsHere.Length >= 4)
			{
				this.placeObjectsHere[3].gameObject.renderer.material.shader = this.shaderSecond; //Turn the shader over second shader (the secondary one does not hide components of the model hidden from the camera).	
			}
			if (this.placeObjectsHere.Length >= 5)
			{
				this.placeObjectsHere[4].gameObject.renderer.material.shader = this.shaderSecond; //Turn the shader over second shader (the secondary one does not hide components of the model hidden from the camera).	
			}
			// Alpha goes from 1 to 0.3 over fadeDuration (1.5 seconds).
			yield return StartCoroutine (this.UpdateAlpha (1, 0.3F, this.fadeDuration));//Turns it transparent.
		} 
		else //This is when the player has exited the trigger.
		{
			// Alpha goes back to 1 before the main shader returns, so the object is shown fully
			// opaque again.
			var tempColor = this.placeObjectsHere[0].gameObject.renderer.material.color;
			tempColor.a = 1.0F;
			this.placeObjectsHere[0].gameObject.renderer.material.color = tempColor;
			this.placeObjectsHere[0].gameObject.renderer.material.shader = this.shaderMain; //Moves back to main shader.
			if (this.placeObjectsHere.Length >= 2)
			{
				var tempColor2 = this.placeObjectsHere[1].gameObject.renderer.material.color;
				tempColor2.a = 1.0F;
				this.placeObjectsHere[1].gameObject.renderer.material.color = tempColor2;
				this.placeObjectsHere[1].gameObject.renderer.material.shader = this.shaderMain;//Turn the shader over main shader.
			}
			if (this.placeObjectsHere.Length >= 3)
			{
				var tempColor3 = this.placeObjectsHere[2].gameObject.renderer.material.color;
				tempColor3.a = 1.0F;
				this.placeObjectsHere[2].gameObject.renderer.material.color = tempColor3;
				this.placeObjectsHere[2].gameObject.renderer.material.shader = this.shaderMain;//Turn the shader over main shader.
			}
			if (this.placeObjectsHere.Length >= 4)
			{
				var tempColor4 = this.placeObjectsHere[3].gameObject.renderer.material.color;
				tempColor4.a = 1.0F;
				this.placeObjectsHere[3].gameObject.renderer.material.color = tempColor4;
				this.placeObjectsHere[3].gameObject.renderer.material.shader = this.shaderMain;//Turn the shader over main shader.
			}
			if (this.placeObjectsHere.Length >= 5)
			{
				var tempColor5 = this.placeObjectsHere[4].gameObject.renderer.material.color;
				tempColor5.a = 1.0F;
				this.placeObjectsHere[4].gameObject.renderer.material.color = tempColor5;
				this.placeObjectsHere[4].gameObject.renderer.material.shader = this.shaderMain;//Turn the shader over main shader.
			}
		}
	}

	public virtual void Main ()
	{
	}

}
