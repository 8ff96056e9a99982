/*
 * Swaps a pickup for a launcher upgrade. While neither the pickup nor the launcher is active,
 * Update shows the pickup again with a low particle rate. When the Player touches the visible
 * pickup, any current upgrade is destroyed, the pickup hides, and the launcher activates and
 * starts following. The player controller then records the launcher as its current upgrade.
 */
using UnityEngine;

[System.Serializable]
public class CodeLauncherPickupScript 
  : MonoBehaviour
{
	public GameObject pickupObject;
	public GameObject launcherGameObject;
	public UpgradeFollowScript launcherFollowScript;
	private PlayerUpgradeController playerUpgradeCont;
	public GUI_Jump_Touch_Script playerGUI;
	public Upgrades_SFXController upgradeSfxScript;
	public ParticleAnimator[] particleEffects;
	public AudioClip pickupSound;
	public CodeLauncherPickupScript ()
	{
	}

	public virtual void Start ()
	{
		this.playerUpgradeCont = (PlayerUpgradeController)GameObject.Find ("Player").GetComponent (typeof(PlayerUpgradeController));
		this.playerGUI = (GUI_Jump_Touch_Script)GameObject.Find ("GUI_Jump").GetComponent (typeof(GUI_Jump_Touch_Script));
	}

	public virtual void Update ()
	{
		// Both must be inactive, so the pickup only comes back once the launcher has been
		// deactivated too.
		if (!this.pickupObject.gameObject.activeInHierarchy && !this.launcherGameObject.gameObject.activeInHierarchy) 
		{
			this.pickupObject.gameObject.SetActive (true);
			// particleEffects needs at least two entries.
			particleEffects[0].particleEmitter.maxEmission = 5;
			particleEffects[1].particleEmitter.maxEmission = 5;
		}
		if (this.playerUpgradeCont == null) this.playerUpgradeCont = (PlayerUpgradeController)GameObject.Find ("Player").GetComponent (typeof(PlayerUpgradeController));
	}

	public virtual void OnTriggerEnter ( Collider theCollider  )
	{
		if (theCollider.tag == "Player") 
		{
			playerUpgradeCont = (PlayerUpgradeController) GameObject.Find ("Player").GetComponent (typeof(PlayerUpgradeController));
			if (this.pickupObject.activeInHierarchy) 
			{
				// Only one upgrade is held at a time, so the old one is removed before the
				// launcher takes its place.
				if (this.playerUpgradeCont.currentUpgrade != null) this.playerUpgradeCont.DestroyCurrentUpgrade ();
				audio.clip = this.pickupSound;
				audio.Play ();
				particleEffects[0].particleEmitter.maxEmission = 0;
				particleEffects[1].particleEmitter.maxEmission = 0;
				this.pickupObject.gameObject.SetActive (false);
				this.launcherGameObject.gameObject.SetActive (true);
				this.launcherFollowScript.StartFollow ();
				this.playerUpgradeCont.currentUpgrade = this.launcherGameObject;
				this.playerUpgradeCont.codeLauncherUpgrade = true;
			}
		}
	}

	public virtual void Main ()
	{
	}

}
