/*
 * Exercises the sector select, game-over, pause, level-exit and closing screens. A Host.BuildScene
 * callback rebuilds a scene whenever a level loads; the test then presses GUITexture buttons at
 * their pixel centres and asserts the loaded level, the time scale, PlayerPrefs and what is shown.
 * Scene objects are made with Build and woken by Open, so their scripts wake only after every
 * field is set. Fields such as touch, pauseMenu, hubGui and exit hold the most recently rebuilt
 * objects for the assertions.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
	GameObject pauseMenu, hubGui, player, music;
	LoadMainMenu exit;

	GameObject Button(string name, float x, float y, System.Type script)
	{
		GameObject g = Build(name, typeof(GUITexture), script);
		// Zero scale lets the pixelInset alone fix the 100 × 60 rectangle. Centre then gives its
		// middle, so a button at (100, 100) is pressed at (150, 130).
		g.transform.localScale = Vector3.zero;
		g.guiTexture.pixelInset = new Rect(x, y, 100, 60);
		return g;
	}

	/// <summary>
	/// The button is looked up by name at every press, so a press made after a reload reaches the
	/// rebuilt copy.
	/// </summary>
	static void Press(string name) { Tap(Centre(GameObject.Find(name).guiTexture)); }


	TouchController touch;

	void SectorSelect()
	{
		touch = Build("TouchController", typeof(TouchController)).GetComponent<TouchController>();
		Material[] screens = { new Material((Shader)null), new Material((Shader)null), new Material((Shader)null) };
		// Left, Right and Select sit 200 px apart according to their enum values. They share one
		// TouchController, three screen materials and a 0.2 s press sound.
		foreach (SectorSelectButtons b in new[] { SectorSelectButtons.Left, SectorSelectButtons.Right, SectorSelectButtons.Select })
		{
			SectorSelect_ButtonActivate s = Button(b.ToString(), 100 + 200 * (int)b, 100, typeof(SectorSelect_ButtonActivate)).GetComponent<SectorSelect_ButtonActivate>();
			s.frame1 = Blank(); s.frame2 = Blank(); s.touchContScript = touch; s.button = b;
			s.buttonTouchSound = Host.Clip("Beep", 0.2f);
			s.screen1 = screens[0]; s.screen2 = screens[1]; s.screen3 = screens[2];
		}
		Open();
	}

	void LoadSectorSelect()
	{
		music = Make("Music", typeof(AudioSource));
		// The music object is marked to survive level loads, so if it is absent after Select, the
		// sector screen removed it.
		Object.DontDestroyOnLoad(music);
		// Host calls BuildScene with the index and name of each level it loads; only index 3 gets
		// the sector select.
		Host.BuildScene = (i, n) => { if (i == 3) SectorSelect(); };
		Host.LoadLevel(3);
		Host.Frame(0.02f);
	}

	[Fact]
	public void SectorSelectLoadsTheSectorWithTheMenuMusicGone()
	{
		LoadSectorSelect();
		// Select loads level 4, and the surviving music object is gone; Unity's == null is true
		// for a destroyed object.
		Press("Select");
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(music == null);
	}

	[Fact]
	public void SectorSelectIgnoresTapsWhileLockedAndArrowsAtTheEndsLetGo()
	{
		LoadSectorSelect();
		// While touch is locked, Select does nothing: the level stays at 3 and the music stays.
		touch.canTouch = false;
		Press("Select");
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(music != null);

		touch.canTouch = true;
		// After unlocking, pressing Left and then Right leaves touch enabled, so Select still
		// loads level 4.
		Press("Left");
		Press("Right");
		Assert.True(touch.canTouch);
		Press("Select");
		Assert.Equal(4, Application.loadedLevel);
	}

	void GameOver()
	{
		Build("TouchController", typeof(TouchController));
		foreach (GameOverButtons b in new[] { GameOverButtons.Restart, GameOverButtons.MainMenu })
		{
			// Restart and MainMenu sit 300 px apart according to their enum values.
			GameOver_ButtonActivate s = Button(b.ToString(), 200 + 300 * (int)b, 200, typeof(GameOver_ButtonActivate)).GetComponent<GameOver_ButtonActivate>();
			s.unselectedGUI = Blank(); s.selectedGUI = Blank(); s.button = b;
		}
		AnimationClip clip = Host.AnimClip("VEP_Restart", 2);
		GameObject vep = Build("VEP", typeof(Animation));
		vep.animation.AddClip(clip, clip.name);
		GameOver_VEP v = Build("VEP_Fall", typeof(BoxCollider), typeof(GameOver_VEP)).GetComponent<GameOver_VEP>();
		v.vepGameObject = vep; v.vepRestartAnim = clip; v.vepFolderGO = Build("VEP_Folder");
		v.teleportPos = Build("TeleportPos").transform; v.animationPos = Build("AnimationPos").transform;
		Open();
	}

	void LoadGameOver()
	{
		// Loads by name go through Host.Scenes, so index 1 is named as the main menu and index 8
		// as the game-over scene.
		Host.Scenes[1] = "1_Main_Menu";
		Host.Scenes[8] = "x_GameOver";
		Host.BuildScene = (i, n) => { if (n == "x_GameOver") GameOver(); };
		Application.LoadLevel("x_GameOver");
		Host.Frame(0.02f);
	}

	[Fact]
	public void GameOverRestartsTheSavedLevelOrGoesToTheMainMenu()
	{
		PlayerPrefs.SetInt("RestartLevel", 5);
		LoadGameOver();
		// After 4.5 s the buttons respond, and Restart loads the level saved under "RestartLevel",
		// 5.
		Host.Run(4.5f);
		Press("Restart");
		Assert.Equal(5, Application.loadedLevel);

		// Loading game over again rebuilds the buttons, and MainMenu goes to the scene named
		// "1_Main_Menu".
		LoadGameOver();
		Host.Run(4.5f);
		Press("MainMenu");
		Assert.Equal("1_Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverButtonsWaitForTheFadeAndForATouchBegunOnThem()
	{
		PlayerPrefs.SetInt("RestartLevel", 5);
		LoadGameOver();
		// At 3 s a press is still ignored. After 1.5 s more, 4.5 s in all, the buttons answer.
		Host.Run(3f);
		Press("Restart");
		Assert.Equal("x_GameOver", Application.loadedLevelName);

		Host.Run(1.5f);
		Vector2 restart = Centre(GameObject.Find("Restart").guiTexture);
		// A touch that begins 200 px above the button and ends on it is ignored; a normal press on
		// the button then works.
		Host.SetTouches(Host.Touch(0, restart + new Vector2(0, 200), TouchPhase.Began));
		Host.Frame(0.02f);
		Host.SetTouches(Host.Touch(0, restart, TouchPhase.Ended));
		Host.Frame(0.02f);
		Assert.Equal("x_GameOver", Application.loadedLevelName);
		Press("Restart");
		Assert.Equal(5, Application.loadedLevel);
	}

	void Sector(bool hub)
	{
		// The hub gets a plain "HUB" object in place of a lives controller with four number
		// textures.
		if (hub) Build("HUB");
		else
		{
			Lives_Controller lives = Build("Lives_Controller", typeof(Lives_Controller)).GetComponent<Lives_Controller>();
			lives.livesGUI = Build("Lives", typeof(GUITexture)).guiTexture;
			lives.livesGUINumber = Build("Lives_Number", typeof(GUITexture)).guiTexture;
			lives.livesNumbers = new[] { Blank(), Blank(), Blank(), Blank() };
		}
		Build("Music", typeof(AudioSource));
		// The pause menu is made with Hidden and kept out of Build's list, so Open leaves it
		// inactive. Restart and Main_Menu become its children and stay hidden with it, while
		// GUI_Pause stays on screen.
		pauseMenu = Hidden("Pause_Menu");
		GUITexture effect = Build("Screen_Effect", typeof(GUITexture)).guiTexture;
		foreach (PauseButtons b in new[] { PauseButtons.Pause, PauseButtons.Restart, PauseButtons.Main_Menu })
		{
			PausedButtonsScript s = Button(b == PauseButtons.Pause ? "GUI_Pause" : b.ToString(), 300, 100 * (int)b, typeof(PausedButtonsScript)).GetComponent<PausedButtonsScript>();
			s.frame1 = Blank(); s.frame2 = Blank(); s.Button = b; s.pauseMenu = pauseMenu; s.screenEffectGUI = effect;
			if (b != PauseButtons.Pause) s.transform.parent = pauseMenu.transform;
		}
		Open();
	}

	[Fact]
	public void PauseStopsTimeAndShowsTheMenuAgainResumesRestartReloadsMainMenuLeaves()
	{
		Host.BuildScene = (i, n) => { if (i == 4) Sector(false); };
		Host.LoadLevel(4);
		Host.Frame(0.02f);
		// Pausing sets the time scale to 0 and shows the menu; a second press restores 1 and hides
		// it.
		Press("GUI_Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pauseMenu.activeInHierarchy);
		Press("GUI_Pause");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pauseMenu.activeInHierarchy);

		Press("GUI_Pause");
		GameObject old = pauseMenu;
		// Restart reloads level 4. The old menu is destroyed, the rebuild sets a new one, and time
		// runs at 1 again.
		Press("Restart");
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(old == null && pauseMenu != null);
		Assert.Equal(1f, Time.timeScale);

		// One frame lets the rebuilt scene run before it is paused.
		Host.Frame(0.02f);
		Press("GUI_Pause");
		// Main_Menu loads level 1 with time at 1, and an object named "Music" can still be found.
		Press("Main_Menu");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("Music"));
	}

	[Fact]
	public void PausedInTheHubWithoutLivesStaysPausedAndStillAnswers()
	{
		// Built directly, with no level load and no lives controller. Time stays at 0 through 1 s
		// of pause, and resuming clears the screen effect's alpha to 0.
		Sector(true);
		Host.Frame(0.02f);
		Press("GUI_Pause");
		Host.Run(1f);
		Assert.Equal(0f, Time.timeScale);
		Press("GUI_Pause");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, GameObject.Find("Screen_Effect").guiTexture.color.a);
	}

	void Exit(bool third)
	{
		// The exit scene has a player, a camera with a 2 s level-complete clip, the control
		// GUITextures, and a hidden completion menu holding Back_To_Hub.
		player = Build("Player", typeof(Rigidbody), typeof(BoxCollider));
		GameObject cam = Build("xPlayerCamera", typeof(Animation));
		cam.animation.AddClip(Host.AnimClip("Camera_LevelComplete", 2), "Camera_LevelComplete");
		foreach (string n in new[] { "Move_Joystick", "Outer_Joystick", "GUI_Jump", "GUI_Pause" }) Build(n, typeof(GUITexture));
		hubGui = Hidden("GUI_LevelComplete");
		GameObject back = Button("Back_To_Hub", 400, 300, typeof(LevelComplete_ButtonActivate));
		back.transform.parent = hubGui.transform;
		LevelComplete_ButtonActivate b = back.GetComponent<LevelComplete_ButtonActivate>();
		b.frame1 = Blank(); b.frame2 = Blank();
		exit = Build("Exit", typeof(BoxCollider), typeof(Animation), typeof(LoadMainMenu)).GetComponent<LoadMainMenu>();
		exit.animation.clip = Host.AnimClip("Exit_Close", 1);
		exit.seatTrans = Build("Seat").transform;
		exit.backToHubGUI = back.guiTexture;
		exit.guiGameObject = hubGui;
		exit.sectorComplete = Build("Sector_Complete", typeof(MeshRenderer));
		exit.blackScreen = Build("Black", typeof(GUITexture)).guiTexture;
		exit.isThirdLevel = third;
		Open();
	}

	void Reach(int level)
	{
		// Levels 4 to 6 build an exit, and 6 is flagged as the third level.
		Host.BuildScene = (i, n) => { if (i >= 4 && i <= 6) Exit(i == 6); };
		Host.LoadLevel(level);
		Host.Frame(0.02f);
	}

	void Enter(GameObject other) { exit.SendMessage("OnTriggerEnter", other.collider); }

	[Fact]
	public void ReachingTheExitUnlocksTheNextSectorAndTheButtonLoadsTheHubTheThirdLoadsTheLastScene()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 4);
		// With 4 unlocked, reaching the exit of level 4 raises the count to 5. After 3.2 s the
		// completion menu is shown and the jump button is gone, and Back_To_Hub loads level 3.
		Reach(4);
		Enter(player);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
		Host.Run(3.2f);
		Assert.True(hubGui.activeSelf);
		Assert.Null(GameObject.Find("GUI_Jump"));
		Press("Back_To_Hub");
		Assert.Equal(3, Application.loadedLevel);

		// At the third level no menu is used: 3.2 s after reaching the exit, level 7 loads.
		Reach(6);
		Enter(player);
		Host.Run(3.2f);
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void TheExitIgnoresOthersAndNeverLowersUnlocks()
	{
		Reach(4);
		// An object other than the player leaves the unlock count at 0 and the menu hidden.
		Enter(Make("Crate", typeof(BoxCollider)));
		Host.Run(3.2f);
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.False(hubGui.activeSelf);

		// With 6 already unlocked, finishing level 4 does not lower the count to 5.
		PlayerPrefs.SetInt("UnlockedLevels", 6);
		Enter(player);
		Assert.Equal(6, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	GUITexture teaser;
	Texture2D viral;

	void LastScene()
	{
		// The closing scene holds animation clips of 2 to 4 s, two cameras, three screens, the
		// coming-soon teaser with its normal and viral textures, and flickering lights.
		LastSceneController c = Build("LastScene", typeof(AudioSource), typeof(LastSceneController)).GetComponent<LastSceneController>();
		c.audio.clip = Host.Clip("Scan", 4);
		c.vepController = Build("VEP", typeof(Animation));
		c.scanning = Host.AnimClip("V_E_P__Scanning", 3);
		c.surprise = Host.AnimClip("V_E_P__Surprise", 2);
		c.follow = Host.AnimClip("V_E_P__Follow", 4);
		c.scared = Host.AnimClip("V_E_P__Scared", 2);
		c.vepController.animation.AddClip(c.scared, c.scared.name);
		c.vagueController = Build("Vague", typeof(Animation));
		c.enterVague = Host.AnimClip("Vague_Enter", 3);
		c.camera1 = Build("Camera1", typeof(Camera)).camera;
		c.camera2 = Build("Camera2", typeof(Camera)).camera;
		c.screen0 = Build("Screen0", typeof(MeshRenderer));
		c.screen1 = Build("Screen1", typeof(MeshRenderer));
		c.screen2 = Build("Screen2", typeof(MeshRenderer));
		c.infectedTex0 = Blank(); c.infectedTex1 = Blank(); c.viralTex = Blank();
		LastSceneLoadMain m = Build("Teaser", typeof(LastSceneLoadMain)).GetComponent<LastSceneLoadMain>();
		teaser = m.comingSoonGui = Build("Coming_Soon", typeof(GUITexture)).guiTexture;
		m.comingSoonGuiBackground = Build("Background", typeof(GUITexture)).guiTexture;
		m.vagueAttackGui = Build("Vague_Attack", typeof(GUITexture)).guiTexture;
		m.comingSoon = Blank(); viral = m.comingSoonViral = Blank();
		m.cameraPos = c.camera2.transform;
		EndScene_LightFlicker f = Build("Lights", typeof(EndScene_LightFlicker)).GetComponent<EndScene_LightFlicker>();
		f.light_Blue = Build("Blue", typeof(Light)).light;
		f.light_Green = Build("Green", typeof(Light)).light;
		f.dirLight = Build("Sun", typeof(Light)).light;
		f.skyBox = new Material((Shader)null);
		f.viralColor = Color.green;
		Open();
	}

	[Fact]
	public void TheLastScenePlaysTheTeaserUnlocksMediaAndLoadsTheMenu()
	{
		Host.BuildScene = (i, n) => { if (i == 7) LastScene(); };
		Host.LoadLevel(7);
		// After 37 s the teaser is visible with the viral texture, while level 7 is still loaded
		// and media is still locked. After 4 s more the main menu loads and "MediaUnlocked" is 1.
		Host.Run(37f);
		Assert.Same(viral, teaser.texture);
		Assert.True(teaser.color.a > 0);
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("MediaUnlocked"));
		Host.Run(4f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("MediaUnlocked"));
	}
}
