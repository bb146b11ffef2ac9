/*
 * Marks one dot image in a row as active by swapping sprites. Awake collects the child Images
 * under Panel whose object names start with "Dot", then applies ActiveDot. The active dot is the
 * one named exactly "Dot" plus the number, so dots are numbered from 1 by name and not by list
 * order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProgressDots : MonoBehaviour
{
    public int NumDots = 3;
    public int ActiveDot = 1;

    public RectTransform Panel;

    public Sprite NormalDotSprite;
    public Sprite ActiveDotSprite;

    protected List<GameObject> dots;
    protected string ImagePrefix = "Dot";

    private void Awake()
    {
        dots = new List<GameObject>();
        GetDotReferences();
        SetCurrentDot(ActiveDot);
    }

    public void Reset()
    {
        // If Awake has not run, dots is null and only the field changes.
        this.ActiveDot = 1;
        UpdateCurrentDot();
    }

    public void ActivateNextDot()
    {
        // ActiveDot stops at NumDots; with 3 dots and starting at 1, the third call leaves it at
        // 3.
        if (ActiveDot < NumDots)
        {
            ActiveDot++;
            UpdateCurrentDot();
        }
    }

    public void SetCurrentDot(int activeDot)
    {
        this.ActiveDot = activeDot;
        UpdateCurrentDot();
    }

    protected void UpdateCurrentDot()
    {
        if (dots != null)
        {
            foreach (GameObject dot in dots)
            {
                if (dot.name == ImagePrefix + ActiveDot)
                {
                    dot.GetComponent<Image>().overrideSprite = ActiveDotSprite;
                }
                else
                {
                    dot.GetComponent<Image>().overrideSprite = NormalDotSprite;
                }
            }
        }
    }

    protected void GetDotReferences()
    {
        if (Panel != null)
        {
            Image[] panelImages = Panel.gameObject.GetComponentsInChildren<Image>();
            foreach (Image image in panelImages)
            {
                // Comparing with this.gameObject leaves out the component's own Image when Panel
                // is this object or one of its ancestors.
                if (image.gameObject.name.StartsWith(ImagePrefix) && image.gameObject != this.gameObject)
                {
                    dots.Add(image.gameObject);
                }
            }
        }
    }
}
