/*
 * Shakes this object around a fixed offset from the object named Player. While shakin is set,
 * Update jitters the object within a sphere of radius shakeAmount and drains shake as a countdown,
 * then snaps it back to the rest offset. ShakeAmount is a coroutine that eases that radius between
 * two levels over a given time.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class CameraShake : MonoBehaviour
{
    public float shake;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1;
    public bool shakin;
    public Transform player;
 
    public virtual void Update()
    {
        if (player == null)
        {
            player = GameObject.Find("Player").transform;
        }
        if (shakin)
        {
            if (shake > 0)
            {
                transform.localPosition = (player.transform.position + new Vector3(0, 6, -6)) + (UnityEngine.Random.insideUnitSphere * shakeAmount);
                // shake drops by decreaseFactor per second, so with decreaseFactor 1 a shake of
                // 0.5 lasts about half a second.
                shake -= (Time.deltaTime * decreaseFactor);
            }
            else
            {
                shakin = false;
                shake = 0;
                transform.localPosition = player.transform.position + new Vector3(0, 6, -6);
            }
        }
    }
 
    public virtual IEnumerator ShakeAmount(float startLevel, float endLevel, float duration)
    {
        float speed = 1 / duration;
        float t = 0;
        // The loop exits as soon as t reaches 1 without a final assignment, so shakeAmount keeps
        // the value lerped for the last t below 1.
        while (t < 1)
        {
            shakeAmount = Mathf.Lerp(startLevel, endLevel, t);
            yield return null;
            t = t + Time.deltaTime * speed;
        }
    }
}
