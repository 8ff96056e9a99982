using UnityEngine;
using System.Collections;

[System.Serializable]
public class CheatGuiAquired 
  : MonoBehaviour
{
	public Texture2D textureOff;
	public Texture2D textureOn;
	private GUITexture thisGUI;
	public CheatGuiAquired ()
	{
	}

	public virtual void Start ()
	{
		// The GUITexture and its texture are set before the object is deactivated, so CheatAquired
		// can use them later.
		thisGUI = base.guiTexture;
		thisGUI.guiTexture.texture = this.textureOff;
		transform.position = Vector3.zero;
		// Centred box one fifth of the screen in each direction; at 1000x500 it is 200x100 at
		// offset (400, 200).
		thisGUI.pixelInset = new Rect(Screen.width/2 - Screen.width/10, Screen.height/2 - Screen.height/10, Screen.width/5, Screen.height/5);
		// Hidden until activated; the object must be reactivated before CheatAquired can be
		// started on it.
		gameObject.SetActive (false);
	}

	public virtual IEnumerator CheatAquired ()
	{
		// At speed 2 each fade lasts about half a second.
		var speed = 2.0F; //This float will determine the speed of the fade.
		var t = 0F;
		
		while (t < 1.0F) //This while loop will continue until the duration has finished it's count.
		{
			var newAlpha = Mathf.Lerp (0, 1.0F, t);
			var tempColor = this.thisGUI.color;
			tempColor.a = newAlpha;
			this.thisGUI.color = tempColor;
			yield return null; //This will wait till the while loop is in another frame.
			t += Time.deltaTime * speed; //This will increment the speed.
		}

		// Flashes between the two textures four times at half-second steps, about two seconds in
		// all, ending on textureOff.
		thisGUI.texture = textureOff;
		yield return new WaitForSeconds(.5F);
		thisGUI.texture = textureOn;
		yield return new WaitForSeconds(.5F);
		thisGUI.texture = textureOff;
		yield return new WaitForSeconds(.5F);
		thisGUI.texture = textureOn;
		yield return new WaitForSeconds(.5F);
		thisGUI.texture = textureOff;

		var t2 = 0F;
		
		while (t2 < 1.0F) //This while loop will continue until the duration has finished it's count.
		{
			var newAlpha = Mathf.Lerp (1.0F, 0, t2);
			var tempColor = this.thisGUI.color;
			tempColor.a = newAlpha;
			this.thisGUI.color = tempColor;
			yield return null; //This will wait till the while loop is in another frame.
			t2 += Time.deltaTime * speed; //This will increment the speed.
		}
		
	}

	public virtual void Main ()
	{
	}

}
