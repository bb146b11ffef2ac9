using UnityEngine;

/// <summary>
/// Slides a UI object between a place off screen on one side (position 0) and where it stood when
/// the fly-in was made (position 1).
/// </summary>
public class RectTransformFlyIn
{
    public enum Side
    {
        Left, Right, Top, Bottom
    }

    protected Transform target;
    protected Vector3 initialPosition;
    protected Vector3 offScreenPosition;

    /// <summary>
    /// The last position given; 1 when made, since the object starts where it stands.
    /// </summary>
    public float Position { get; protected set; }

    public RectTransformFlyIn(GameObject target, Side side)
    {
        this.target = target.transform;
        initialPosition = this.target.localPosition;
        offScreenPosition = initialPosition;
        // Off screen is one screen width or height away on the given side.
        switch (side)
        {
            case Side.Left:
                offScreenPosition.x -= Screen.width;
                break;
            case Side.Right:
                offScreenPosition.x += Screen.width;
                break;
            case Side.Top:
                offScreenPosition.y += Screen.height;
                break;
            case Side.Bottom:
                offScreenPosition.y -= Screen.height;
                break;
        }
        Position = 1f;
    }

    public void UpdatePosition(float position)
    {
        Position = position;
        target.localPosition = Vector3.Lerp(offScreenPosition, initialPosition, position);
    }

    public void ResetToInitialLocation()
    {
        UpdatePosition(1f);
    }
}
