/*
 * Shows one animal at a time and toggles it between frozen and thawed on Fire1, with keys 1 to 4
 * switching animals. Freezing fires the swirl trigger and sets the animator's frozen bool and
 * freeze trigger. It also starts a fog particle system after a delay. Thawing plays the unfreeze
 * particles, then clears the bool and stops the freeze particles after unfreezeTime. Both delays
 * run as coroutines, which ChooseAnimal stops on a switch. Update and these paths share the
 * frozenState flag and the timeTarget cooldown.
 */
using System.Collections;
using UnityEngine;


public class AnimalsFreezeManager : MonoBehaviour
{
	[Header("All Animals and respective materials")]
	[Tooltip("The Animals grouped in ths GameObject")]
	public GameObject[] animals;
	[Tooltip("The Materials Corresponding to the Animals - have to be the same order")]
	public Material[] normalMaterials;
	[Tooltip("The Frozen State Materials Corresponding to the Animals - also have to be the same order as the animals above.")]
	public Material[] frozenMaterials;
	/// <summary>
	/// Indexed by activeAnimal like animals, so it must list each animal's animator in the same
	/// order.
	/// </summary>
	public Animator[] animalAnimators;

	[Header("Currently active Animal:")]
	public int activeAnimal;
    [Header("The Particle Systems for the Freeze Effect")]
	public ParticleSystem[] freezeParticles;
    /// <summary>
    /// Index into freezeParticles of the fog system started after the freeze delay.
    /// </summary>
    public int freezeFogNumberInArray;

    [Header("Frozen Style Particles and triggername")]
	[Tooltip("The Particle Swirl for the frozen style Effect")]
    public Animator frozenParticleSwirl;

    [Header("The Systems for the Unfreeze Effect")]
    public ParticleSystem[] unfreezeParticles;

    private int numberOfActiveAnimals;
    private bool frozenState = false;
    /// <summary>
    /// Time until which Fire1 clicks are ignored; set by ResetCooldown.
    /// </summary>
    private float timeTarget;

    [Header("The Cooldown Times for the triggers:")]
	[Tooltip("Cooldown time for reapplying the animation.")]
    public float cooldown = 3f;
	[Tooltip("The cooldown before any animation can be triggered the first time")]
	public float initialCooldown = 3f;
    
	[Tooltip("the time when the animation picks up again - in sync with the ice particle exlosion - default is 2.7 seconds")]
	public float unfreezeTime = 2.7f;

    public string freezeTrigger = "freezeTrigger";
    public string isFrozenState = "isFrozen";
	[Tooltip("The triggermessage that fires up the particle swirl.")]
	public string particleSwirlTrigger = "spiralUp";
	[Tooltip("Time after which lightflares end and SnowPuff is triggered. Check the particlesystem of the snowpuff for when to trigger.")]
	public float unfreezeWaitTime = 2.75f;

	private float startFogTime = 2.5f;

    void Start()
    {
        ChooseAnimal(activeAnimal);
		ResetCooldown(initialCooldown);
    }

    void Update()
    {
        // Keys past the animal count fall back to animal 0 in ChooseAnimal, e.g. key 4 with three
        // animals.
        if (Input.GetKeyDown("1"))
		{ChooseAnimal(0); startFogTime = 2.5f;}
		if (Input.GetKeyDown("2"))
		{ChooseAnimal(1);startFogTime = 2.5f;}
		if (Input.GetKeyDown("3"))
		{ChooseAnimal(2);startFogTime = 2.5f;}
		if (Input.GetKeyDown("4"))
		{ChooseAnimal(3); startFogTime = 2.5f;}
		

		// frozenState flips on the click itself, while on thaw the animator bool only follows
		// after a delay.
		if (Input.GetButtonDown("Fire1") && (Time.time > timeTarget))
        {
            if (frozenState == false)
            {
                FrozenTwirl();
                
                StartCoroutine(StartFogAfterSeconds(startFogTime));
                animalAnimators[activeAnimal].SetBool(isFrozenState, true);

                animalAnimators[activeAnimal].SetTrigger(freezeTrigger);
                ResetCooldown(cooldown);
                frozenState = !frozenState;
            }
            else if (frozenState == true)
            {
				// The default cooldown of 3 s exceeds unfreezeTime of 2.7 s, so the thaw coroutine
				// finishes before the next click is accepted.
				StartCoroutine(SetBoolAfterSeconds(unfreezeTime));
				ResetCooldown(cooldown);
				frozenState = !frozenState;
              

            }
        }

    }

	IEnumerator SetBoolAfterSeconds(float yieldTime)
	{
        foreach(ParticleSystem unfreezeEffects in unfreezeParticles)
        {
            unfreezeEffects.Play();
        }

		yield return new WaitForSeconds(yieldTime);

        animalAnimators[activeAnimal].SetBool(isFrozenState, false);
        StopFrozenParticles();
	}

    IEnumerator StartFogAfterSeconds(float yieldTime)
    {
        yield return new WaitForSeconds(yieldTime);
        StartFrozenParticles(freezeFogNumberInArray);
    }

	void ChooseAnimal(int animal)

	{
		//control for 4 menu items, shut off unnecessary ones.
		numberOfActiveAnimals = animals.Length;
		
		if (animal < 0 || animal >= numberOfActiveAnimals)
		{
			animal = 0;
			Debug.Log("The currently set active animal exceeds the number of selections. Defaulting to 0.");
		}
		foreach (GameObject animalObject in animals)
		{
			animalObject.SetActive(false);
		}
		animals[animal].SetActive(true);
		activeAnimal = animal;
		// Switching always starts the new animal unfrozen, with the freeze effects stopped and a
		// pending fog or thaw of the previous animal dropped.
		frozenState = false;
		StopAllCoroutines();
		StopFrozenParticles();

	}

	void SetAnimalMaterialFrozen (string stateFrozen)
	{
	}

	void FrozenTwirl()
	{
		frozenParticleSwirl.SetTrigger(particleSwirlTrigger);
	}
    public void StartFrozenParticles(int systemInArray) {
		 freezeParticles[systemInArray].Play();
    }

    private void StopFrozenParticles()
    {
        foreach (ParticleSystem freezeEffect in freezeParticles)
        {
            freezeEffect.Stop();
        }
    }
    /// <summary>
    /// Starts a new cooldown only once the previous one has run out; called from Update this always
    /// holds, e.g. a click at 3.5 with target 3 gives 6.5.
    /// </summary>
    void ResetCooldown(float customCooldownTime)
    {
        if (Time.time >= timeTarget)
        {
            timeTarget = Time.time + customCooldownTime;
        }
    }

}
