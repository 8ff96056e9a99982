using UnityEngine;

[System.Serializable]
public class CheckpointTransLook : MonoBehaviour {

    public Transform followTrans;

	// Update is called once per frame
	void Update () {
		// Runs before the null check, so the first frame with no target looks at nothing and the
		// lookup only takes effect the next frame.
		transform.LookAt(followTrans);
		if(followTrans == null){
			followTrans = GameObject.Find("Player").transform;
		}
	}
}
