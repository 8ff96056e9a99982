/*
 * Moves a platform from its starting position through each midTransform in order to endTransform.
 * Each leg runs on a step value from 0 to 1, which FixedUpdate advances and feeds into
 * MovePosition. On arrival, BackAndForth or OneWay picks the next target, and WaitTime pauses,
 * plays the stop clip and resumes. Each resume ramps speed up from zero again through
 * SpeedIncrease, which also switches between the start-up and loop audio. Reset uses PlatformFade
 * to fade the two renderers out, snap the platform to startPoint and fade it back in.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MovingPlatform : MonoBehaviour
{
    /// <summary>
    /// Travel direction along the midpoints; WaitTime sets it, and BackAndForth reads it to choose
    /// the next midpoint.
    /// </summary>
    private bool movingForward = true;
    private Vector3 startPoint = Vector3.zero;
    private Vector3 endPoint = Vector3.zero;
    /// <summary>
    /// Home position captured at Start; legs that head home end here.
    /// </summary>
    private Vector3 returnPoint = Vector3.zero;
    public Transform[] midTransform;
    public Transform endTransform;
    /// <summary>
    /// Progress along the current leg: 0 at startPoint, 1 at endPoint.
    /// </summary>
    private float step;
    /// <summary>
    /// Index of the midpoint being targeted; it equals midTransform.Length while heading to or
    /// resting at endTransform.
    /// </summary>
    private int midTransBox;
    private bool isMoving;
    public float speed = 2;
    public float waitTime;
    public float startWaitTime;
    public AudioClip startUpAudio;
    public AudioClip loopAudio;
    public AudioClip stopAudio;
    /// <summary>
    /// Latch that lets FixedUpdate start SpeedIncrease once per resume; WaitTime and Reset clear
    /// it.
    /// </summary>
    private bool speedingUp;
    /// <summary>
    /// Full speed captured at Start, because speed itself is overwritten during each ramp.
    /// </summary>
    private float maxSpeed;
    public PlatformOption platfromOption;
    public GameObject[] platformRenderer;
 
    public virtual IEnumerator Start()
    {
        maxSpeed = speed;
        audio.clip = startUpAudio;
        audio.Play();
        audio.loop = true; 
        startPoint = transform.position;
        returnPoint = transform.position;
        // The first leg targets the first midpoint if there is one, otherwise endTransform;
        // endTransform is read on every path, so it must be assigned.
        if (midTransform.Length != 0)
        {
            endPoint = midTransform[0].position;
            for (int i = 0; i < midTransform.Length; i++)
            {
                // The markers are only deactivated, and their positions are still read as
                // waypoints later.
                midTransform[i].gameObject.SetActive(false);
            }
        }
        else
        {
            endPoint = endTransform.position;
        }
        endTransform.gameObject.SetActive(false);
        yield return new WaitForSeconds(startWaitTime);
        isMoving = true; 
    }
 
    public virtual void FixedUpdate()
    {
        if (isMoving)
        {
            // Passing a midpoint does not clear the latch, so the ramp runs once per resume, not
            // once per leg.
            if (!speedingUp)
            {
                speedingUp = true;
                StartCoroutine(SpeedIncrease());
            }
            // Every leg takes the same time whatever its length; at full speed 2 and deltaTime
            // 0.02, step grows by 0.04 per step, so a leg lasts 25 steps, about 0.5 s.
            step = step + Time.deltaTime * speed;
            // Clamping to 1 puts Lerp exactly on endPoint, which the arrival checks depend on.
            step = Mathf.Clamp01(step);
            rigidbody.MovePosition(Vector3.Lerp(startPoint, endPoint, step));
        }
        // Arrival handling runs on every physics step, even while the platform is stopped.
        if (platfromOption == PlatformOption.BackAndForth)
        {
            BackAndForth();
        }
        else
        {
            if (platfromOption == PlatformOption.OneWay)
            {
                OneWay();
            }
            else
            {
                // OneShot has no arrival handling, so the platform stays at the first target it
                // reaches.
                if (platfromOption == PlatformOption.OneShot)
                {
                }
            }
        }
    }
 
    public virtual void BackAndForth()
    {
        // Unity's Vector3 equality is approximate, so this holds once the clamped step sets the
        // platform on endPoint.
        if (transform.position == endPoint)
        {
            if (endPoint == endTransform.position)
            {
                // The isMoving check keeps a platform that is resting here from starting WaitTime
                // again on each later step.
                if (isMoving)
                {
                    isMoving = false;
                    // WaitTime(1) turns back toward the last midpoint, or toward home when there
                    // are none.
                    StartCoroutine(WaitTime(1));
                }
            }
            else
            {
                if (endPoint == returnPoint)
                {
                    if (isMoving)
                    {
                        isMoving = false;
                        // WaitTime(0) starts the forward run again from home.
                        StartCoroutine(WaitTime(0));
                    }
                }
                else
                {
                    if ((midTransform.Length != 0) && (endPoint == midTransform[midTransBox].position))
                    {
                        if (movingForward)
                        {
                            startPoint = endPoint;
                            // Past the last midpoint the index is set to Length, so WaitTime(1)
                            // can step it back by one: with 3 midpoints, 3 becomes 2.
                            if (midTransBox == (midTransform.Length - 1))
                            {
                                midTransBox = midTransform.Length;
                                endPoint = endTransform.position;
                                step = 0;
                            }
                            else
                            {
                                midTransBox = midTransBox + 1;
                                endPoint = midTransform[midTransBox].position;
                                step = 0;
                            }
                        }
                        else
                        {
                            if (movingForward == false)
                            {
                                startPoint = endPoint;
                                // On the way back the index steps down, and from midpoint 0 the
                                // next target is home.
                                if (midTransBox != 0)
                                {
                                    midTransBox = midTransBox - 1;
                                    endPoint = midTransform[midTransBox].position;
                                    step = 0;
                                }
                                else
                                {
                                    endPoint = returnPoint;
                                    step = 0;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
 
    public virtual void OneWay()
    {
        if (transform.position == endPoint)
        {
            // At endTransform the platform heads straight home without pausing and skips the
            // midpoints; isMoving and speedingUp stay set, so no stop clip or new ramp plays.
            if (endPoint == endTransform.position)
            {
                startPoint = endPoint;
                endPoint = returnPoint;
                step = 0;
            }
            else
            {
                // Only arrival at home pauses, and WaitTime(0) then restarts the forward run.
                if (endPoint == returnPoint)
                {
                    if (isMoving)
                    {
                        isMoving = false;
                        StartCoroutine(WaitTime(0));
                    }
                }
                else
                {
                    // Midpoints are followed only while movingForward is set, which WaitTime(0)
                    // does.
                    if (((midTransform.Length != 0) && (endPoint == midTransform[midTransBox].position)) && movingForward)
                    {
                        startPoint = endPoint;
                        if (midTransBox == (midTransform.Length - 1))
                        {
                            midTransBox = midTransform.Length;
                            endPoint = endTransform.position;
                            step = 0;
                        }
                        else
                        {
                            midTransBox = midTransBox + 1;
                            endPoint = midTransform[midTransBox].position;
                            step = 0;
                        }
                    }
                }
            }
        }
    }
 
    public virtual IEnumerator SpeedIncrease()
    {
        audio.clip = startUpAudio;
        audio.Play();
        audio.loop = false; 
        // At a rate of 1, speed rises from 0 to maxSpeed over about one second; the first pass
        // sets speed to 0 before FixedUpdate advances step, so that first step does not move.
        float speedIncrease = 1;
        float t = 0;
        while (t < 1)
        {
            speed = Mathf.Lerp(0, maxSpeed, t);
            yield return null;
            t = t + Time.deltaTime * speedIncrease;
        }
        // speed is set here explicitly because the loop's last value was lerped for a t below 1.
        speed = maxSpeed;
        audio.clip = loopAudio;
        audio.Play();
        audio.loop = true; 
    }
 
    /// <summary>
    /// leg 0 restarts forward from home, 1 reverses from endTransform, and 2 heads straight home.
    /// The stop clip plays, and after waitTime the new leg begins at step 0.
    /// </summary>
    public virtual IEnumerator WaitTime(int leg)
    {
        audio.clip = stopAudio;
        audio.Play();
        audio.loop = false; 
        // During this wait FixedUpdate keeps calling the arrival handler, but isMoving is false,
        // so the wait is not started again.
        yield return new WaitForSeconds(waitTime);
        if (leg == 0)
        {
            startPoint = endPoint;
            if (midTransform.Length != 0)
            {
                midTransBox = 0;
                endPoint = midTransform[midTransBox].position;
                movingForward = true;
            }
            else
            {
                endPoint = endTransform.position;
                movingForward = true;
            }
        }
        else
        {
            if (leg == 1)
            {
                startPoint = endPoint;
                if (midTransform.Length != 0)
                {
                    // midTransBox arrives here as midTransform.Length, so this targets the last
                    // midpoint.
                    midTransBox = midTransBox - 1;
                    endPoint = midTransform[midTransBox].position;
                    movingForward = false;
                }
                else
                {
                    endPoint = returnPoint;
                    movingForward = false;
                }
            }
            else
            {
                if (leg == 2)
                {
                    startPoint = endPoint;
                    endPoint = returnPoint;
                    movingForward = false;
                }
            }
        }
        step = 0;
        // Clearing the latch makes FixedUpdate start a fresh SpeedIncrease on the next step.
        speedingUp = false;
        isMoving = true; 
    }
 
    public virtual IEnumerator Reset()
    {
        // startPoint here is the start of the current leg, so the platform snaps back there.
        yield return new WaitForSeconds(waitTime);
        yield return StartCoroutine(PlatformFade(1, 0, "Mobile/Transparent/Vertex Color", 0));
        step = 0;
        // The position is set directly instead of through MovePosition, so the platform jumps
        // rather than travels.
        transform.position = startPoint;
        yield return StartCoroutine(PlatformFade(0, 1, "Mobile/Bumped Specular", 1));
        speedingUp = false;
        isMoving = true; 
    }
 
    public virtual IEnumerator PlatformFade(float startLevel, float endLevel, string shader, int when)
    {
        // Reset passes 0 with the transparent shader to fade out and 1 with the bumped specular
        // shader to fade in, so both fades are drawn with the transparent shader.
        if (when == 0)
        {
            platformRenderer[0].renderer.material.shader = Shader.Find(shader);
            platformRenderer[1].renderer.material.shader = Shader.Find(shader);
        }
        // This local speed is separate from the movement field of the same name; at 0.4, a fade
        // takes about 2.5 seconds.
        float speed = 0.4f;
        float t = 0;
        while (t < 1)
        {
            // Only entries 0 and 1 are used, so platformRenderer needs at least two.
            Color firstColor = platformRenderer[0].renderer.material.color;
            firstColor.a = (Mathf.Lerp(startLevel, endLevel, t));
            platformRenderer[0].renderer.material.color = firstColor;
            Color secondColor = platformRenderer[1].renderer.material.color;
            secondColor.a = (Mathf.Lerp(startLevel, endLevel, t));
            platformRenderer[1].renderer.material.color = secondColor;
            yield return null;
            t = t + Time.deltaTime * speed;
        }
        if (when == 1)
        {
            platformRenderer[0].renderer.material.shader = Shader.Find(shader);
            platformRenderer[1].renderer.material.shader = Shader.Find(shader);
        }
        yield return null;
        
    }
}
