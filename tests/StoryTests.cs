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
		Host.Run(0.04f);
		Assert.True(g.audio.isPlaying);

		Random.seed = 4;
		int wait = Random.Range(5, 20);
		Random.seed = 4;
		Assert.True(wait > 6);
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
		Make("LeadInTrigger", typeof(BoxCollider), typeof(Story_NetworkLeadInLevel)).SendMessage("OnTriggerEnter", player.collider);
		Assert.Equal(1, PlayerPrefs.GetInt("Story_NetworkLeadIn"));

		PlayerPrefs.SetFloat("MusicSetting", 0.9f);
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
		Assert.True(consoleLock.activeSelf);
		Assert.False(avaLock.activeSelf);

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

		Host.Run(5);
		Assert.Equal(0.9f, music.volume, 2);
		Assert.Equal(2, PlayerPrefs.GetInt("Story_NetworkLeadIn"));
	}
}
