/*
 * Drives the header: a logo that slides in from the top, plus home, imprint and back buttons
 * chosen by screen name. When a transition starts, the logo animates out if the target is the home
 * screen and in otherwise. When a transition completes, the buttons are updated. iTween ValueTo
 * looks up UpdatePositions by name on this GameObject and feeds it values between 0 and 1.
 */
using UnityEngine;

public class HeaderController : MonoBehaviour
{
	[Header("Logo Animation Settings")]
	public float AnimateInOutSpeed = 0.4f;

	public float AnimateOutDelay;

	public float AnimateInDelay = 1.1f;

	public iTween.EaseType Easing = iTween.EaseType.easeInOutQuad;

	public GameObject HomeButton;

	public GameObject ImprintButton;

	public GameObject BackButton;

	public GameObject Logo;

	protected RectTransformFlyIn logoAnimator;

	private void Awake()
	{
		CodeControl.Message.AddListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
		CodeControl.Message.AddListener<PanelTransitionCompleteMessage>(OnPanelTransitionCompleteHandler);
		// The logo starts hidden at position 0.
		logoAnimator = new RectTransformFlyIn(Logo, RectTransformFlyIn.Side.Top);
		SetLogoVisible(false);
	}

	private void OnDestroy()
	{
		CodeControl.Message.RemoveListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
		CodeControl.Message.RemoveListener<PanelTransitionCompleteMessage>(OnPanelTransitionCompleteHandler);
	}

	public void OnBackButtonClicked()
	{
		CodeControl.Message.Send(new BackButtonClickedMessage());
	}

	protected void OnStartPanelTransitionHandler(StartPanelTransitionMessage msg)
	{
		if (IsHomeScreen(msg.NextScreen))
		{
			// Callbacks are given as method-name strings, so renaming UpdatePositions stops the
			// logo from moving, without a compile error.
			iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", AnimateInOutSpeed, "delay", AnimateOutDelay, "EaseType", "linear", "onupdate", "UpdatePositions", "oncomplete", "TransitionFinished"));
		}
		else if (!LogoIsVisible())
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", AnimateInOutSpeed, "delay", AnimateInDelay, "EaseType", Easing, "onupdate", "UpdatePositions"));
		}
	}

	protected void OnPanelTransitionCompleteHandler(PanelTransitionCompleteMessage msg)
	{
		UpdateMainButtonStates(msg.CurrentPanel);
	}

	private void UpdatePositions(float transition = 0f)
	{
		if (logoAnimator != null)
		{
			logoAnimator.UpdatePosition(transition);
		}
	}

	public void UpdateMainButtonStates(GameObject screen)
	{
		// The home screen shows only the imprint button, the imprint screen shows only the home
		// button, and any other screen shows only the back button.
		ImprintButton.SetActive(IsHomeScreen(screen));
		HomeButton.SetActive(IsImprintScreen(screen));
		BackButton.SetActive(!IsHomeScreen(screen) && !IsImprintScreen(screen));
	}

	private bool IsHomeScreen(GameObject screen)
	{
		return screen.name == Constants.HomeScreen;
	}

	private bool IsImprintScreen(GameObject screen)
	{
		return screen.name == Constants.ImprintScreen;
	}

	private bool LogoIsVisible()
	{
		// Above 0.95 counts as visible, which allows for an ease that stops just short of 1.
		return logoAnimator.Position > 0.95f;
	}

	public void SetLogoVisible(bool visible)
	{
		if (logoAnimator != null)
		{
			// Position 1 is fully shown and 0 fully hidden.
			logoAnimator.UpdatePosition(visible ? 1 : 0);
		}
	}
}
