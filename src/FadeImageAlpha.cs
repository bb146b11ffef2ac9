/*
 * Fades the alpha of the Image on the same object between two inspector values and keeps its RGB.
 * Awake caches the Image and applies DefaultAlpha. FadeOut and FadeIn start an iTween value tween
 * whose onupdate calls SetAlpha by name, so SetAlpha must keep its name and its single float
 * parameter.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeImageAlpha : MonoBehaviour
{
    [Range(0f, 1f)]
    public float DefaultAlpha;
    [Range(0f, 1f)]
    public float FadeAlpha;

    protected Image backgroundImage;

    public void Awake()
    {
        backgroundImage = GetComponent<Image>();
        if (backgroundImage != null)
        {
            SetAlpha(DefaultAlpha);
        }
    }

    /// <summary>
    /// If Awake has not run yet, the cached image is null and nothing changes.
    /// </summary>
    public void Reset()
    {
        if (backgroundImage != null)
        {
            SetAlpha(DefaultAlpha);
        }
    }

    public void FadeOut(float duration, iTween.EaseType easing, float delay = 0.0f)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", DefaultAlpha, "to", FadeAlpha, "delay", delay, "time", duration, "easetype", easing, "onupdate", "SetAlpha"));
    }

    public void FadeIn(float duration, iTween.EaseType easing, float delay = 0.0f)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", FadeAlpha, "to", DefaultAlpha, "delay", delay, "time", duration, "easetype", easing, "onupdate", "SetAlpha"));
    }

    protected void SetAlpha(float alpha)
    {
        if (backgroundImage != null)
        {
            // The whole colour is rebuilt because Color is a struct and Image.color returns a
            // copy; only the alpha changes.
            backgroundImage.color = new Color(backgroundImage.color.r, backgroundImage.color.g, backgroundImage.color.b, alpha);
        }
    }
}
