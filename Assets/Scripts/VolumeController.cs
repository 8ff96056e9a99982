using UnityEngine;

[System.Serializable]
public class VolumeController 
  : MonoBehaviour
{
	public AudioSource audioToControl;
	public Transform audioOrigin; //This is the object that the audio is attached to.
	private Transform playerTransform;
	public VolumeController ()
	{
	}
	
	public virtual void Start ()
	{
		//This will ignore the audioOrigin if the placer has not registered a transform.
		if (this.audioOrigin == null) this.audioOrigin = base.transform;
	}
	
	public virtual void Update ()
	{
		// The player is looked up by name once and cached; a missing "Player" object throws here.
		if (this.playerTransform == null) this.playerTransform = GameObject.Find ("Player").transform; 
		var dist = Vector3.Distance (this.playerTransform.transform.position, this.audioOrigin.transform.position);
		// Volume drops in steps: within 10 units it is full, 12 units gives 0.75, 27 gives 0.1,
		// and beyond 30 it is silent.
		if (dist <= 10) this.audioToControl.volume = 1.0F; 
		else if (dist <= 15) this.audioToControl.volume = 0.75F; 
		else if (dist <= 20) this.audioToControl.volume = 0.5F; 
		else if (dist <= 25) this.audioToControl.volume = 0.25F; 
		else if (dist <= 30) this.audioToControl.volume = 0.1F; 
		else this.audioToControl.volume = 0;
	}
	
	public virtual void Main ()
	{
	}

}
