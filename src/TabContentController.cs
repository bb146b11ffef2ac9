/*
 * Keeps exactly one tab's content visible. On enable, the first button's content is shown and
 * highlighted; on an ActivateTabContentMessage, each button's TargetContent is compared with the
 * message's target.
 */
using UnityEngine;
using CodeControl;

public class TabContentController : MonoBehaviour
{

    public TabButton[] Buttons;

    void Start()
    {
        // The listener is added in Start and removed in OnDestroy, so messages sent before Start
        // are not received.
        Message.AddListener<ActivateTabContentMessage>(OnActivateTabContentHandler);
    }

    void OnEnable()
    {
        for (int i = 0; i < Buttons.Length; ++i)
        {
            TabButton button = Buttons[i];
            UpdateContentState(button, i == 0);
        }
    }

    void OnDestroy()
    {
        Message.RemoveListener<ActivateTabContentMessage>(OnActivateTabContentHandler);
    }

    protected void OnActivateTabContentHandler(ActivateTabContentMessage msg)
    {
        foreach (TabButton button in Buttons)
        {
            UpdateContentState(button, button.TargetContent == msg.TargetContent);
        }
    }

    protected void UpdateContentState(TabButton button, bool active)
    {
        button.SetHighlight(active);
        button.TargetContent.SetActive(active);
    }
}
