/*
 * Places this GUITexture once, in Awake, as a menu tile a tenth of the screen wide and high. The
 * row option steps the tile down from the top by tile heights plus spacer, and the column option
 * picks a left, centred or right x.
 */
using UnityEngine;


public class CheatsGUIPositioning : MonoBehaviour
{
	public yAlignmentOptions yAlignment;
	public xAlignmentOptions xAlignment;
	
	private float xPosition;
	private float yPosition;
	
	private float textureWidth;
	private float textureHeight;
	
	public int spacer = 20;
	
	void Awake()
	{
		transform.position = Vector3.zero;
		
		// Integer division happens before the float store, so a width of 805 gives 80, not 80.5.
		textureWidth = Screen.width / 10;
		textureHeight = Screen.height / 10;
		
		if(yAlignment == yAlignmentOptions.First)
		{
			// The leading term divides ints and is always 0. On a 480-high screen the tile is 48
			// high, so First gives 480 - 96 = 384, leaving one tile of margin above it.
			yPosition = (Screen.height / 2 / (Screen.height)) + Screen.height - (textureHeight * 2);
		}
		else if(yAlignment == yAlignmentOptions.Second)
		{
			// Each later row drops one more tile height and one more spacer: Second gives 480 -
			// 144 - 20 = 316.
			yPosition = (Screen.height / 2 / (Screen.height)) + Screen.height - (textureHeight * 3) - spacer;
		}
		else if(yAlignment == yAlignmentOptions.Third)
		{
			yPosition = (Screen.height / 2 / (Screen.height)) + Screen.height - (textureHeight * 4) - (spacer * 2);
		}
		else if(yAlignment == yAlignmentOptions.Forth)
		{
			yPosition = (Screen.height / 2 / (Screen.height)) + Screen.height - (textureHeight * 5) - (spacer * 3);
		}
		else if(yAlignment == yAlignmentOptions.Fifth)
		{
			yPosition = (Screen.height / 2 / (Screen.height)) + Screen.height - (textureHeight * 6) - (spacer * 4);
		}
		
		if(xAlignment == xAlignmentOptions.Left)
		{
			xPosition = (Screen.width / 2 / (Screen.width)) + ((Screen.width / 3) - (textureWidth));
		}
		else if(xAlignment == xAlignmentOptions.Center)
		{
			xPosition = (Screen.width / 2) - (textureWidth / 2);
		}
		else if(xAlignment == xAlignmentOptions.Right)
		{
			xPosition = (Screen.width / 2 / (Screen.width)) + (Screen.width - (Screen.width / 3));
		}
		
		Position();
	}
	
	void Position()
	{
		guiTexture.pixelInset = new Rect(xPosition, yPosition, textureWidth, textureHeight);
	}
}
