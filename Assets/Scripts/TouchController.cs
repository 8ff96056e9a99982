/*
 * Holds a canTouch flag that starts true. CanTouchDelay, run as a coroutine, clears it for
 * delayTime seconds and then sets it back.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TouchController 
  : MonoBehaviour
{
	[HideInInspector]
	public bool canTouch;	
	public TouchController ()
	{
		this.canTouch = true;
	}
	
	public virtual void Start ()
	{
		this.canTouch = true;
	}
	
	public virtual IEnumerator CanTouchDelay (  float delayTime  )
	{
		this.canTouch = false;
		yield return new WaitForSeconds (delayTime);
		this.canTouch = true;
	}
	
	public virtual void Main ()
	{
	}

}
