/*
 * Switches which of two text objects the next button shows, so exactly one is active per state;
 * Start resets it to Next.
 */
using UnityEngine;

public class NextButtonTextSwitcher : MonoBehaviour
{
    public GameObject NextText;
    public GameObject LetsGoText;

    void Start()
    {
        SetState(State.Next);
    }

    public void SetState(State textState)
    {
        NextText.SetActive(textState == State.Next);
        LetsGoText.SetActive(textState == State.LetsGo);
    }

    public enum State
    {
        Next, LetsGo
    };
}
