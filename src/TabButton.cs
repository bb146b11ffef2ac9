/*
 * Colors its child text by an active flag and, on click, broadcasts a sound message and a
 * tab-content activation message.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeControl;

public class TabButton : MonoBehaviour {

	public GameObject TargetContent;
	public Color DefaultTextColor;
	public Color ActiveTextColor;

	public bool IsActive;

	protected Text text;

	void Awake() {
		text = GetComponentInChildren<Text>();
		// Applies the inspector's IsActive color once the child Text is found.
		SetHighlight(IsActive);
	}

	public void ButtonClicked() {
		// An active tab, or one without content, ignores clicks; this method never changes its own
		// highlight.
		if (TargetContent != null && !IsActive) {
			Message.Send<PlaySoundMessage>(new PlaySoundMessage(SoundEffect.ButtonPop));
			Message.Send<ActivateTabContentMessage>(new ActivateTabContentMessage(TargetContent));
		}
	}

	public void SetHighlight(bool highlight) {
		IsActive = highlight;
		if (text != null) {
			text.color = highlight ? ActiveTextColor : DefaultTextColor;
		}
	}
}
