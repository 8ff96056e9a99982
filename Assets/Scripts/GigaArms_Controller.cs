using UnityEngine;

public class GigaArms_Controller : MonoBehaviour 
{
	//Found in the scene on Start
	private Upgrades_SFXController gigaSFXScript;

	//Place the first Animation component into the Inspector
	public GigaArms_AnimationController[] gigaArmsAnimationScript;
	
	
	void Start ()
	{
		// Needs a scene object named "Upgrade_SFX" carrying Upgrades_SFXController, or this cast
		// gets null.
		gigaSFXScript = (Upgrades_SFXController)GameObject.Find("Upgrade_SFX").GetComponent(typeof(Upgrades_SFXController));
	}
	
	public virtual void GigaActivation()
	{
		gigaSFXScript.GigaActivation();
		
		// Expects at least two entries; both arms animate together.
		StartCoroutine(gigaArmsAnimationScript[0].Activation());
		StartCoroutine(gigaArmsAnimationScript[1].Activation());
	}
}
