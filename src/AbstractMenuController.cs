/*
 * Base for menu controllers that own a set of screen objects under ScreensRoot and switch between
 * them. A subclass sets nextScreen and calls PrepareScreenChange: the first screen is shown at
 * once, while later changes send a StartPanelTransitionMessage and set isAnimating. isAnimating
 * stays set until EnableNextAnimation is called. Initialize registers both message listeners and
 * Cleanup must remove them.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class AbstractMenuController : MonoBehaviour
{
	public GameObject ScreensRoot;

	public GameObject[] Screens;

	protected GameObject currentScreen;

	protected GameObject nextScreen;

	protected bool isAnimating;

	protected abstract void OnPanelTransitionCompleteHandler(PanelTransitionCompleteMessage msg);

	public abstract void InitializeContent();

	protected abstract PanelSwitcher.Direction GetAnimationDirection();

	protected virtual void Initialize()
	{
		CodeControl.Message.AddListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
		CodeControl.Message.AddListener<PanelTransitionCompleteMessage>(OnPanelTransitionCompleteHandler);
	}

	protected virtual void Cleanup()
	{
		CodeControl.Message.RemoveListener<StartPanelTransitionMessage>(OnStartPanelTransitionHandler);
		CodeControl.Message.RemoveListener<PanelTransitionCompleteMessage>(OnPanelTransitionCompleteHandler);
	}

	protected virtual void OnStartPanelTransitionHandler(StartPanelTransitionMessage msg)
	{
		// Content is rebuilt only when a transition targets one of this controller's own screens
		// while its root is inactive.
		if (ContainsScreen(msg.NextScreen) && !ScreensRoot.activeSelf)
		{
			InitializeContent();
		}
	}

	protected virtual void PrepareScreenChange()
	{
		// Nothing happens during a running transition or when current and next are the same, which
		// includes both being null.
		if (!(isAnimating || currentScreen == nextScreen))
		{
			// The first screen has nothing to animate from, so it is made current and shown
			// without a transition.
			if (currentScreen == null && nextScreen != null)
			{
				currentScreen = nextScreen;
				EnableCurrentScreen();
			}
			else if (currentScreen != null && nextScreen != null)
			{
				// currentScreen is not changed here; the flag blocks further changes until
				// EnableNextAnimation clears it.
				isAnimating = true;
				PanelSwitcher.Direction animationDirection = GetAnimationDirection();
				CodeControl.Message.Send(new StartPanelTransitionMessage(currentScreen, nextScreen, animationDirection));
			}
		}
	}

	protected void EnableNextAnimation()
	{
		isAnimating = false;
	}

	public GameObject GetScreenByName(string name)
	{
		return GetScreenByName(name, Screens);
	}

	public GameObject GetScreenByName(string name, GameObject[] screens)
	{
		// Returns the first screen whose name matches, or null when none does.
		foreach (GameObject screen in screens)
		{
			if (screen.name == name)
			{
				return screen;
			}
		}
		return null;
	}

	protected void EnableCurrentScreen()
	{
		EnableCurrentScreen(Screens);
	}

	protected void EnableCurrentScreen(GameObject[] screens)
	{
		if (currentScreen != null)
		{
			foreach (GameObject screen in screens)
			{
				// Exactly the current screen ends up active and every other entry in the array is
				// deactivated.
				screen.SetActive(screen == currentScreen);
			}
		}
	}

	protected void DisableScreens(GameObject[] screens)
	{
		foreach (GameObject screen in screens)
		{
			screen.SetActive(false);
		}
	}

	protected bool ContainsScreen(GameObject screen)
	{
		foreach (GameObject ownScreen in Screens)
		{
			if (ownScreen == screen)
			{
				return true;
			}
		}
		return false;
	}
}
