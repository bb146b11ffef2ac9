/*
 * Fires a named trigger on an assigned animator when asked.
 */
using UnityEngine;

public class TriggerState : MonoBehaviour {
    public Animator anim;
    public void TriggerAnim(string trig)
    {
        anim.SetTrigger(trig);
    }
}
