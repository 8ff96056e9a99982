/*
 * Checks the story and ambient scripts by driving Host's clock. A tagged player is moved or sent
 * into triggers with SendMessage, and Host.Run advances time so fades, speech, music ducking and
 * PlayerPrefs keys can be asserted at set moments. Where a script draws random numbers, the test
 * reseeds UnityEngine.Random, draws the value itself and reseeds again so the script draws the
 * same one. Helpers build the shared pieces: a player, a fading wall, help tips, Ava and her
 * speech, with clips named so assertions can tell them apart.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests : Play
{
	[Fact]
	public void AmbientMusicStartsOnlyAfterOneWait()
	{
		GameObject g = Make("Music", typeof(AudioSource), typeof(Music_Manager));
		Music_Manager music = g.GetComponent<Music_Manager>();
		music.ambient1 = Host.Clip("Hum", 30);
		music.ambient2 = Host.Clip("Drone", 30);
		// The ambient clip starts within two frames.
		Host.Run(0.04f);
		Assert.True(g.audio.isPlaying);

		// The test peeks at the wait with seed 4 and reseeds so the manager draws the same value.
		// It also requires the wait to exceed 6.
		Random.seed = 4;
		int wait = Random.Range(5, 20);
		Random.seed = 4;
		Assert.True(wait > 6);
		// The 30 s clip has ended by 30.1 s. Silence then lasts the drawn wait, checked 0.3 s
		// before its end and 0.1 s after.
		Host.Run(30.1f);
		Assert.False(g.audio.isPlaying);
		Host.Run(wait - 0.3f);
		Assert.False(g.audio.isPlaying);
		Host.Run(0.4f);
		Assert.True(g.audio.isPlaying);
	}

	[Fact]
	public void LeadInKeyStepsAndTheSubtitleEndsWithAvasVoice()
	{
		GameObject player = Make("Player", typeof(BoxCollider));
		player.tag = "Player";
		player.transform.position = new Vector3(0, 0, 20);
		// Entering the lead-in level trigger stores 1 under "Story_NetworkLeadIn".
		Make("LeadInTrigger", typeof(BoxCollider), typeof(Story_NetworkLeadInLevel)).SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal(1, PlayerPrefs.GetInt("Story_NetworkLeadIn"));

		PlayerPrefs.SetFloat("MusicSetting", 0.9f);
		// Music runs at the saved 0.9 through a MixerVolumeController. Ava is built at the origin,
		// and both locks start off.
		GameObject musicGo = Build("Music", typeof(AudioSource), typeof(MixerVolumeController));
		AudioSource music = musicGo.audio;
		music.clip = Host.Clip("Track", 200);
		GameObject ava = Build("Ava"), consoleLock = Make("ConsoleLock"), avaLock = Make("AvaLock");
		consoleLock.SetActive(false);
		avaLock.SetActive(false);
		GUIText text = Build("Subtitle", typeof(GUIText)).guiText;
		Story_NetworkLeadIn lead = Build("LeadIn", typeof(AudioSource), typeof(Story_NetworkLeadIn)).GetComponent<Story_NetworkLeadIn>();
		lead.consoleLock = consoleLock;
		lead.avaLock = avaLock;
		lead.avaTrans = ava.transform;
		lead.playerTrans = player.transform;
		lead.avaNetwork = Host.Clip("AvaNetwork", 10);
		lead.avaText = text;
		Open();
		music.Play();
		Host.Run(0.1f);
		// With the player 20 units from Ava, only the console lock is on.
		Assert.True(consoleLock.activeSelf);
		Assert.False(avaLock.activeSelf);

		// Moving to 5 units starts the scene: Ava's lock comes on, the music ducks to 0.3, her 10
		// s voice plays, and a subtitle naming VEP is fully visible.
		player.transform.position = new Vector3(0, 0, 5);
		Host.Run(1.6f);
		Assert.True(avaLock.activeSelf);
		Assert.Equal(0.3f, music.volume, 1);
		Assert.True(lead.audio.isPlaying);
		Assert.Contains("VEP", text.text);
		Assert.True(text.color.a > 0.9f);
		while (lead.audio.isPlaying) Host.Frame(0.02f);
		Assert.Equal(0f, text.color.a);
		Assert.False(consoleLock.activeSelf || avaLock.activeSelf);

		// After 5 s more the music is back at 0.9 and the key reads 2.
		Host.Run(5);
		Assert.Equal(0.9f, music.volume, 2);
		Assert.Equal(2, PlayerPrefs.GetInt("Story_NetworkLeadIn"));
	}

	static GameObject Player(Vector3 at)
	{
		GameObject p = Make("Player", typeof(BoxCollider));
		p.tag = "Player";
		p.transform.position = at;
		return p;
	}

	/// <summary>
	/// Reads the material alpha, which is the value the fades change.
	/// </summary>
	static float Alpha(GameObject g) { return g.renderer.material.color.a; }

	static ObjectFadeCheck Wall(params GameObject[] pieces)
	{
		// Links a trigger and a fader to each other. The fader moves its pieces between the
		// Diffuse and Transparent/Diffuse shaders.
		ObjectFadeCheck check = Make("WallTrigger", typeof(BoxCollider), typeof(ObjectFadeCheck)).GetComponent<ObjectFadeCheck>();
		ObjectTransparency fader = Make("Wall", typeof(ObjectTransparency)).GetComponent<ObjectTransparency>();
		fader.placeObjectsHere = pieces;
		fader.mainShaderPath = "Diffuse";
		fader.secondShaderPath = "Transparent/Diffuse";
		fader.fadeCheckScript = check;
		check.transparencyScripts = new[] { fader };
		return check;
	}

	[Fact]
	public void APlayerBehindAWallFadesItAndLeavingRestoresIt()
	{
		GameObject a = Make("WallA", typeof(MeshRenderer)), b = Make("WallB", typeof(MeshRenderer));
		a.renderer.material.shader = b.renderer.material.shader = Shader.Find("Diffuse");
		ObjectFadeCheck check = Wall(a, b);
		GameObject player = Player(Vector3.zero);
		// Without the player inside, the pieces stay opaque.
		Host.Run(1);
		Assert.Equal(1f, Alpha(a));

		check.SendMessage("OnTriggerEnter", player.collider);
		// The checked points, 0.65 at 0.75 s and 0.3 by 1.75 s, fit a steady fall from 1 to 0.3,
		// and the pieces switch to the transparent shader.
		Host.Run(0.75f);
		Assert.Equal(0.65f, Alpha(b), 1);
		Host.Run(1);
		Assert.Equal(0.3f, Alpha(a), 1);
		Assert.Equal("Transparent/Diffuse", b.renderer.material.shader.name);

		// Leaving restores full alpha and the Diffuse shader at once, with no frame run.
		check.SendMessage("OnTriggerExit", player.collider);
		Assert.Equal(1f, Alpha(a));
		Assert.Equal(1f, Alpha(b));
		Assert.Equal("Diffuse", a.renderer.material.shader.name);
	}

	[Fact]
	public void AWallLeftMidFadeOrStartingSeeThroughIsMadeWhole()
	{
		GameObject a = Make("WallA", typeof(MeshRenderer));
		// A piece that starts transparent at alpha 0.3 is made opaque and Diffuse within 0.6 s,
		// before any player comes near.
		a.renderer.material.shader = Shader.Find("Transparent/Diffuse");
		a.renderer.material.color = new Color(1, 1, 1, 0.3f);
		ObjectFadeCheck check = Wall(a);
		GameObject player = Player(Vector3.zero);
		Host.Run(0.6f);
		Assert.Equal(1f, Alpha(a));
		Assert.Equal("Diffuse", a.renderer.material.shader.name);

		// A player who leaves halfway through a fade still leaves the piece at full alpha 1.5 s
		// later.
		check.SendMessage("OnTriggerEnter", player.collider);
		Host.Run(0.5f);
		check.SendMessage("OnTriggerExit", player.collider);
		Host.Run(1.5f);
		Assert.Equal(1f, Alpha(a));
	}

	static HelpTipsFade Tip(HelperOptions type)
	{
		HelpTipsFade tip = Make("HelpTip", typeof(BoxCollider), typeof(HelpTipsFade)).GetComponent<HelpTipsFade>();
		tip.helperType = type;
		// The visible part of the tip is a child with its own MeshRenderer, and its alpha is what
		// the tests read.
		tip.helpfulTip = Make("Tip", typeof(MeshRenderer));
		tip.helpfulTip.transform.parent = tip.transform;
		return tip;
	}

	[Fact]
	public void TipsFadeInAndOutAndFinishingTheTutorialSetsItsKey()
	{
		TutorialCheck check = null;
		TutorialFinish finish = null;
		// The callback builds the tutorial scene on every load, whatever the index. LoadLevel runs
		// it before returning, so check and finish are set on the next line.
		Host.BuildScene = (i, n) =>
		{
			check = Build("TutorialCheck", typeof(TutorialCheck)).GetComponent<TutorialCheck>();
			check.normalPlayer = Hidden("VEP");
			check.tutorialPlayer = Player(Vector3.zero);
			check.tutorialPlayer.SetActive(false);
			finish = Build("TutorialEnd", typeof(BoxCollider), typeof(AudioSource), typeof(TutorialFinish)).GetComponent<TutorialFinish>();
			finish.powerCouplings = Build("PowerCouplings", typeof(Animation));
			foreach (string clip in new[] { "Plug_Hanging", "Plug_Connecting" }) finish.powerCouplings.animation.AddClip(Host.AnimClip(clip, 2), clip);
			finish.powerCouplingsAudio = Host.Clip("Couplings", 2);
			finish.avaAudio = Host.Clip("AvaWellDone", 3);
			Build("MusicController", typeof(AudioSource)).audio.volume = 0.9f;
			Open();
		};
		Host.LoadLevel(4);
		GameObject player = check.tutorialPlayer;
		// With "TutorialComplete" unset, the tutorial player is active, the normal one is hidden,
		// and after one frame the couplings hang.
		Assert.True(player.activeSelf);
		Assert.False(check.normalPlayer.activeSelf);
		HelpTipsFade tip = Tip(HelperOptions.collider);
		Host.Frame(0.02f);
		Assert.True(finish.powerCouplings.animation.IsPlaying("Plug_Hanging"));

		// A collider tip fades in over about a second, half visible at 0.5 s. On exit it fades out
		// the same way and stays active.
		tip.SendMessage("OnTriggerEnter", player.collider);
		Host.Run(0.5f);
		Assert.Equal(0.5f, Alpha(tip.helpfulTip), 1);
		Host.Run(0.6f);
		Assert.True(Alpha(tip.helpfulTip) > 0.95f);
		tip.SendMessage("OnTriggerExit", player.collider);
		Host.Run(1.1f);
		Assert.True(Alpha(tip.helpfulTip) < 0.05f);
		Assert.True(tip.gameObject.activeSelf);

		// Reaching the end connects the couplings and stores 1 under "TutorialComplete". After a
		// second entry and 5.6 s, Ava's clip is loaded and the music has ducked from 0.9 to 0.3;
		// 3.6 s later it is back at 0.9.
		finish.SendMessage("OnTriggerEnter", player.collider);
		Host.Run(1.1f);
		Assert.True(finish.powerCouplings.animation.IsPlaying("Plug_Connecting"));
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialComplete"));
		finish.SendMessage("OnTriggerEnter", player.collider);
		Host.Run(5.6f);
		AudioSource bgm = GameObject.Find("MusicController").audio;
		Assert.Equal(0.3f, bgm.volume, 1);
		Assert.Equal("AvaWellDone", finish.audio.clip.name);
		Host.Run(3.6f);
		Assert.Equal(0.9f, bgm.volume, 1);

		// Reloading with the key set swaps in the normal player and shows the couplings already
		// connected, and entering the finish now plays nothing.
		Host.LoadLevel(4);
		Assert.True(check.normalPlayer.activeSelf);
		Assert.False(check.tutorialPlayer.activeSelf);
		Host.Frame(0.02f);
		Assert.True(finish.powerCouplings.animation.IsPlaying("Plug_Connecting"));
		finish.SendMessage("OnTriggerEnter", check.tutorialPlayer.collider);
		Host.Run(1.1f);
		Assert.False(finish.audio.isPlaying);
	}

	[Fact]
	public void MoveAndPowerTipsOnlyFadeOutAndThenGo()
	{
		GameObject player = Player(Vector3.zero), powerObject = Hidden("PowerObject");
		HelpTipsFade move = Tip(HelperOptions.move), power = Tip(HelperOptions.power);
		power.powerScript = Make("Power", typeof(Power)).GetComponent<Power>();
		power.powerScript.powerObject = powerObject;
		// Move and power tips start fully visible and do not fade in.
		move.SendMessage("OnTriggerEnter", player.collider);
		Host.Run(0.5f);
		Assert.Equal(1f, Alpha(move.helpfulTip));
		Assert.Equal(1f, Alpha(power.helpfulTip));

		// Leaving the move tip and showing the power object fade both tips out within 1.1 s and
		// then deactivate them.
		move.SendMessage("OnTriggerExit", player.collider);
		powerObject.SetActive(true);
		Host.Run(1.1f);
		Assert.True(Alpha(move.helpfulTip) < 0.05f && Alpha(power.helpfulTip) < 0.05f);
		Assert.False(move.gameObject.activeSelf || power.gameObject.activeSelf);
	}

	static AvaLookatScript Ava()
	{
		// Ava gets one screen at x = -10, a 2 s greeting clip and a hidden collider object.
		AvaLookatScript ava = Make("Ava", typeof(AudioSource), typeof(AvaLookatScript)).GetComponent<AvaLookatScript>();
		ava.screenTrans = new[] { Make("Screen").transform };
		ava.screenTrans[0].position = new Vector3(-10, 0, 0);
		ava.avaAudio = Host.Clip("AvaHello", 2);
		ava.colliderGO = Hidden("AvaCollider");
		return ava;
	}

	static AvaSpeechOptions Speech(Transform ava, GameObject player)
	{
		PlayerPrefs.SetFloat("MusicSetting", 0.9f);
		Make("Music", typeof(AudioSource), typeof(MixerVolumeController));
		AvaSpeechOptions s = Make("AvaSpeech", typeof(GUIText), typeof(AudioSource), typeof(AvaSpeechOptions)).GetComponent<AvaSpeechOptions>();
		// Every public AudioClip field gets a 2 s clip named after the field, so assertions can
		// tell which line is playing.
		foreach (System.Reflection.FieldInfo f in typeof(AvaSpeechOptions).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(s, Host.Clip(f.Name, 2));
		s.avaTrans = ava;
		s.vepTrans = player.transform;
		s.consoleTrans = Make("Console").transform;
		s.consoleTrans.position = new Vector3(0, 0, 30);
		s.colliderPart1 = Hidden("Part1");
		s.colliderPart2 = Hidden("Part2");
		s.colliderPart3 = Hidden("Part3");
		s.moveHelper = Make("MoveHelper", typeof(MeshRenderer));
		return s;
	}

	[Fact]
	public void AvaTalksThroughTheIntroThenTurnsToThePlayerAndGreets()
	{
		GameObject player = Player(new Vector3(0, 0, 20));
		AvaLookatScript ava = Ava();
		AvaSpeechOptions speech = Speech(ava.transform, player);
		AudioSource music = GameObject.Find("Music").audio;
		// With the player 20 units away, 2.5 s in, the first subtitle and its voice play, the
		// music ducks to 0.3, and the move helper is hidden.
		Host.Run(2.5f);
		Assert.Equal("Hello Virtual Exploration Program!\nMy name is Ava.", speech.guiText.text);
		Assert.True(speech.guiText.color.a > 0.9f);
		Assert.Equal("progress0part0Voice", speech.audio.clip.name);
		Assert.True(speech.audio.isPlaying);
		Assert.Equal(0.3f, music.volume, 1);
		Assert.Equal(0f, Alpha(speech.moveHelper));
		// By 14.5 s the intro is over: the subtitle has faded, the move helper shows, the first
		// collider part is off, and the music is back at 0.9.
		Host.Run(12);
		Assert.Equal(0f, speech.guiText.color.a);
		Assert.Equal(1f, Alpha(speech.moveHelper));
		Assert.False(speech.colliderPart1.activeSelf);
		Assert.Equal(0.9f, music.volume, 2);

		// Once the player stands 7 units along +x, Ava turns within 5° of +x inside 2 s, greets
		// with AvaHello, and the next subtitle starts.
		player.transform.position = new Vector3(7, 0, 0);
		Host.Run(2);
		Assert.True(Vector3.Angle(ava.transform.forward, Vector3.right) < 5);
		Assert.Equal("AvaHello", ava.audio.clip.name);
		Assert.True(ava.audio.isPlaying);
		Assert.StartsWith("Well done Virt", speech.guiText.text);
	}

	[Fact]
	public void AvaGreetsOncePerApproachAndNotWhileHerColliderStands()
	{
		AvaLookatScript ava = Ava();
		GameObject player = Player(new Vector3(7, 0, 0));
		Host.Run(1);
		Assert.True(ava.audio.isPlaying);
		// Each trial stops the greeting, sends the player to x for a second and brings it back to
		// 7. It returns whether a new greeting started.
		System.Func<float, bool> greetsAfter = x =>
		{
			ava.audio.Stop();
			player.transform.position = new Vector3(x, 0, 0);
			Host.Run(1);
			player.transform.position = new Vector3(7, 0, 0);
			Host.Run(1);
			return ava.audio.isPlaying;
		};
		// Stepping out to 11 does not earn a new greeting, but 13 does, unless her collider object
		// is active.
		Assert.False(greetsAfter(11));
		Assert.True(greetsAfter(13));
		ava.colliderGO.SetActive(true);
		Assert.False(greetsAfter(13));
	}

	[Fact]
	public void AvaSpeaksAgainNearHerAndOnlyThenAtTheConsole()
	{
		GameObject player = Player(new Vector3(0, 0, 29));
		AvaSpeechOptions speech = Speech(Make("Ava").transform, player);
		// Starting 1 unit from the console at z = 30, after 15 s the intro has reached the line
		// beginning "However".
		Host.Run(15);
		Assert.StartsWith("However", speech.guiText.text);
		// Coming within 9 units of Ava for 0.6 s and returning near the console starts the "Well
		// done" line. 15.9 s later comes "Make your way", with parts 2 and 3 still off, and only
		// then "Good!".
		player.transform.position = new Vector3(0, 0, 9);
		Host.Run(0.6f);
		player.transform.position = new Vector3(0, 0, 28);
		Host.Run(1);
		Assert.StartsWith("Well done Virt", speech.guiText.text);
		Host.Run(15.9f);
		Assert.StartsWith("Make your way", speech.guiText.text);
		Assert.False(speech.colliderPart2.activeSelf || speech.colliderPart3.activeSelf);
		Host.Run(1.5f);
		Assert.StartsWith("Good!", speech.guiText.text);
	}

	[Fact]
	public void SoundFallsAwayWithThePlayersDistance()
	{
		GameObject player = Player(Vector3.zero);
		VolumeController v = Make("Generator", typeof(AudioSource), typeof(VolumeController)).GetComponent<VolumeController>();
		v.audioToControl = v.audio;
		// The generator sits at z = 5, so the player positions below are 5, 12 and 35 units away,
		// giving volumes 1, 0.75 and 0.
		v.transform.position = new Vector3(0, 0, 5);
		foreach (float[] zv in new[] { new[] { 0, 1f }, new[] { -7, 0.75f }, new[] { -30, 0f } })
		{
			player.transform.position = new Vector3(0, 0, zv[0]);
			Host.Frame(0.02f);
			Assert.Equal(zv[1], v.audio.volume);
		}
	}

	[Fact]
	public void WithMusicOnEachPickPlaysSongsAndEmptyListsFallBackToTheFirst()
	{
		// "BGM001" is set to 1, and seeds are tried in turn until picks 1, 2 and 3 have each been
		// seen.
		PlayerPrefs.SetInt("BGM001", 1);
		HashSet<int> picks = new HashSet<int>();
		for (int seed = 1; picks.Count < 3; seed++)
		{
			GameObject g = Make("Music", typeof(AudioSource), typeof(Music_Manager));
			Music_Manager m = g.GetComponent<Music_Manager>();
			m.song1 = new[] { Host.Clip("Song1", 3) };
			m.song2 = new AudioClip[0];
			m.song3 = new[] { Host.Clip("Song3", 3) };
			// Peeking and reseeding lets the manager's draw repeat the same pick.
			Random.seed = seed;
			int pick = Random.Range(1, 4);
			picks.Add(pick);
			Random.seed = seed;
			Host.Frame(0.02f);
			// Song list 2 is empty, so pick 2 plays Song1. Only pick 3 loops, and every pick is
			// still playing at 3.1 s, past its 3 s clip.
			Assert.Equal(pick == 3 ? "Song3" : "Song1", g.audio.clip.name);
			Host.Run(3.1f);
			Assert.True(g.audio.isPlaying);
			Assert.Equal(pick == 3, g.audio.loop);
			// Destroying the manager and running a frame removes it before the next seed.
			Object.Destroy(g);
			Host.Frame(0.02f);
		}
	}

	[Fact]
	public void FramesColoursLightsAndRotationsChangeOverTime()
	{
		Animation2DScript sign = Make("Sign", typeof(MeshRenderer), typeof(Animation2DScript)).GetComponent<Animation2DScript>();
		sign.frames = new[] { Blank(), Blank(), Blank() };
		MaterialFlicker glow = Add<MaterialFlicker>("Glow");
		glow.material = new Material(Shader.Find("Transparent/Diffuse"));
		ScreenFlicker screens = Add<ScreenFlicker>("Screens");
		screens.screenMaterial = new Material(glow.material);
		screens.color1 = Color.white;
		SkyboxColorChange sky = Add<SkyboxColorChange>("Sky");
		sky.materialToUse = new Material(glow.material);
		sky.fadeDuration = 2;
		sky.color1 = Color.red;
		sky.color2 = Color.blue;
		Standard_LightFlicker lamp = Make("Lamp", typeof(Light), typeof(Standard_LightFlicker)).GetComponent<Standard_LightFlicker>();
		lamp.lightFlicker = lamp.light;
		lamp.light.intensity = 0.3f;
		lamp.intensityLow = 0.2f;
		lamp.intensityHigh = 0.4f;
		Add<Standard_Rotate>("Fan").rotationSpeed = new Vector3(0, 90, 0);

		HashSet<Texture> frames = new HashSet<Texture>();
		List<float> alphas = new List<float>(), greys = new List<float>(), lights = new List<float>();
		// 50 frames of 0.02 s make one second.
		for (int i = 0; i < 50; i++)
		{
			Host.Frame(0.02f);
			frames.Add(sign.renderer.material.mainTexture);
			alphas.Add(glow.material.color.a);
			greys.Add(screens.screenMaterial.color.r);
			lights.Add(lamp.light.intensity);
		}
		// All three sign frames appear. Glow alpha stays within 0.35–0.5 and the lamp within
		// 0.2–0.4, and each flicker produces more than 10 distinct values.
		Assert.Equal(3, frames.Count);
		Assert.All(alphas, a => Assert.InRange(a, 0.35f, 0.5f));
		Assert.All(lights, l => Assert.InRange(l, 0.2f, 0.4f));
		foreach (List<float> values in new[] { alphas, greys, lights }) Assert.True(values.Distinct().Count() > 10);
		// Halfway through the 2 s fade the tint is halfway from red to blue, and the fan, at
		// 90°/s, has turned 90°.
		Color tint = sky.materialToUse.GetColor("_Tint");
		Assert.Equal(0.5f, tint.r, 1);
		Assert.Equal(0.5f, tint.b, 1);
		Assert.Equal(90f, GameObject.Find("Fan").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void FollowersKeepTheirOffsetPivotsTurnOneWayAndPickupsGoOnce()
	{
		GameObject player = Player(Vector3.zero);
		Standard_Follow drone = Add<Standard_Follow>("Drone");
		drone.nameToFollow = "Player";
		drone.customDistance = new Vector3(0, 2, 0);
		Item_Rotator item = Add<Item_Rotator>("Item");
		item.pivotRotate = item.yPivotRotate = item.zPivotRotate = true;
		Standard_Pickup pickup = Make("Pickup", typeof(AudioSource), typeof(Standard_Pickup)).GetComponent<Standard_Pickup>();
		pickup.pickupSound = Host.Clip("Ding", 1);
		pickup.graphics = Make("Graphics");
		pickup.particles = new[] { Add<ParticleEmitter>("Sparks"), Add<ParticleEmitter>("Glow") };
		Host.Run(1);
		// With all three pivot flags set, after 1 s the item has turned 45° about y only.
		Assert.Equal(Quaternion.Euler(0, 45, 0), item.transform.rotation);
		// The drone keeps its (0, 2, 0) offset one frame after the player moves: player at (4, 0,
		// 0), drone at (4, 2, 0).
		player.transform.position = new Vector3(4, 0, 0);
		Host.Frame(0.02f);
		Assert.Equal(new Vector3(4, 2, 0), drone.transform.position);

		// Picking up hides the graphics, plays the sound and zeroes both emitters. A second entry
		// plays nothing, and 3 s later the pickup is inactive.
		pickup.SendMessage("OnTriggerEnter", player.collider);
		Assert.False(pickup.graphics.activeSelf);
		Assert.True(pickup.audio.isPlaying);
		Assert.True(pickup.particles[0].maxEmission == 0 && pickup.particles[1].maxEmission == 0);
		pickup.audio.Stop();
		pickup.SendMessage("OnTriggerEnter", player.collider);
		Assert.False(pickup.audio.isPlaying);
		Host.Run(3);
		Assert.False(pickup.gameObject.activeSelf);
	}
}
