/*
 * Highlights one entry in a set of UI images by giving it the active sprite through
 * Image.overrideSprite, while the others get the default sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundSwitcher : MonoBehaviour
{
    public Sprite DefaultBackground;
    public Sprite ActiveBackground;
    public GameObject[] BackgroundImages;

    public void SetBackgroundActive(int index)
    {
        for (int i = 0; i < BackgroundImages.Length; i++)
        {
            Image image = BackgroundImages[i].GetComponent<Image>();
            // Entries without an Image are skipped, and an index outside the array leaves every
            // image on the default sprite.
            if (image != null)
            {
                if (i == index)
                {
                    image.overrideSprite = ActiveBackground;
                } else
                {
                    image.overrideSprite = DefaultBackground;
                }
            }
        }
    }
}
