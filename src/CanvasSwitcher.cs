/*
 * Toggles between a tutorial canvas and an application canvas, and fires triggers on a text
 * animator.
 */
using UnityEngine;

public class CanvasSwitcher : MonoBehaviour
{
    public Canvas tutorial;
    public Canvas application;

    public Animator trapTextAnimator;

    public void Start()
    {
        // Hides the application canvas at start; the tutorial canvas keeps its scene state until
        // SwitchCanvas.
        application.enabled = false;
    }

    public void SwitchCanvas(bool tutorialActive)
    {
        tutorial.enabled = tutorialActive;
        application.enabled = !tutorialActive;
    }

    public void triggerAnimation(string trigger)
    {
        trapTextAnimator.SetTrigger(trigger);
    }
}
