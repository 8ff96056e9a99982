using System;
using UnityEngine;

[Serializable]
public class Joystick : MonoBehaviour
{
	// Each axis -1 to 1, the thumb's offset from its resting centre divided by the radius.
	[HideInInspector]
	public Vector2 position;

	private int lastFingerId = -1;
	private Rect defaultRect;
	private Vector2 guiCenter;
	private Boundary guiBoundary = new Boundary();

	public virtual void Start()
	{
		// Placed as JoystickOuterRing places the ring, so the thumb rests on it at every GUI size.
		transform.position = Vector3.zero;
		transform.localScale = Vector3.zero;
		Rect inset = guiTexture.pixelInset;
		inset.x += JoystickPositioningHelper.guiTextureX;
		inset.y += JoystickPositioningHelper.guiTextureY;
		inset.width += JoystickPositioningHelper.guiTextureWidth;
		inset.height += JoystickPositioningHelper.guiTextureHeight;
		guiTexture.pixelInset = inset;
		defaultRect = inset;
		guiCenter = new Vector2(inset.x + inset.width / 2, inset.y + inset.height / 2);
		Vector2 reach = new Vector2(JoystickPositioningHelper.radius, JoystickPositioningHelper.radius);
		guiBoundary.min = guiCenter - reach;
		guiBoundary.max = guiCenter + reach;
	}

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			// Only a touch that begins on the thumb takes it; other fingers are left alone.
			if (lastFingerId == -1 && touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				lastFingerId = touch.fingerId;
			}
			if (touch.fingerId != lastFingerId)
			{
				continue;
			}
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				ResetJoystick();
				continue;
			}
			Vector2 thumb = new Vector2(Mathf.Clamp(touch.position.x, guiBoundary.min.x, guiBoundary.max.x),
				Mathf.Clamp(touch.position.y, guiBoundary.min.y, guiBoundary.max.y));
			Rect inset = defaultRect;
			inset.x = thumb.x - inset.width / 2;
			inset.y = thumb.y - inset.height / 2;
			guiTexture.pixelInset = inset;
			position = (thumb - guiCenter) / JoystickPositioningHelper.radius;
		}
	}

	public virtual void OnDisable()
	{
		ResetJoystick();
	}

	private void ResetJoystick()
	{
		lastFingerId = -1;
		guiTexture.pixelInset = defaultRect;
		position = Vector2.zero;
	}
}
