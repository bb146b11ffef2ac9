/*
 * Shows or hides one object and starts or stops an eating particle system through three handlers.
 */
using UnityEngine;

public class ActivateFoodItem : MonoBehaviour {
    public GameObject activeObject;
    public ParticleSystem eatParticles;

    private void ActivateSubobject(int state) {
        bool active = true;
        // Only a state of exactly 1 shows the object; 0, negatives and values such as 2 hide it.
        if (state <= 0 || state > 1) {
            active = false;
        }
        if (state == 1)
        {
             active = true;
        }
        activeObject.SetActive(active);
    }

    private void StartEatParticles()
    {
        eatParticles.Play();
    }

    private void StopEatParticles()
    {
        eatParticles.Stop();
    }
}
