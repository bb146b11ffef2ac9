/*
 * Plays a nose wiggle and a tail wiggle, each an animator trigger with a sound, on independent
 * randomized timers. Each timer holds the time of its next wiggle. When that time passes, Update
 * fires the wiggle and reschedules only that timer, while Start sets both. Audio plays through an
 * AudioSource added at start.
 */
using UnityEngine;

public class SchneehasenWiggles : MonoBehaviour {
    public AudioClip noseWiggleAudioClip;
    public AudioClip tailWiggleAudioClip;
    public float wiggleTimeNose = 3.0f;
    public float wiggleTimeTail = 2.5f;
    /// <summary>
    /// Spread of each interval as a fraction of its base, e.g. nose 3.0 with 0.25 waits between
    /// 2.25 and 3.75 s.
    /// </summary>
    public float randomizePercentage = 0.25f;
    public string noseTrigger = "noseWiggle";
    public string tailTrigger = "TailWiggle";
    public float audioVolume = 0.5f;

    AudioSource audioSource;
    float wiggleNose;
    float wiggleTail;
    Animator animator;

    void Start () {
        RandomizeTimers();
        animator = GetComponent<Animator>();
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
        // Volume is read only here, so later changes to audioVolume do not reach the source.
        audioSource.volume = audioVolume;
    }

    void Update ()
    {
        if (Time.time > wiggleNose)
        {
            animator.SetTrigger(noseTrigger);
            audioSource.PlayOneShot(noseWiggleAudioClip);
            RandomizeTimers("nose");
        }
        if (Time.time > wiggleTail)
        {
            animator.SetTrigger(tailTrigger);
            audioSource.PlayOneShot(tailWiggleAudioClip);
            RandomizeTimers("tail");
        }
	}

    void RandomizeTimers()
    {
        wiggleNose = Time.time + Random.Range(wiggleTimeNose - (wiggleTimeNose * randomizePercentage), wiggleTimeNose + (wiggleTimeNose * randomizePercentage));
        wiggleTail = Time.time + Random.Range(wiggleTimeTail - (wiggleTimeTail * randomizePercentage), wiggleTimeTail + (wiggleTimeTail * randomizePercentage));
    }

    void RandomizeTimers(string type)
    {
        if (type == "nose")
        {
            wiggleNose = Time.time + Random.Range(wiggleTimeNose - (wiggleTimeNose * randomizePercentage), wiggleTimeNose + (wiggleTimeNose * randomizePercentage));

        }
        else if (type == "tail")
        {
            wiggleTail = Time.time + Random.Range(wiggleTimeTail - (wiggleTimeTail * randomizePercentage), wiggleTimeTail + (wiggleTimeTail * randomizePercentage));

        }
        else {
            // Any other string leaves both timers unchanged.
            print("unrecognised command");
        }

    }

}
