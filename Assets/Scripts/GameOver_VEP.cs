/*
 * Catches a player who falls into the trigger and drops them again from above with a random offset
 * and spin. After a random number of falls, it plays a restart animation instead. timesFalling
 * counts falls against timesFallingMax. VepAnimation plays the clip, then resets the count and
 * picks a new limit.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameOver_VEP : MonoBehaviour
{
	public Transform teleportPos;
	public Transform animationPos;
	public GameObject vepGameObject;
	public GameObject vepFolderGO;
	public AnimationClip vepRestartAnim;
	
	public int timesFalling;
	int timesFallingMax = 1;

	public virtual void Start()
	{
		// The integer Random.Range excludes its maximum, so this gives 1 or 2. With the <= test, a
		// limit of 1 allows two teleports, and the third fall plays the animation.
		timesFallingMax = Random.Range(1, 3);
		vepGameObject.animation.clip = vepRestartAnim;
		// Playing at speed 0 from 0.1 seconds holds the clip on one pose until VepAnimation sets
		// the speed to 1.
		vepGameObject.animation["VEP_Restart"].time = 0.1f;
		vepGameObject.animation.Play();
		vepGameObject.animation["VEP_Restart"].speed = 0;
	}

	public virtual IEnumerator OnTriggerEnter (Collider theCollider)
	{
		if (theCollider.tag == "Player")
		{
			if (timesFalling <= timesFallingMax)
			{
				timesFalling++;
				// Being kinematic keeps the player still at the new spot during the random wait.
				theCollider.rigidbody.isKinematic = true;
				// The x offset is a whole number from -5 to 5.
				theCollider.transform.position = teleportPos.transform.position + new Vector3(Random.Range(-5, 6), 0, Random.Range(0, -8));
				yield return new WaitForSeconds(Random.Range(0.25f, 2));
				theCollider.rigidbody.isKinematic = false;
				theCollider.rigidbody.useGravity = true;
				theCollider.rigidbody.AddTorque(new Vector3(Random.Range(5,10), Random.Range(5,10), Random.Range(5,10))); 
			}
			else
			{
				StartCoroutine(VepAnimation());
			}
		}
	}
	
	public virtual IEnumerator VepAnimation ()
	{
			vepGameObject.SetActive(true);
			vepGameObject.animation.clip = vepRestartAnim;
			vepGameObject.animation["VEP_Restart"].time = 0.1f;
			vepGameObject.animation.Play();
			vepGameObject.animation["VEP_Restart"].speed = 0;
			
			vepFolderGO.SetActive(false);
			vepGameObject.animation["VEP_Restart"].speed = 1;
			yield return new WaitForSeconds(vepGameObject.animation.clip.length);
			
			vepFolderGO.SetActive(true);
			vepGameObject.SetActive(false);
			timesFalling = 0;
			// The new limit ranges from 1 to 4, which is wider than the 1 to 2 chosen in Start.
			timesFallingMax = Random.Range(1, 5);
	}
}
