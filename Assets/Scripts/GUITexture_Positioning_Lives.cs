using System;
using UnityEngine;

[Serializable]
public class GUITexture_Positioning_Lives : MonoBehaviour
{
	private float textureWidth;			// Width of the texture.
	private float textureHeight;		// Height of the texture.
	public Lives life;					// The life that this GUITexture represents.
	
	private float xPosition;
	private float yPosition;
	public int zPosition;
	
	public void  Awake ()
	{
		transform.position = Vector3.zero;
			
		// Set the GUITexture to the top right.
		textureWidth = Screen.height / 10;
		// Square icons a tenth of screen height. On a 640 high screen each is 64 pixels.
		textureHeight = Screen.height / 10;
		// Leaves half an icon of gap below the top edge: 640 - 96 = 544.
		yPosition = Screen.height / 2 / Screen.height + Screen.height - textureHeight*1.5f;
		
		// Set the life placement from the right edge of the screen.
		if(life == Lives.First)
			xPosition = Screen.width / 2 / Screen.width + Screen.width - textureWidth;
		else if(life == Lives.Second)
			xPosition = Screen.width / 2 / Screen.width + Screen.width - textureWidth*2;
		else if(life == Lives.Third)
			xPosition = Screen.width / 2 / Screen.width + Screen.width - textureWidth*3;
		else if(life == Lives.Fourth)
			xPosition = Screen.width / 2 / Screen.width + Screen.width - textureWidth*4;
		else if(life == Lives.Fifth)
			xPosition = Screen.width / 2 / Screen.width + Screen.width - textureWidth*5;
		
		// Call the position function.
		Position();
		
		// Set the z position after the previous position setting functions.
		var pos = transform.position;
		pos.z = zPosition;
		transform.position = pos;
	}

	// Function that assigns the position to the GUITexture.
	public void  Position ()
	{
		guiTexture.pixelInset = new Rect(xPosition , yPosition , textureWidth , textureHeight);
	}
}
