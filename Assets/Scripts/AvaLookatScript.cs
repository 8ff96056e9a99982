/*
 * Turns this object toward the "Player" object when it comes close and otherwise toward one of
 * several screen transforms, re-picked at random. Update drives the turning each frame and plays a
 * voice clip once per approach through AvaTalk. ScreenLookAt picks the screen, and the
 * coroutineGoing flag makes Update restart it whenever a cycle ends.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class AvaLookatScript : MonoBehaviour
{
    private Transform thisTrans;
    /// <summary>
    /// Not read by any code here; the distances used are fixed at 10 and 12.
    /// </summary>
    public int range;
    private bool isLookingAt;
    private Transform target;
    private Quaternion startRotation;
    public Transform[] screenTrans;
    public bool coroutineGoing;
    /// <summary>
    /// Index into screenTrans, chosen by ScreenLookAt and read by Update when not looking at the
    /// player.
    /// </summary>
    private int currentScreen;
    /// <summary>
    /// Set when the voice coroutine starts and cleared when the player moves 12 or more units away,
    /// so it plays once per approach.
    /// </summary>
    public bool audioHasPlayed;
    public AudioClip avaAudio;
    public GameObject colliderGO;

    public virtual void Start()
    {
        PlayerPrefs.Save();
        thisTrans = transform;
        startRotation = transform.rotation;
        // StartCoroutine runs up to the first yield, so coroutineGoing is already true before the
        // first Update.
        StartCoroutine(ScreenLookAt());
    }

    public virtual void Update()
    {
        if(GameObject.Find("Player"))
        {
            target = GameObject.Find("Player").transform;
            float dist = Vector3.Distance(target.position, thisTrans.position);
            // Between 10 and 12 units neither branch runs and isLookingAt keeps its last value, so
            // the state does not flicker at one boundary.
            if(dist >= 12)
            {
                isLookingAt = false;
                audioHasPlayed = false;
            }
            else if(dist <= 10)
            {
                isLookingAt = true;
                if(!(audioHasPlayed))
                {
                    audioHasPlayed = true;
                    StartCoroutine(AvaTalk());
                }
            }
            if(isLookingAt)
            {
                Vector3 dir = target.position - transform.position;
                Quaternion rot = Quaternion.LookRotation(dir);
                // Lerp factor of deltaTime × 2.5 eases toward the player quickly; screens below
                // use 0.75 for a slower turn.
                transform.rotation = Quaternion.Lerp(transform.rotation, rot, Time.deltaTime * 2.5f);
            }
            else
            {
                Vector3 dir2 = screenTrans[currentScreen].position - transform.position;
                Quaternion rot2 = Quaternion.LookRotation(dir2);
                transform.rotation = Quaternion.Lerp(transform.rotation, rot2, Time.deltaTime * 0.75f);
            }
        }
        if(coroutineGoing == false)
        {
            StartCoroutine(ScreenLookAt());
        }
    }

    public virtual IEnumerator ScreenLookAt()
    {
        coroutineGoing = true;
        // The int overload of Random.Range excludes the maximum, so the wait is a whole 5 to 9
        // seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(5, 10));
        currentScreen = UnityEngine.Random.Range(0, screenTrans.Length);
        coroutineGoing = false;
    }

    public virtual IEnumerator AvaTalk()
    {
        yield return new WaitForSeconds(0.5f);
        // The clip plays only when colliderGO is inactive half a second after the approach.
        if(colliderGO.activeInHierarchy)
        {
        }
        else
        {
            audio.clip = avaAudio;
            audio.Play();
        }
    }

    public virtual void Main()
    {
    }
}
