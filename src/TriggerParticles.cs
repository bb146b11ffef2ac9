/*
 * Plays one particle system from the array, picked by index.
 */
using UnityEngine;

public class TriggerParticles : MonoBehaviour {
    public ParticleSystem[] particles;
	public void TriggerParticle (int particleSystem) {
        particles[particleSystem].Play();
	}
}
