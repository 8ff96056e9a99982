using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TouchMessageSender : MonoBehaviour
{
	// The object each finger was last over, and where, so it hears OnTouchExit once the finger leaves it.
	private Dictionary<int, GameObject> touchedObjects = new Dictionary<int, GameObject>();
	private Dictionary<int, Vector3> touchedPoints = new Dictionary<int, Vector3>();
	
	/// <summary>
	/// Casts a ray from this camera for every touch and sends the object hit OnTouchDown, OnTouchStay
	/// or OnTouchUp with the hit point.
	/// </summary>
	public void Update()
	{
		for(int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			GameObject recipient = null;
			RaycastHit hit;
			if(Physics.Raycast(camera.ScreenPointToRay(touch.position), out hit))
			{
				recipient = hit.transform.gameObject;
				if(touch.phase == TouchPhase.Began)
					recipient.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);
				else if(touch.phase == TouchPhase.Ended)
					recipient.SendMessage("OnTouchUp", hit.point, SendMessageOptions.DontRequireReceiver);
				else if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
					recipient.SendMessage("OnTouchStay", hit.point, SendMessageOptions.DontRequireReceiver);
				else if(touch.phase == TouchPhase.Canceled)
					recipient.SendMessage("OnTouchExit", hit.point, SendMessageOptions.DontRequireReceiver);
			}
			
			GameObject previous;
			if(touchedObjects.TryGetValue(touch.fingerId, out previous) && previous != null && previous != recipient)
				previous.SendMessage("OnTouchExit", touchedPoints[touch.fingerId], SendMessageOptions.DontRequireReceiver);
			
			if(recipient == null || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				touchedObjects.Remove(touch.fingerId);
			}
			else
			{
				touchedObjects[touch.fingerId] = recipient;
				touchedPoints[touch.fingerId] = hit.point;
			}
		}
	}
}
