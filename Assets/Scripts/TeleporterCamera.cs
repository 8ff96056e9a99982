/*
 * Once the referenced power script reports On, moves the camera out to the child "CutOffPos" and
 * back to this object's position. It shows the "DoorToUndamagedArea" door along the way. The
 * powerCont flag makes this happen once per component lifetime.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class TeleporterCamera : MonoBehaviour
{
    public Transform cameraTrans;
    public Power powerScript;
    private bool powerCont;

    public virtual void Update()
    {
        // powerCont is never cleared, so power turning off and on again does not replay the move.
        if(powerScript.powerIs == PowerIs.On && powerCont == false)
        {
            powerCont = true;
            StartCoroutine(ShowDoor());
        }
    }

    public virtual IEnumerator ShowDoor()
    {
        GameObject door = GameObject.Find("DoorToUndamagedArea");
        Vector3 startPositon = transform.position;
        Transform boxTrans = door.transform.Find("Box");
        Vector3 direction = startPositon - transform.position;
        Vector3 colOffsetPos = transform.Find("CutOffPos").position;
        float offsetMag = (startPositon - colOffsetPos).magnitude;
        float colMag = direction.magnitude;
        float magOfBox = (boxTrans.position - transform.position).magnitude;
        float disFromBox = (transform.position - boxTrans.position).magnitude;
        if(colMag > offsetMag)
        {
            // Each leg starts from the camera's current position, so the second leg begins where
            // the first ended: 2 seconds out, then 3 seconds back.
            yield return StartCoroutine(MoveCamera(cameraTrans.position, colOffsetPos, 2));
            yield return StartCoroutine(MoveCamera(cameraTrans.position, startPositon, 3));
        }
        else
        {
            yield return StartCoroutine(MoveCamera(cameraTrans.position, colOffsetPos, 2));
            yield return StartCoroutine(MoveCamera(cameraTrans.position, startPositon, 3));
        }
    }

    /// <summary>
    /// t grows by deltaTime/duration; with duration 2 at 60 fps that is about 120 frames. The
    /// position is then snapped to endPos, since the loop ends before t reaches 1.
    /// </summary>
    public virtual IEnumerator MoveCamera(Vector3 startPos, Vector3 endPos, float duration)
    {
        float t = 0f;
        while(t < 1)
        {
            cameraTrans.position = Vector3.Lerp(startPos, endPos, t);
            yield return null;
            t += (Time.deltaTime / duration);
        }
        cameraTrans.position = endPos;
    }

    public virtual void Main()
    {
    }
}
