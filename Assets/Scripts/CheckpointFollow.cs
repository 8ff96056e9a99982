/*
 * Glides a checkpoint from its start toward the player and back: each FixedUpdate raises step by
 * Time.deltaTime/duration under Follow, lowers it under Return, and moves the rigidbody that
 * fraction of the way to the player's current position. A player touch during Follow plays the
 * clip and animation, then switches to Return after 3.5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CheckpointFollow : MonoBehaviour {
	
	private Transform playerTrans;
	
	public FollowOptions FollowType;
	
    public Vector3 endPoint = Vector3.zero;
	
 	private Vector3 startPoint = Vector3.zero;
	
	public float duration = 2.0f;
	
	private float step;
	
	public GameObject checkPointIndicator;
	
	public AudioClip checkpointAudioClip;
	
	void Start(){
		
		startPoint = transform.position;
		endPoint = GameObject.Find("Player").transform.position;
		
	}

    void FixedUpdate()
	{
		if(!checkPointIndicator.animation.isPlaying){
			checkPointIndicator.animation.CrossFade("CheckpointIdle");
		}
		
        if (playerTrans == null)
        {
            playerTrans = GameObject.Find("Player").transform;
        }

		
       
        // With duration 2 and a 0.02 s fixed step, step changes by 0.01 per call, so a full glide
        // takes 2 seconds.
        float  integralStep = Time.deltaTime / duration;
        endPoint = playerTrans.transform.position;
        if (FollowType == FollowOptions.Follow)
        {
            step += integralStep;
        }
        else if (FollowType == FollowOptions.Return)
        {
            step -= integralStep;
        }
        step = Mathf.Clamp01(step);

        rigidbody.MovePosition(Vector3.Lerp(startPoint, endPoint, step));
    }
	
	IEnumerator OnTriggerEnter(Collider theCollider){
		if(theCollider.tag == "Player" && FollowType == FollowOptions.Follow){
			
			audio.clip = checkpointAudioClip;
			audio.Play();
			
			checkPointIndicator.animation.CrossFade("CheckpointActivate");
			
			yield return new WaitForSeconds(3.5f);
			
			FollowType = FollowOptions.Return;
		
		}
	}
	
	
}
