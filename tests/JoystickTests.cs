using UnityEngine;
using Xunit;

public class JoystickTests : Play
{
	[Fact]
	public void DragOnTheThumbPushesThePlayerAndReleaseStops()
	{
		PlayerPrefs.SetInt("GUISize", 1);
		Make("JoystickHelper", typeof(JoystickPositioningHelper));
		GameObject stick = Make("Move_Joystick", typeof(GUITexture), typeof(Joystick));
		stick.guiTexture.texture = Blank();
		GameObject ring = Make("Outer_Joystick", typeof(GUITexture), typeof(JoystickOuterRing));
		GameObject player = Make("Player", typeof(Rigidbody), typeof(Character_Controller));
		Joystick joystick = stick.GetComponent<Joystick>();
		Host.Frame(0.02f);

		Vector2 centre = Centre(stick.guiTexture);
		Assert.Equal(Centre(ring.guiTexture), centre);
		Host.SetTouches(Host.Touch(3, centre, TouchPhase.Began));
		Host.Frame(0.02f);
		Assert.Equal(Vector2.zero, joystick.position);
		for (int i = 0; i < 5; i++)
		{
			Host.SetTouches(Host.Touch(3, centre + new Vector2(JoystickPositioningHelper.radius * 2, 0), TouchPhase.Moved));
			Host.Frame(0.02f);
		}
		Assert.Equal(1f, joystick.position.x, 3);
		Assert.Equal(0f, joystick.position.y, 3);
		float speed = player.rigidbody.velocity.x;
		Assert.True(speed > 0);

		Host.SetTouches(Host.Touch(3, centre, TouchPhase.Ended));
		Host.Frame(0.02f);
		Assert.Equal(Vector2.zero, joystick.position);
		Vector3 v = player.rigidbody.velocity;
		Host.Run(0.1f);
		Assert.Equal(v, player.rigidbody.velocity);
	}

	[Fact]
	public void OtherFingersAndHidingLeaveTheStickAtRest()
	{
		Make("JoystickHelper", typeof(JoystickPositioningHelper));
		GameObject stick = Make("Move_Joystick", typeof(GUITexture), typeof(Joystick));
		Joystick joystick = stick.GetComponent<Joystick>();
		Host.Frame(0.02f);
		Vector2 centre = Centre(stick.guiTexture);

		Host.SetTouches(Host.Touch(0, new Vector2(900, 600), TouchPhase.Began));
		Host.Frame(0.02f);
		Host.SetTouches(Host.Touch(0, centre, TouchPhase.Moved));
		Host.Frame(0.02f);
		Assert.Equal(Vector2.zero, joystick.position);

		Host.SetTouches(Host.Touch(1, centre, TouchPhase.Began));
		Host.Frame(0.02f);
		Host.SetTouches(Host.Touch(1, centre + new Vector2(0, -500), TouchPhase.Moved));
		Host.Frame(0.02f);
		Assert.Equal(-1f, joystick.position.y, 3);
		stick.SetActive(false);
		Assert.Equal(Vector2.zero, joystick.position);
	}
}
