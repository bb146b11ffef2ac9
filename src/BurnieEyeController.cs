/*
 * Drives an animator's eye-closing bool and its derp trigger from public calls.
 */
using UnityEngine;

public class BurnieEyeController : MonoBehaviour {
    public Animator burnieAniControl;

    public void ShutEyes(int closed)
    {
        bool closedEyes = false;
        // Only 1 closes the eyes; any other value, e.g. 0 or 2, opens them.
        if (closed == 1)
        {
            closedEyes = true;
        }
        burnieAniControl.SetBool("closeEyes", closedEyes);

    }

    public void Derp()
    {
        burnieAniControl.SetTrigger("DERP");
    }
}
