/*
 * Animates the change from one UI screen to another when a StartPanelTransitionMessage arrives,
 * and reports the end with a PanelTransitionCompleteMessage. The handler stores both screens,
 * builds a RectTransformFlyIn for each based on the direction, and starts an iTween value from 0
 * to 1. The tween's updates call UpdatePositions and its end calls TransitionFinished by name. The
 * screen and animator fields are shared between these steps, so a new message that arrives during
 * a tween overwrites them.
 */
using UnityEngine;
using CodeControl;

public class PanelSwitcher : MonoBehaviour
{
    /// <summary>
    /// Delay and Time are the tween's start delay and duration in seconds.
    /// </summary>
    public float Delay = 1f;
    public float Time = 2f;
    public iTween.EaseType EaseType = iTween.EaseType.easeInOutQuad;

    private GameObject currentScreen;
    private GameObject nextScreen;
    private Direction animationDirection;

    private RectTransformFlyIn currentScreenAnimator;
    private RectTransformFlyIn nextScreenAnimator;

    public void Awake()
    {
        Message.AddListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
    }

    public void OnDestroy()
    {
        Message.RemoveListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
    }

    protected void OnStartPanelTransitionHandler(StartPanelTransitionMessage msg)
    {
        Initialize(msg.CurrentScreen, msg.NextScreen, msg.Direction);
    }

    protected void Initialize(GameObject CurrentScreen, GameObject NextScreen, Direction direction)
    {
        currentScreen = CurrentScreen;
        nextScreen = NextScreen;

        this.animationDirection = direction;

        // Switch immediately without animation
        if (animationDirection == Direction.None)
        {
            // The next screen is activated before the current one is hidden, and the completion
            // message is sent from within this handler.
            nextScreen.SetActive(true);
            currentScreen.SetActive(false);
            Message.Send<PanelTransitionCompleteMessage>(new PanelTransitionCompleteMessage(currentScreen, nextScreen));
            return;
        }

        // Each direction gives the two screens opposite sides; for example, LeftToRight gives the
        // current screen Side.Right and the next screen Side.Left. Animators from an earlier
        // transition are replaced here.
        switch (this.animationDirection)
        {
            case Direction.LeftToRight:
                currentScreenAnimator = new RectTransformFlyIn(currentScreen, RectTransformFlyIn.Side.Right);
                nextScreenAnimator = new RectTransformFlyIn(nextScreen, RectTransformFlyIn.Side.Left);
                break;
            case Direction.RightToLeft:
                currentScreenAnimator = new RectTransformFlyIn(currentScreen, RectTransformFlyIn.Side.Left);
                nextScreenAnimator = new RectTransformFlyIn(nextScreen, RectTransformFlyIn.Side.Right);
                break;
            case Direction.TopToBottom:
                currentScreenAnimator = new RectTransformFlyIn(currentScreen, RectTransformFlyIn.Side.Bottom);
                nextScreenAnimator = new RectTransformFlyIn(nextScreen, RectTransformFlyIn.Side.Top);
                break;
            case Direction.BottomToTop:
                currentScreenAnimator = new RectTransformFlyIn(currentScreen, RectTransformFlyIn.Side.Top);
                nextScreenAnimator = new RectTransformFlyIn(nextScreen, RectTransformFlyIn.Side.Bottom);
                break;
        }

        // Progress 0 is applied before activation, so the next screen first appears in its tween
        // start pose.
        UpdatePositions(0f);
        nextScreen.SetActive(true);

        // With the default Delay of 1 and Time of 2, TransitionFinished runs about three seconds
        // after the message.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", Time, "delay", Delay, "EaseType", EaseType,  "onupdate", "UpdatePositions", "oncomplete", "TransitionFinished"));
    }

    /// <summary>
    /// Example: at transition 0.25 the next animator gets 0.25 and the current animator gets 0.75,
    /// so the two values always add up to 1.
    /// </summary>
    private void UpdatePositions(float transition = 0.0f)
    {
        if (currentScreenAnimator != null)
        {
            // need to set current screen to reverse direction to be in sync with next screen animation
            currentScreenAnimator.UpdatePosition(1f - transition);
        }
        if (nextScreenAnimator != null)
        {
            nextScreenAnimator.UpdatePosition(transition);
        }
    }

    /// <summary>
    /// The outgoing screen goes back to its initial location before it is hidden, so it sits in
    /// place the next time it is shown.
    /// </summary>
    private void TransitionFinished()
    {
        if (currentScreenAnimator != null)
        {
            currentScreenAnimator.ResetToInitialLocation();
        }
        if (currentScreen != null)
        {
            currentScreen.SetActive(false);
        }
        Message.Send<PanelTransitionCompleteMessage>(new PanelTransitionCompleteMessage(currentScreen, nextScreen));
    }

    public enum Direction
    {
        None, LeftToRight, RightToLeft, TopToBottom, BottomToTop
    }
}
