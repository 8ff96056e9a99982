/*
 * Drives the options screen and the hub console end to end with simulated touches. Each test
 * places thin colliders in front of a camera at z = -10, turns world points into screen pixels
 * with OnScreen, and feeds Began, Moved and Ended touches to Host one 0.02 s frame at a time.
 * Assertions then read saved PlayerPrefs keys, material colours, knob positions, audio state and
 * the loaded level. Every test calls Camera() before its first touch.
 */
using UnityEngine;
using Xunit;

// The options screen and the hub console are touched through TouchMessageSender on the camera.
public class OptionsTests : Play
{
	/// <summary>
	/// A flat box one unit square and 0.01 deep. The MeshRenderer gives the tests a
	/// renderer.material to read colours from, and the BoxCollider gives the touch something to
	/// hit. Extra components are added only after position and scale are set.
	/// </summary>
	static GameObject Touchable(string name, Vector3 at, params System.Type[] components)
	{
		GameObject g = Make(name, typeof(MeshRenderer), typeof(BoxCollider));
		g.transform.position = at;
		g.transform.localScale = new Vector3(1, 1, 0.01f);
		foreach (System.Type t in components) g.AddComponent(t);
		return g;
	}

	static void Camera()
	{
		// Placing the camera 10 units behind the origin puts objects at z = 0 ten units in front
		// of it, so OnScreen's depth d is 10 for them.
		GameObject cam = Make("Main Camera", typeof(Camera), typeof(TouchMessageSender));
		cam.transform.position = new Vector3(0, 0, -10);
	}

	// Where a world point shows on the screen of a camera at (0, 0, -10) looking down +z.
	static Vector2 OnScreen(Vector3 p)
	{
		// tan is the tangent of 30°, half of a 60° vertical field of view; multiplied by aspect it
		// gives the horizontal half-extent at unit depth.
		float tan = Mathf.Sin(30 * Mathf.Deg2Rad) / Mathf.Cos(30 * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
		float d = p.z + 10;
		// Divides by depth and half-extent to get -1..1 across the view, then maps that to pixels
		// as (v + 1) / 2 times the screen size. The origin, with d = 10, lands at the screen
		// centre, and (2, 0, 0) lands 0.2 / (tan × aspect) of a half-width right of it.
		return new Vector2((p.x / d / (tan * aspect) + 1) / 2 * Screen.width, (p.y / d / tan + 1) / 2 * Screen.height);
	}

	static void Touch(Vector3 at, TouchPhase phase)
	{
		// Sends finger 0 in the given phase and runs exactly one frame, so scripts see that phase
		// once.
		Host.SetTouches(Host.Touch(0, OnScreen(at), phase));
		Host.Frame(0.02f);
	}

	static void TapAt(Vector3 at) { Touch(at, TouchPhase.Began); Touch(at, TouchPhase.Ended); }

	[Fact]
	public void GuiSizeButtonsSetTheSizeAndLightTheChosenOne()
	{
		Camera();
		MixerSettingGUISize[] buttons = new MixerSettingGUISize[3];
		for (int i = 0; i < 3; i++)
		{
			// The buttons sit at x = -2, 0 and 2 for sizes 0, 1 and 2, and each button lights
			// itself as its buttonDisplay.
			buttons[i] = Touchable("Size" + i, new Vector3(i * 2 - 2, 0, 0), typeof(MixerSettingGUISize)).GetComponent<MixerSettingGUISize>();
			buttons[i].button = (GUISizes)i;
			buttons[i].buttonDisplay = buttons[i].gameObject;
			buttons[i].onColor = Color.green;
			buttons[i].offColor = Color.black;
		}
		// Tapping the rightmost button saves size 2 under "GUISize" and leaves only that button
		// green.
		TapAt(new Vector3(2, 0, 0));
		Assert.Equal(2, PlayerPrefs.GetInt("GUISize"));
		Assert.Equal(Color.black, buttons[0].renderer.material.color);
		Assert.Equal(Color.black, buttons[1].renderer.material.color);
		Assert.Equal(Color.green, buttons[2].renderer.material.color);
		// A helper created after size 2 has been saved reports a static radius of 100.
		Make("JoystickHelper", typeof(JoystickPositioningHelper));
		Assert.Equal(100, JoystickPositioningHelper.radius);

		// Choosing size 0 moves the highlight, and the earlier choice goes back to black.
		TapAt(new Vector3(-2, 0, 0));
		Assert.Equal(0, PlayerPrefs.GetInt("GUISize"));
		Assert.Equal(Color.green, buttons[0].renderer.material.color);
		Assert.Equal(Color.black, buttons[2].renderer.material.color);
	}

	[Fact]
	public void VibrateSwitchFlipsTheSettingAndVibratesOnlyWhenTurnedOn()
	{
		PlayerPrefs.SetInt("VibrateSetting", 1);
		Camera();
		GameObject tilt = new GameObject("CA_Switch");
		MixerSettingVibrate vibrate = Touchable("Vibrate", Vector3.zero).AddComponent<MixerSettingVibrate>();
		vibrate.button = vibrate.gameObject;
		vibrate.CAswitch = tilt.transform;
		vibrate.onColor = Color.green;
		vibrate.offColor = Color.red;
		// One frame runs before any tap, so the switch starts from the saved "on" setting.
		Host.Frame(0.02f);

		// The first tap turns vibration off: the key becomes 0, the button turns red, the switch
		// tilts to -15° about x, and no vibration is counted.
		TapAt(Vector3.zero);
		Assert.Equal(0, PlayerPrefs.GetInt("VibrateSetting"));
		Assert.Equal(Color.red, vibrate.renderer.material.color);
		Assert.Equal(Quaternion.Euler(-15, 0, 0), tilt.transform.rotation);
		Assert.Equal(0, Host.Vibrations);

		// The second tap turns it back on, tilts the switch to +15° and vibrates exactly once.
		TapAt(Vector3.zero);
		Assert.Equal(1, PlayerPrefs.GetInt("VibrateSetting"));
		Assert.Equal(Color.green, vibrate.renderer.material.color);
		Assert.Equal(Quaternion.Euler(15, 0, 0), tilt.transform.rotation);
		Assert.Equal(1, Host.Vibrations);
	}

	static MixerSettingSlider Slider(MixerType type, float y)
	{
		// The track is 4 units wide at height y, and its knob travels between ends at x = -1.5 and
		// 1.5, a span of 3 units.
		GameObject track = Touchable(type + "Slider", new Vector3(0, y, 0), typeof(MixerSettingSlider));
		track.transform.localScale = new Vector3(4, 1, 0.01f);
		MixerSettingSlider slider = track.GetComponent<MixerSettingSlider>();
		slider.volumeType = type;
		slider.knob = new GameObject("Knob").transform;
		slider.trackStart = new GameObject("Start").transform;
		slider.trackStart.position = new Vector3(-1.5f, y, 0);
		slider.trackEnd = new GameObject("End").transform;
		slider.trackEnd.position = new Vector3(1.5f, y, 0);
		return slider;
	}

	[Fact]
	public void SlidersWriteTheSettingsTheVolumeFollowsAndSfxPlaysWhileHeld()
	{
		PlayerPrefs.SetFloat("MusicSetting", 0.25f);
		Camera();
		MixerSettingSlider music = Slider(MixerType.Music, 1), sfx = Slider(MixerType.SFX, -1);
		MixerVolumeController musicVolume = Make("Music", typeof(AudioSource), typeof(MixerVolumeController)).GetComponent<MixerVolumeController>();
		musicVolume.volumeType = MixerType.Music;
		MixerVolumeController sfxVolume = Make("SFX", typeof(AudioSource), typeof(MixerVolumeController)).GetComponent<MixerVolumeController>();
		sfxVolume.volumeType = MixerType.SFX;
		sfxVolume.mixerSettingSlider = sfx;
		sfxVolume.sfxClips = new[] { Host.Clip("beep", 0.1f), Host.Clip("boop", 0.1f) };
		Host.Frame(0.02f);
		// With the music setting at 0.25, the first frame places the knob a quarter of the way
		// along: -1.5 + 0.25 × 3 = -0.75.
		Assert.Equal(-0.75f, music.knob.position.x, 3);

		// Dragging from the middle to x = 1.9, past the end, saves 1 and stops the knob at 1.5.
		// The music volume picks up the new value on the next frame.
		Touch(new Vector3(0, 1, 0), TouchPhase.Began);
		Touch(new Vector3(1.9f, 1, 0), TouchPhase.Moved);
		Touch(new Vector3(1.9f, 1, 0), TouchPhase.Ended);
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicSetting"));
		Assert.Equal(1.5f, music.knob.position.x, 3);
		Host.Frame(0.02f);
		Assert.Equal(1f, musicVolume.audio.volume);

		// A touch begun at -1.9 on the SFX track saves 0 at once. Dragging to the middle then
		// gives 0.5, and while the finger is down one of the SFX clips plays at that volume.
		Touch(new Vector3(-1.9f, -1, 0), TouchPhase.Began);
		Assert.Equal(0f, PlayerPrefs.GetFloat("SFXSetting"));
		Touch(new Vector3(0, -1, 0), TouchPhase.Moved);
		Assert.True(sfxVolume.audio.isPlaying);
		Assert.Contains(sfxVolume.audio.clip, sfxVolume.sfxClips);
		Assert.Equal(0.5f, sfxVolume.audio.volume, 3);
		Touch(new Vector3(0, -1, 0), TouchPhase.Ended);
		// The clips are 0.1 s long, so 0.2 s after release nothing is playing.
		Host.Run(0.2f);
		Assert.False(sfxVolume.audio.isPlaying);
	}

	[Fact]
	public void HubConsoleSeatsThePlayerStepsThroughSectorsAndPlaysOne()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 6);
		Camera();
		foreach (string name in new[] { "Move_Joystick", "Outer_Joystick", "GUI_Jump", "GUI_Pause" }) Make(name, typeof(GUITexture));
		AnimationClip sitting = Host.AnimClip("Camera_SectorSelect", 1);
		Make("xPlayerCamera", typeof(Animation)).animation.AddClip(sitting, sitting.name);
		TouchController touch = Add<TouchController>("TouchController");
		GameObject player = Make("Player", typeof(Rigidbody), typeof(BoxCollider));
		player.transform.position = new Vector3(0, 5, 5);

		// The seat and the screen are built inactive and woken together by Open. The console
		// buttons at x = -3, -1, 1 and 3 stand for options 0 to 3 and start hidden.
		GameObject seatObject = Build("Seat", typeof(Animation), typeof(SectorSelect_Seat));
		seatObject.animation.AddClip(sitting, sitting.name);
		SectorSelect_Seat seat = seatObject.GetComponent<SectorSelect_Seat>();
		seat.seatTrans = new GameObject("SeatPoint").transform;
		seat.touchController = touch;
		seat.guiNorms = new GUITexture[4];
		seat.guiKeyboards = new[] { Make("Key0", typeof(MeshRenderer)), Make("Key1", typeof(MeshRenderer)), Make("Key2", typeof(MeshRenderer)) };
		SectorSelect_Controller controller = Build("Screen", typeof(MeshRenderer), typeof(SectorSelect_Controller)).GetComponent<SectorSelect_Controller>();
		controller.sectorSelectSeat = seat;
		controller.sectorsArray = new[] { Blank(), Blank(), Blank(), Blank() };
		seat.guiConsole = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject button = Touchable(((ConsoleOptions)i).ToString(), new Vector3(i * 2 - 3, -2, 0), typeof(SectorSelect_Buttons));
			button.GetComponent<SectorSelect_Buttons>().button = (ConsoleOptions)i;
			button.GetComponent<SectorSelect_Buttons>().selectControllerScript = controller;
			button.GetComponent<SectorSelect_Buttons>().touchController = touch;
			button.GetComponent<SectorSelect_Buttons>().altTexture = Blank();
			button.SetActive(false);
			seat.guiConsole[i] = button;
		}
		Open();
		Host.Run(0.2f);
		// Touch input stays off until the player sits.
		Assert.False(touch.canTouch);

		// Entering the seat trigger and waiting 3.5 s leaves the player seated. Touch is on, the
		// rigidbody is kinematic, the player is lowered near the seat point at the origin, the
		// joystick is gone, and the console shows sector 6, the highest unlocked.
		seatObject.SendMessage("OnTriggerEnter", player.collider);
		Host.Run(3.5f);
		Assert.True(touch.canTouch);
		Assert.True(player.rigidbody.isKinematic);
		Assert.True(player.transform.position.y < 0.1f);
		Assert.False(GameObject.Find("Move_Joystick"));
		Assert.Equal(6, controller.currentSector);
		// Three presses of option 0 go 6 → 5 → 4 and then stay at 4, whose image is
		// sectorsArray[0]. Three presses of option 1 climb back and stop at 6.
		for (int i = 0; i < 3; i++) TapAt(new Vector3(-3, -2, 0));
		Assert.Equal(4, controller.currentSector);
		Assert.Same(controller.sectorsArray[0], controller.renderer.material.mainTexture);
		for (int i = 0; i < 3; i++) TapAt(new Vector3(-1, -2, 0));
		Assert.Equal(6, controller.currentSector);

		// Option 3 gets the player up: within 1.2 s the seat stops following and the rigidbody is
		// dynamic again, and a second later the joystick is back.
		TapAt(new Vector3(3, -2, 0));
		Host.Run(1.2f);
		Assert.False(seat.isFollowing);
		Assert.False(player.rigidbody.isKinematic);
		Host.Run(1);
		Assert.True(GameObject.Find("Move_Joystick"));

		// Sitting again and choosing option 2 loads the level of the sector on screen, 6.
		seatObject.SendMessage("OnTriggerEnter", player.collider);
		Host.Run(3.5f);
		TapAt(new Vector3(1, -2, 0));
		Assert.Equal(6, Application.loadedLevel);
	}
}
