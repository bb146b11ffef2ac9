using UnityEngine;

public class SchneehaseStatechanger : MonoBehaviour {
    public string standingStateName = "standing";
    public float stanceChangeTime = 15.0f;
    public float stanceChangeVariation = 5.0f;
    int idleStateNum;
    bool standingBool;
    Animator animator;
    float timeTarget;

    void Start () {
        animator = GetComponent<Animator>();
        // The first stance flip comes one interval after start, not immediately.
        UpdateTimer();
        InitStance();
    }
    void Update ()
    {
        if (Time.time > timeTarget)
        {
            standingBool = !standingBool;
            animator.SetBool(standingStateName, standingBool);
            UpdateTimer();
        }
    }

    void UpdateTimer()
    {
        if (stanceChangeVariation <= stanceChangeTime)
        {
            // With the defaults each interval is 15 s plus or minus up to 5 s, so 10 to 20 s.
            timeTarget = Time.time + stanceChangeTime + Random.Range(stanceChangeVariation, -stanceChangeVariation);
        }
        else
        {
            // A variation larger than the base time could give a negative interval; keep the base.
            timeTarget = Time.time + stanceChangeTime;
        }
    }

    void InitStance()
    {
        // Integer Random.Range excludes the upper bound, so this gives 0 or 1 with even odds.
        int rndmBool = Random.Range(0, 2);
        // Update flips this field, so it starts from the stance chosen here.
        standingBool = rndmBool != 0;
        if (rndmBool == 0)
        {
            animator.SetBool(standingStateName, false);
        }
        else
        {
            animator.SetBool(standingStateName, true);
        }

    }
}
