/*
 * Public hooks that swap an object's material between a standard and a frozen one, and that play,
 * stop or swirl a set of frozen particle systems. The renderer is fetched in Start, so
 * SwitchMaterial needs Start to have run.
 */
using UnityEngine;

public class AnimalsIceEffect_A : MonoBehaviour
{
	[Tooltip("The GameObject on which to perform the material switch.")]
	public GameObject animal;
	[Tooltip("The standard Material for the game object which will be forzen.")]
	public Material standardMaterialInt1;
	[Tooltip("The frozen Material for the game object.")]
	public Material frozenMaterialInt2;

	public ParticleSystem[] frozenParticles;
	public Animator frozenParticleSwirl;

	private Renderer render;

	[Tooltip("The triggermessage that fires up the particle swirl.")]
	public string particleSwirlTrigger = "spiralUp";

	public void Start()
	{
		render = animal.GetComponent<Renderer>();
	}

	public void SwitchMaterial(int materialNumber)
	{
		// 1 selects the standard material and 2 the frozen one; any other number only logs.
		if (materialNumber == 1)
		{
			render.material = standardMaterialInt1;
		}
		else if (materialNumber == 2)
		{
			render.material = frozenMaterialInt2;
		}
		else
		{
			Debug.Log("Out of range!");
		}
	}


	public void startAllParticles()
	{
		foreach (ParticleSystem snowparticle in frozenParticles)
		{
			// Play(true) also plays child particle systems.
			snowparticle.Play(true);
		}
		frozenParticleSwirl.SetTrigger(particleSwirlTrigger);
	}

	public void StartParticleSwirl()
	{
		frozenParticleSwirl.SetTrigger(particleSwirlTrigger);
	}

	public void startParticles(int particleSystemNumber)
	{
		frozenParticles[particleSystemNumber].Play(true);
	}

	public void stopParticles()
	{
		foreach (ParticleSystem snowparticle in frozenParticles)
		{
			// Stop(true) also stops child systems.
			snowparticle.Stop(true);
		}
	}
}
