/*
 * Plays a scripted story beat keyed on the "Story_NetworkLeadIn" PlayerPrefs value. The value is 0
 * at first, 1 once the level trigger is entered, and 2 when the beat finishes. With the value at
 * 1, Start locks the console and Update waits for the player to come within 9.5 units of avaTrans.
 * It then runs NetworkLeadIn once, which ducks the music, shows a fading subtitle and plays the
 * voice clip. Afterward it unlocks and restores the music.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Story_NetworkLeadIn : MonoBehaviour
{
    public GameObject consoleLock;
    public GameObject avaLock;
    public Transform avaTrans;
    public Transform playerTrans;
    private bool onTheWay;
    public AudioClip avaNetwork;
    public AudioSource musicSource;
    public MixerVolumeController musicVolumeCont;
    public GUIText avaText;
    private string avaSubtitles = "This next sector has unsecured networks\nthat need to be closed. That's where\nyou come in. Continue your\nscans. . . .and VEP? Be careful.";

    public virtual void Start()
    {
        if(PlayerPrefs.GetInt("Story_NetworkLeadIn") == 1)
        {
            consoleLock.SetActive(true);
            onTheWay = true;
        }
        else
        {
            // Any other value, before the trigger or after completion, switches this object off,
            // so Update never runs.
            gameObject.SetActive(false);
        }
    }

    public virtual void Update()
    {
        if(onTheWay && !(Vector3.Distance(avaTrans.position, playerTrans.position) >= 9.5f))
        {
            // Cleared before starting the coroutine so the sequence is started only once.
            onTheWay = false;
            StartCoroutine(NetworkLeadIn());
        }
    }

    public virtual IEnumerator NetworkLeadIn()
    {
        avaLock.SetActive(true);
        musicSource = (AudioSource)GameObject.Find("Music").GetComponent(typeof(AudioSource));
        musicVolumeCont = (MixerVolumeController)GameObject.Find("Music").GetComponent(typeof(MixerVolumeController));
        // The mixer controller is disabled while this coroutine sets the volume directly, and
        // re-enabled at the end.
        musicVolumeCont.enabled = false;
        // Fades to a third over about half a second; for example, 0.9 becomes 0.3.
        yield return StartCoroutine(MusicVolume(musicSource.audio.volume, (musicSource.audio.volume/3)));
        StartCoroutine(TypeText(avaSubtitles));
        audio.clip = avaNetwork;
        audio.Play();
        // Unlocks 4 seconds before the clip ends, then waits those 4 seconds before restoring the
        // music.
        yield return new WaitForSeconds(avaNetwork.length - 4);
        consoleLock.SetActive(false);
        avaLock.SetActive(false);
        yield return new WaitForSeconds(4);
        // Reads the current volume again and triples it, undoing the earlier division.
        yield return StartCoroutine(MusicVolume(musicSource.audio.volume, (musicSource.audio.volume*3)));
        musicVolumeCont.enabled = true;
        PlayerPrefs.SetInt("Story_NetworkLeadIn", 2);
    }

    /// <summary>
    /// t advances by deltaTime × 2, so the fade takes about 0.5 seconds. The loop exits once t
    /// reaches 1 without writing endVolume itself.
    /// </summary>
    public virtual IEnumerator MusicVolume(float startVolume, float endVolume)
    {
        float t = 0f;
        while(t < 1f)
        {
            musicSource.audio.volume = Mathf.Lerp(startVolume, endVolume, t);
            yield return null;
            t += Time.deltaTime * 2;
        }
    }

    public virtual IEnumerator TypeText(string word)
    {
        avaText.guiText.text = word;
        float t = 0f;
        while(t < 1f)
        {
            Color fadeInColor = avaText.guiText.color;
            fadeInColor.a = Mathf.Lerp(0, 1, t);
            avaText.guiText.color = fadeInColor;
            yield return null;
            // Dividing by 0.5 makes the fade-in last about half a second.
            t += Time.deltaTime / 0.5f;
        }
        // Holds the subtitle for the voice clip's length minus 4 seconds, as NetworkLeadIn waits.
        yield return new WaitForSeconds(avaNetwork.length - 4);
        float t2 = 0f;
        while(t2 < 1f)
        {
            Color fadeOutColor = avaText.guiText.color;
            fadeOutColor.a = Mathf.Lerp(1, 0, t2);
            avaText.guiText.color = fadeOutColor;
            yield return null;
            t2 += Time.deltaTime / 0.5f;
        }
        // Forces alpha to exactly 0, since the loop stops with t2 just under 1.
        Color hiddenColor = avaText.guiText.color;
        hiddenColor.a = 0;
        avaText.guiText.color = hiddenColor;
    }

    public virtual void Main()
    {
    }
}
