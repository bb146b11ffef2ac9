/*
 * Runs one topic's screen flow: character selection, the three tutorial screens in ScreenOrder,
 * and then the topic's game scene. Each handler sets nextScreen and calls the inherited
 * PrepareScreenChange. GetAnimationDirection compares ScreenOrder indices to choose a slide, and
 * the completion message updates currentScreen. The characterSelected and backButtonEnabled flags
 * and the inherited isAnimating drop input during changes. The back button walks ScreenOrder
 * backwards and leads from selection to the main menu's home screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeControl;

public class TopicMenuController : AbstractMenuController
{
    // Reference to the main menu
    public MainMenuController MenuController;

    public Topic ScreenTopic;

    [Header("UI-Elements")]
    public BackgroundSwitcher CharacterBackgroundSwitcher;
    public FadeImageAlpha AnimatedBackgroundImage;
    /// <summary>
    /// Slid in from the bottom by its own tween, and its text switches between Next and LetsGo.
    /// </summary>
    public GameObject NextButton;

    [Header("Character Selection Animation Settings")]
    public float DelayAfterCharacterSelection = 0.7f;
    public float FadeOutTime = 1.25f;
    public float FadeOutDelay = 0.1f;
    public float FadeInTime = 0.8f;
    public iTween.EaseType FadeEasing = iTween.EaseType.linear;

    [Header("UI-Element Animation Settings")]
    public float AnimateInOutSpeed = 0.45f;
    public float AnimateInDelay = 0.15f;
    public float AnimateOutDelay = 0.0f;
    public iTween.EaseType AnimateEasing = iTween.EaseType.easeInOutQuad;

    /// <summary>
    /// The index in this list is the step number; names not in it, such as the home screen, give
    /// IndexOf -1.
    /// </summary>
    protected List<string> ScreenOrder = new List<string> { Constants.SelectCharacterScreen, Constants.TutorialBrightnessScreen, Constants.TutorialDarknessScreen, Constants.TutorialPlacementScreen };
    protected bool characterSelected = false;
    protected bool backButtonEnabled = true;
    /// <summary>
    /// Created in Awake, so it exists before the main menu's Start can call InitializeContent.
    /// </summary>
    protected RectTransformFlyIn buttonAnimator;

    void Awake()
    {
        buttonAnimator = new RectTransformFlyIn(NextButton, RectTransformFlyIn.Side.Bottom);
    }

    void Start ()
    {
        Initialize();       
    }
    
    protected override void Initialize()
    {
        base.Initialize();

        // Listen to back-button as menu navigation is handled in here
        Message.AddListener<BackButtonClickedMessage>(OnBackButtonClickedHandler);
    }

    void OnDestroy()
    {
        Cleanup();
    }

    protected override void Cleanup()
    {
        base.Cleanup();

        // Stop listening to back-button
        Message.RemoveListener<BackButtonClickedMessage>(OnBackButtonClickedHandler);
    }

    #region public methods

    public void TutorialNextButtonClicked()
    {
        if (isAnimating)
        {
            return;
        }

        TriggerSoundEffect(SoundEffect.ButtonPop);
        // On the placement screen the same button starts the game instead of moving on.
        if (currentScreen.name == Constants.TutorialPlacementScreen)
        {
            LoadGameScene(); // Load the game when the last tutorial screen is displayed
        }
        else
        {
            string screenName = GetNextTutorialScreenName();
            nextScreen = GetScreenByName(screenName);
            PrepareScreenChange();
        }
    }

    public void CharacterSelected(int id)
    {
        // A second pick is ignored until InitializeContent, or going back to selection, clears the
        // flag.
        if (characterSelected)
        {
            return;
        }

        TriggerSoundEffect(SoundEffect.ButtonPop);
            
        // Prevent more than one character to be selected and user from going back to selection
        characterSelected = true;
        backButtonEnabled = false;

        // The id is both the stored character index and the index into the background switcher's
        // images, and it is the child index SessionModelController later shows, so these orders
        // must match.
        SessionModel.Instance.CharacterId = id;
        CharacterBackgroundSwitcher.SetBackgroundActive(id);

        if (SessionModel.Instance.ShowInstructionScreens)
        {
            AnimatedBackgroundImage.FadeOut(FadeOutTime, FadeEasing, FadeOutDelay);
            nextScreen = GetScreenByName(Constants.TutorialBrightnessScreen);
            // PrepareScreenChange and LoadGameScene are started with Invoke by name, so they run
            // after the delay and must keep those names.
            Invoke("PrepareScreenChange", DelayAfterCharacterSelection);
        }
        else
        {
            // Without tutorials the scene loads after 1.1 seconds; backButtonEnabled stays false
            // because no transition completes to restore it.
            Invoke("LoadGameScene", 1.1f);
        }
    }
    #endregion

    #region overrided methods

    public override void InitializeContent()
    {
        ScreensRoot.SetActive(true);

        characterSelected = false;
        isAnimating = false;
        backButtonEnabled = true;

        // Progress 0 is also where the back-button tween ends, so the next button matches the
        // selection screen's state.
        buttonAnimator.UpdatePosition(0f);

        nextScreen = GetScreenByName(Constants.SelectCharacterScreen);
        PrepareScreenChange();
    }

    protected override void OnPanelTransitionCompleteHandler(PanelTransitionCompleteMessage msg)
    {
        if (ContainsScreen(msg.CurrentPanel))
        {
            currentScreen = msg.CurrentPanel;

            // Only the step from selection to the first tutorial slides the next button in, from 0
            // to 1; the back handler reverses it.
            if (currentScreen.name == Constants.TutorialBrightnessScreen && msg.PrevPanel.name == Constants.SelectCharacterScreen)
            {
                iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", AnimateInOutSpeed, "delay", AnimateInDelay, "EaseType", AnimateEasing, "onupdate", "UpdatePositions"));
            }
            
            // Toggle the button text
            NextButtonTextSwitcher buttonTextSwitcher = NextButton.GetComponent<NextButtonTextSwitcher>();
            if (buttonTextSwitcher != null)
            {
                if (currentScreen.name == Constants.TutorialPlacementScreen)
                {
                    buttonTextSwitcher.SetState(NextButtonTextSwitcher.State.LetsGo);
                }
                else
                {
                    buttonTextSwitcher.SetState(NextButtonTextSwitcher.State.Next);
                }
            }
        } else
        {
            ScreensRoot.SetActive(false);
        }

        // Re-enabled after every completed transition, which also lifts the lock that
        // CharacterSelected sets once the first tutorial screen is reached.
        backButtonEnabled = true;
        EnableNextAnimation(); // Is called on all controlers to set the animation to inactive when animation is finished
    }

    #endregion
    
    #region protected methods

    protected void OnBackButtonClickedHandler(BackButtonClickedMessage msg)
    {
        // does this screen controller currently display content?
        if (ScreensRoot.activeSelf)
        {
            // Ignored during a transition and between picking a character and the first tutorial
            // screen appearing.
            if (isAnimating || !backButtonEnabled)
            {
                return;
            }

            TriggerSoundEffect(SoundEffect.ButtonPop);

            // Example: from the darkness screen (index 2) the brightness screen comes next; from
            // selection (index 0) it is the main menu's home screen.
            nextScreen = GetPreviousScreen();

            if (IsCharacterSelectionScreen(nextScreen))
            {
                // Re-enable the ability to select a character
                characterSelected = false;

                // Revert animation for back-button (in general)
                AnimatedBackgroundImage.FadeIn(FadeInTime, FadeEasing, 0f);
                iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", AnimateInOutSpeed, "delay", AnimateOutDelay, "EaseType", AnimateEasing, "onupdate", "UpdatePositions"));
            }

            PrepareScreenChange();
        }
    }

    /// <summary>
    /// Going to the home screen always slides top to bottom. Otherwise a higher ScreenOrder index
    /// slides right to left, and a lower or equal index slides left to right, with unknown names
    /// counting as -1. Example: brightness (1) to darkness (2) gives RightToLeft.
    /// </summary>
    protected override PanelSwitcher.Direction GetAnimationDirection()
    {
        if (IsHomeScreen(nextScreen))
        {
            return PanelSwitcher.Direction.TopToBottom; // Hard-coded animation
        }

        string currentPanelName = currentScreen.name;
        string nextPanelName = nextScreen.name;

        int currentPanelIndex = ScreenOrder.IndexOf(currentPanelName);
        int nextPanelIndex = ScreenOrder.IndexOf(nextPanelName);

        if (nextPanelIndex > currentPanelIndex)
        {
            return PanelSwitcher.Direction.RightToLeft;
        }
        else
        {
            return PanelSwitcher.Direction.LeftToRight;
        }
    }
    #endregion

    #region private methods

    /// <summary>
    /// For the last screen or a name not in ScreenOrder this returns string.Empty, which
    /// TutorialNextButtonClicked then passes to GetScreenByName.
    /// </summary>
    protected string GetNextTutorialScreenName()
    {
        switch (ScreenOrder.IndexOf(currentScreen.name))
        {
            case 0: // Character Selection
                return Constants.TutorialBrightnessScreen;
            case 1: // Tutorial 1 - BRIGHTNESS
                return Constants.TutorialDarknessScreen;
            case 2: // Tutorial 2 - DARKNESS
                return Constants.TutorialPlacementScreen;
            default: // Should not happen as there is no Next-Button on the last tutorial screen
                return string.Empty;
        }
    }

    /// <summary>
    /// Tutorial screens map to their ScreenOrder index (1 to 3), and every other screen maps to 0.
    /// </summary>
    protected int GetProgressIndexForScreen(GameObject screen)
    {
        if (IsTutorialScreen(screen))
        {
            return ScreenOrder.IndexOf(screen.name);
        }
        else
        {
            return 0;
        }
    }

    private bool IsHomeScreen(GameObject screen)
    {
        return screen.name == Constants.HomeScreen;
    }

    private bool IsCharacterSelectionScreen(GameObject screen)
    {
        return screen.name == Constants.SelectCharacterScreen;
    }

    private bool IsTutorialScreen(GameObject screen)
    {
        return screen.name == Constants.TutorialDarknessScreen ||
             screen.name == Constants.TutorialBrightnessScreen ||
             screen.name == Constants.TutorialPlacementScreen;
    }

    protected GameObject GetPreviousScreen()
    {
        // Index 0 and a name outside ScreenOrder (-1) both lead to the main menu's home screen.
        int currentIndex = ScreenOrder.IndexOf(currentScreen.name);
        if (currentIndex > 0)
        {
            return GetScreenByName(ScreenOrder[currentIndex - 1]);
        }
        else
        {
            return MenuController.GetScreenByName(Constants.HomeScreen);
        }
    }

    /// <summary>
    /// The loading screen is shown with the session topic before the asynchronous load; any topic
    /// other than GHOSTBUSTERS loads the princesses scene.
    /// </summary>
    private void LoadGameScene()
    {
        Message.Send<ShowLoadingScreenMessage>(new ShowLoadingScreenMessage(true, SessionModel.Instance.SelectedTopic));
        string sceneName = SessionModel.Instance.SelectedTopic == Topic.GHOSTBUSTERS ? Constants.GHOSTBUSTERS_SCENE : Constants.PRINCESSES_SCENE;
        SceneManager.LoadSceneAsync(sceneName);
    }

    /// <summary>
    /// Called by name from the button tweens' onupdate; 0 and 1 are the two ends that the forward
    /// and back tweens use.
    /// </summary>
    void UpdatePositions(float transition = 0.0f)
    {
        buttonAnimator.UpdatePosition(transition);
    }
    #endregion

    protected void TriggerSoundEffect(SoundEffect effect)
    {
        Message.Send<PlaySoundMessage>(new PlaySoundMessage(effect));
    }
}
