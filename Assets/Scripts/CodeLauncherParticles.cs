/*
 * Turns this object's particle emission on while the Player's upgrade controller reports being in
 * the air, and off otherwise, checked every frame.
 */
using UnityEngine;

[System.Serializable]
public class CodeLauncherParticles 
  : MonoBehaviour
{
	public PlayerUpgradeController playerUpgradeScript;
	public CodeLauncherParticles ()
	{
	}

	public virtual void Start ()
	{
		this.playerUpgradeScript = (PlayerUpgradeController)GameObject.Find ("Player").GetComponent (typeof(PlayerUpgradeController));
	}

	public virtual void Update ()
	{
		// Repeats the lookup whenever the reference is null, so a controller missing at Start is
		// picked up on a later frame.
		if (this.playerUpgradeScript == null) this.playerUpgradeScript = (PlayerUpgradeController)GameObject.Find ("Player").GetComponent (typeof(PlayerUpgradeController));
		if (!this.playerUpgradeScript.inAir) 
		{
			particleEmitter.maxEmission = 0;
		} 
		else if (this.playerUpgradeScript.inAir) 
		{
			particleEmitter.maxEmission = 100;
		}
	}

	public virtual void Main ()
	{
	}

}
