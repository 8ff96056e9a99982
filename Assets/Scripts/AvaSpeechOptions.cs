/*
 * Plays a voiced tutorial in stages: Start speaks the intro lines, then Update watches distances
 * and launches Progress2 when vepTrans nears avaTrans, and Progress3 when it nears consoleTrans.
 * Each line is shown by assigning the clip, playing it and running TypeText, whose fade timing
 * follows that clip's length. Around each block of lines, MusicVolume cuts the Music object's
 * volume to a third and later multiplies it back by three, with MixerVolumeController disabled in
 * between. The progress field is the shared state that lets each stage fire only once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AvaSpeechOptions : MonoBehaviour {
	
	/// <summary>
	/// Each text is paired with the AudioClip declared after it, and that clip's length sets how
	/// long TypeText keeps the text on screen.
	/// </summary>
	string progress0part0 = "Hello Virtual Exploration Program!\nMy name is Ava.";
	public AudioClip progress0part0Voice;

	string progress0part1 = "We have been installed on this device\nto protect the user from viruses.";
	public AudioClip progress0part1Voice;

	string progress0part2 = "We also boost the device's\nperformance along the way.";
	public AudioClip progress0part2Voice;
	
	string progress0part3 = "Your purpose is to explore each sector,\nand scan for potential threats\nand system issues.";
	public AudioClip progress0part3Voice;
	
	string progress0part4 = "However, lets start off small.\nI am in the control room.\nFind your way to me.";
	public AudioClip progress0part4Voice;
	
	string progress1part0 = "Well done Virt. . . .You know what?\nLet's call you V.E.P.!";
	public AudioClip progress1part0Voice;
	
	string progress1part1 = "Well done V.E.P.!";
	public AudioClip progress1part1Voice;
	
	string progress1part2 = "Hmmm. . .It seems that you were\ninstalled without a stop function.";
	public AudioClip progress1part2Voice;
	
	string progress1part3 = "No matter, I'm sure you will\nbe able to adapt to that.";
	public AudioClip progress1part3Voice;
	
	string progress1part4 = "Now, on to more important matters.";
	public AudioClip progress1part4Voice;
	
	string progress1part5 = "At the moment, I am only recieving\n23.6% of my max power capacity. This limits\nour abilty to carry out our\nprimary functions.";
	public AudioClip progress1part5Voice;
	
	string progress1part6 = "Your first objective, V.E.P., is to reroute\nthe necessary power to our program.";
	public AudioClip progress1part6Voice;
	
	string progress1part7 = "Make your way to the Command Console\nin the main room to get us 'rolling'.";
	public AudioClip progress1part7Voice;
	
	string progress2part0 = "Good! Once you arrive,\nI will deploy the needed upgrades\nto complete the scan.";
	public AudioClip progress2part0Voice;
	
	/// <summary>
	/// Stage counter read by Update: it is 0 during the intro, Start sets it to 1 at the end, and
	/// Update raises it to 2 and then 3.
	/// </summary>
	int progress;
	
	public Transform avaTrans;
	public Transform consoleTrans;
	public Transform vepTrans;
	
	public GameObject colliderPart1;
	public GameObject colliderPart2;
	public GameObject colliderPart3;
	
	public GameObject moveHelper;
	
	public AudioSource musicSource;
	public MixerVolumeController musicVolumeCont;
	
	/// <summary>
	/// Kept so that Progress3 can yield on the running Progress2.
	/// </summary>
	Coroutine progress2Speech;

	public IEnumerator Start() {
		// Colliders 1 and 3 are on during the intro; Start turns 1 off later, and Progress2 turns
		// 3 off.
		colliderPart1.gameObject.SetActive(true);
		colliderPart3.gameObject.SetActive(true);
		
		// Hides the marker by zeroing only its alpha, keeping RGB for the later fade-in.
		moveHelper.renderer.material.color = new Color(moveHelper.renderer.material.color.r, moveHelper.renderer.material.color.g, moveHelper.renderer.material.color.b, 0);
			
		yield return new WaitForSeconds(1);
		
		musicSource = (AudioSource)GameObject.Find("Music").GetComponent(typeof(AudioSource));
		musicVolumeCont = (MixerVolumeController)GameObject.Find("Music").GetComponent(typeof(MixerVolumeController));
		// Stays disabled for the whole dim, speak and restore span; every stage repeats this
		// pattern.
		musicVolumeCont.enabled = false;
		
		// MusicVolume advances t by twice the frame time, so this dims over about half a second;
		// for example, 0.9 becomes 0.3.
		yield return StartCoroutine(MusicVolume(musicSource.audio.volume, musicSource.audio.volume / 3));
		
		// The clip must be set before TypeText runs, because its hold time reads
		// audio.clip.length.
		audio.clip = progress0part0Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress0part0));
		
		audio.clip = progress0part1Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress0part1));
		
		audio.clip = progress0part2Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress0part2));
		
		audio.clip = progress0part3Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress0part3));
		
		audio.clip = progress0part4Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress0part4));
		
		var t = 0.0f;
		// Fades the marker in over about one second, then the line after the loop pins alpha at 1 because
		// t can pass 1 before the last lerp.
		while (t < 1) {
			moveHelper.renderer.material.color = new Color(moveHelper.renderer.material.color.r, moveHelper.renderer.material.color.g, moveHelper.renderer.material.color.b, Mathf.Lerp(0f, 1f, t));
		    yield return null;
		    t += Time.deltaTime;
		}
		
		moveHelper.renderer.material.color = new Color(moveHelper.renderer.material.color.r, moveHelper.renderer.material.color.g, moveHelper.renderer.material.color.b, 1);
		
		colliderPart1.gameObject.SetActive(false);
		
		// Multiplies the dimmed level back by three; MusicVolume never writes endVolume exactly,
		// so the volume lands close to the earlier level.
		yield return StartCoroutine(MusicVolume(musicSource.audio.volume, musicSource.audio.volume * 3));
		
		musicVolumeCont.enabled = true;
		
		// Only now does Update start checking distances, so walking up early cannot cut into the
		// intro.
		progress = 1;
	}

	public IEnumerator Progress2() {
		// Runs when vepTrans comes within 10 units of avaTrans, speaks the eight progress1 lines,
		// then turns colliders 2 and 3 off.
		colliderPart2.gameObject.SetActive(true);
		
		musicVolumeCont.enabled = false;

		yield return StartCoroutine(MusicVolume(musicSource.audio.volume, musicSource.audio.volume / 3));
		
		audio.clip = progress1part0Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress1part0));
		
		audio.clip = progress1part1Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress1part1));
		
		audio.clip = progress1part2Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress1part2));
		
		audio.clip = progress1part3Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress1part3));
		
		audio.clip = progress1part4Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress1part4));
		
		audio.clip = progress1part5Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress1part5));
		
		audio.clip = progress1part6Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress1part6));
		
		audio.clip = progress1part7Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress1part7));

		colliderPart2.gameObject.SetActive(false);
		colliderPart3.gameObject.SetActive(false);
		
		yield return StartCoroutine(MusicVolume(musicSource.audio.volume, musicSource.audio.volume * 3));
		
		musicVolumeCont.enabled = true;
	}
	
	public IEnumerator Progress3() {
		// Reaching the console while Progress2 still speaks waits for it to end first.
		yield return progress2Speech;
		
		musicVolumeCont.enabled = false;

		yield return StartCoroutine(MusicVolume(musicSource.audio.volume, musicSource.audio.volume / 3));
		
		audio.clip = progress2part0Voice;
		audio.Play();
		yield return StartCoroutine(TypeText(progress2part0));
		
		yield return StartCoroutine(MusicVolume(musicSource.audio.volume, musicSource.audio.volume * 3));
		
		musicVolumeCont.enabled = true;
	}
	
	/// <summary>
	/// Fades alpha in over 0.5 s (t grows by deltaTime/0.5), holds for the clip length minus 1 s,
	/// then fades out over 0.5 s; a 4 s clip gives 0.5 + 3 + 0.5 = 4 s on screen.
	/// </summary>
	public IEnumerator TypeText(string word){
		guiText.text = word;
		
		var t = 0.0f;
		while (t < 1) {
			guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, Mathf.Lerp(0f, 1f, t));
		    yield return null;
		    t += Time.deltaTime / 0.5f;
		}
		yield return new WaitForSeconds(audio.clip.length - 1);
		
		t = 0.0f;
		while (t < 1) {
			guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, Mathf.Lerp(1f, 0f, t));
		    yield return null;
		    t += Time.deltaTime / 0.5f;
		}
		guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, 0);
	}
	
	/// <summary>
	/// Linear ramp over about 0.5 s; the loop exits once t reaches 1 without setting endVolume
	/// itself.
	/// </summary>
	public IEnumerator MusicVolume(float startVolume, float endVolume) {
		var t = 0.0f;
		while (t < 1f) {
		    musicSource.audio.volume = Mathf.Lerp(startVolume, endVolume, t);
		    yield return null;
		    t += Time.deltaTime * 2;
		}
	}
	
	public void Update() {
		if(progress == 1) {
			var distance = Vector3.Distance(avaTrans.position, vepTrans.position);
			if(distance <= 10) {
				// Progress is raised before the coroutine starts, so next frame's check no longer
				// matches and the stage starts only once.
				progress = 2;
				progress2Speech = StartCoroutine(Progress2());
			}
		} else if(progress == 2) {
			var distance = Vector3.Distance(consoleTrans.position, vepTrans.position);
			if(distance <= 3) {
				progress = 3;
				StartCoroutine(Progress3());
			}
		}
	}
	
	public static void Main () {}
}
