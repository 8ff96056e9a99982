/*
 * Handles the player's jumping, the code-launcher boost, a speed cap and the impact sound.
 * inContact is the shared grounded state. Collision callbacks against objects tagged Grounded set
 * inContact and reset launches, and PlayerJump and PlayerLauncher use launches to allow one air
 * boost between landings. DestroyCurrentUpgrade clears whichever upgrade is attached and releases
 * anything the giga arms carry.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerUpgradeController : MonoBehaviour
{
	public bool inContact;

	public float jumpPower = 1f;

	public float launcherPower = 2f;

	public bool codeLauncherUpgrade;

	public bool gigaUpgrade;

	public int launches;

	public GameObject currentUpgrade;

	public UpgradeFollowScript currentUpgradeFollowScript;

	public Upgrades_SFXController upgradeSFX;

	private GigaArms_Logic gigaLogicScript;

	public float topSpeed = 10f;

	private float pitchControl = 10f;

	private bool changePitch;

	private float oldVelocity;

	public bool inAir;

	public AudioClip groundHit;

	public AudioSource hitAudioSource;

	public virtual void Start()
	{
		// Scales the Inspector value by 100 when the component starts.
		jumpPower *= 100f;
		changePitch = true;
	}

	public virtual void FixedUpdate()
	{
		// Looked up by object name until found, because PlayerLauncher and DestroyCurrentUpgrade
		// call into it.
		if (upgradeSFX == null)
		{
			upgradeSFX = (Upgrades_SFXController)GameObject.Find("Upgrade_SFX").GetComponent(typeof(Upgrades_SFXController));
		}
		// Speed is capped only while grounded and not kinematic. The direction is kept and the
		// magnitude is clamped to topSpeed, so airborne launches are not limited.
		if (inContact && !this.rigidbody.isKinematic && !(this.rigidbody.velocity.magnitude <= topSpeed))
		{
			this.rigidbody.velocity = this.rigidbody.velocity.normalized * topSpeed;
		}
	}

	public virtual void PlayerJump()
	{
		if (!this.rigidbody.isKinematic)
		{
			if (inContact)
			{
				// A grounded jump replaces only the vertical speed, setting it to 5, and keeps
				// horizontal motion.
				Vector3 velocity = this.rigidbody.velocity;
				velocity.y = 5;
				this.rigidbody.velocity = velocity;
			}
			else if (PlayerPrefs.GetInt("Cheat_Jump") == 1 && !codeLauncherUpgrade && launches <= 0)
			{
				// With the jump cheat set to 1, one mid-air jump is allowed. launches stays above
				// 0 until a Grounded collision resets it.
				launches++;
				this.rigidbody.velocity = Vector3.up * 5f;
			}
		}
	}

	public virtual IEnumerator PlayerLauncher()
	{
		// Launches only in the air, with the launcher upgrade, and with no boost used since
		// landing. inAir covers the 0.75 s after launch, and a Grounded collision clears it
		// sooner.
		if (!inContact && codeLauncherUpgrade && launches <= 0)
		{
			inAir = true;
			launches++;
			this.rigidbody.velocity = Vector3.up * launcherPower;
			upgradeSFX.CodeLauncherBlast();
			yield return new WaitForSeconds(0.75f);
			inAir = false;
		}
	}

	public virtual void DestroyCurrentUpgrade()
	{
		if (currentUpgrade != null)
		{
			// Upgrades are told apart by their GameObject names.
			if (currentUpgrade.gameObject.name == "CL Game Object")
			{
				codeLauncherUpgrade = false;
			}
			else if (currentUpgrade.gameObject.name == "GA Game Object")
			{
				gigaLogicScript = (GigaArms_Logic)currentUpgrade.GetComponent(typeof(GigaArms_Logic));
				// Hands a carried object back to physics and clears the carry state before the
				// arms are removed.
				if (gigaLogicScript.objectToCarry != null)
				{
					gigaLogicScript.pickupCont = false;
					gigaLogicScript.objectToCarry.rigidbody.isKinematic = false;
					gigaLogicScript.objectToCarry = null;
				}
				gigaUpgrade = false;
			}
			currentUpgradeFollowScript = (UpgradeFollowScript)currentUpgrade.GetComponent(typeof(UpgradeFollowScript));
			currentUpgradeFollowScript.StopFollow();
			upgradeSFX.SFXStop();
		}
	}

	public virtual void OnCollisionEnter(Collision theCollision)
	{
		if (theCollision.gameObject.tag == "Grounded")
		{
			inAir = false;
			inContact = true;
			launches = 0;
		}
		// Only the vertical impact speed sets the volume. For example, 8 gives 0.8, which is then
		// capped by the saved SFX volume. Below 1, no sound plays.
		float volume = theCollision.relativeVelocity.y;
		if (!(volume < 1f))
		{
			volume /= 10f;
			volume = Mathf.Clamp(volume, 0f, PlayerPrefs.GetFloat("SFXSetting"));
			this.audio.clip = groundHit;
			hitAudioSource.volume = volume;
			this.audio.Play();
		}
	}

	public virtual void OnCollisionStay(Collision theCollision)
	{
		if (theCollision.gameObject.tag == "Grounded")
		{
			inContact = true;
		}
	}

	public virtual void OnCollisionExit(Collision theCollision)
	{
		if (theCollision.gameObject.tag == "Grounded")
		{
			// Leaving a Grounded object clears contact. OnCollisionStay sets it again while
			// another Grounded contact remains.
			inContact = false;
		}
	}
}
