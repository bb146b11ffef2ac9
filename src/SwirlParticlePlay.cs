/*
 * Starts or stops every particle system in the snowflakes array together through two parameterless
 * handlers.
 */
using UnityEngine;

public class SwirlParticlePlay : MonoBehaviour {
    public ParticleSystem[] snowflakes;
	void PlayParticles()
    {
        foreach (ParticleSystem snowflake in snowflakes)
        {
            snowflake.Play();
        }
    }
    void StopParticles()
    {
        foreach (ParticleSystem snowflake in snowflakes)
        {
            snowflake.Stop();
        }
    }
}
