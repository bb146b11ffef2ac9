/*
 * Toggles one animal's animator between frozen and thawed on each Fire1 click that comes after a
 * cooldown. Freezing sets the frozen bool and fires the freeze trigger at once. Thawing plays the
 * thaw particles and clears the bool only after unfreezeTime, through a coroutine. The isFrozen
 * flag tracks the requested state and timeTarget tracks the cooldown.
 */
using System.Collections;
using UnityEngine;

public class AnimationTrigerIce : MonoBehaviour
{
	[Tooltip("The Animals' Animator")]
	public Animator animalAnim;
    [Tooltip("The Gameobject which has all the thawing particle systems.")]
    public ParticleSystem[] thawParticles;

	private bool isFrozen = false;
	private float timeTarget;

	[Tooltip("the time when the animation picks up again - in sync with the ice particle exlosion - default is 2.7 seconds")]
	public float unfreezeTime = 2.7f;
	[Tooltip("Cooldown time for reapplying the animation.")]
	public float cooldown = 3f;
	[Tooltip("The cooldown before any animation can be triggered the first time")]
	public float initialCooldown = 3f;

	public string triggerName = "freezeTrigger";
	public string isFrozenState = "isFrozen";

	/// <summary>
	/// The animator starts with the frozen bool in step with isFrozen (false), so the first accepted
	/// click is a freeze.
	/// </summary>
	void Start()
	{
		ResetCooldown(initialCooldown);
		animalAnim.SetBool(isFrozenState, isFrozen);

	}
	// Update is called once per frame
	void Update()
	{
		//When resetting the Object reset the cooldownTimer.

		if (Input.GetButtonDown("Fire1") && (Time.time > timeTarget))
		{
			if (isFrozen == false)
			{
				animalAnim.SetBool(isFrozenState, true);
				animalAnim.SetTrigger(triggerName);
                
                isFrozen = true;
			}
			else if (isFrozen == true)
			{
				// The flag flips now, while the animator stays frozen until the coroutine clears
				// the bool, e.g. a click at 10 s thaws at 12.7 s.
				isFrozen = false;
				StartCoroutine(SetBoolAfterSeconds(unfreezeTime));
                

            }
			ResetCooldown();
		}

	}

	IEnumerator SetBoolAfterSeconds(float yieldTime)
	{

        foreach(ParticleSystem thawParticle in thawParticles)
        {
            thawParticle.Play();
        }
		
		yield return new WaitForSeconds(yieldTime);
		animalAnim.SetBool(isFrozenState, false);
        
	}

	/// <summary>
	/// Moves the target only once the previous cooldown has expired, so the next click is accepted
	/// after Time.time plus cooldown.
	/// </summary>
	void ResetCooldown()
	{
		if (Time.time >= timeTarget)
		{
			timeTarget = Time.time + cooldown;
		}

	}
	void ResetCooldown(float customCooldownTime)
	{
		if (Time.time >= timeTarget)
		{
			timeTarget = Time.time + customCooldownTime;
		}
	}
}
