/*
 * Drives the main menu's home and imprint screens. At start it decides whether to show them or to
 * open the character selection of a topic already stored in SessionModel. Each button handler
 * sends a click sound over the message bus, sets nextScreen and calls the inherited
 * PrepareScreenChange; GetAnimationDirection picks the slide for those changes. Topic buttons also
 * store the topic in the session and switch the background music before handing over to the
 * matching topic controller's selection screen.
 */
using UnityEngine;
using CodeControl;

public class MainMenuController : AbstractMenuController
{
    public TopicMenuController GhostbustersScreenController;
    public TopicMenuController PrincessesScreenController;
    public HeaderController HeaderController;

    void Start()
    {
        Initialize();
    }

    protected override void Initialize()
    {
        base.Initialize();
        
        // Topic.NONE is the session default, so a fresh session shows the home screen and the
        // title sound. Any other topic hides these screens and reopens that topic's character
        // selection directly.
        if (SessionModel.Instance.SelectedTopic == Topic.NONE)
        {
            InitializeContent();
            Message.Send<PlaySoundMessage>(new PlaySoundMessage(SoundEffect.TitleScreenSFX));
        } else
        {
            ScreensRoot.SetActive(false);
            HeaderController.SetLogoVisible(true);

            if (SessionModel.Instance.SelectedTopic == Topic.GHOSTBUSTERS)
            {
                GhostbustersScreenController.InitializeContent();
                Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.GHOSTBUSTERS));
                HeaderController.UpdateMainButtonStates(GhostbustersScreenController.GetScreenByName(Constants.SelectCharacterScreen));
            }
            else
            {
                PrincessesScreenController.InitializeContent();
                Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.PRINCESSES));
                HeaderController.UpdateMainButtonStates(PrincessesScreenController.GetScreenByName(Constants.SelectCharacterScreen));
            }
        }

        Message.Send<ShowLoadingScreenMessage>(new ShowLoadingScreenMessage(false, Topic.NONE));
    }

    void OnDestroy()
    {
        Cleanup();
    }

    public void ImprintButtonClicked()
    {
        TriggerSoundEffect(SoundEffect.ButtonPop);
        nextScreen = GetScreenByName(Constants.ImprintScreen);
        PrepareScreenChange();
    }

    public void HomeButtonClicked()
    {
        TriggerSoundEffect(SoundEffect.ButtonPop);
        nextScreen = GetScreenByName(Constants.HomeScreen);
        PrepareScreenChange();
    }

    public void ShowSelectGhostScreen()
    {
        Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.GHOSTBUSTERS));
        TriggerSoundEffect(SoundEffect.ButtonPop);
        // The topic is stored before the change so that Initialize can reopen this topic when the
        // menu is built again.
        SessionModel.Instance.SelectedTopic = Topic.GHOSTBUSTERS;
        nextScreen = GhostbustersScreenController.GetScreenByName(Constants.SelectCharacterScreen);
        PrepareScreenChange();
    }

    public void ShowSelectAnimalScreen()
    {
        Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.PRINCESSES));
        TriggerSoundEffect(SoundEffect.ButtonPop);
        SessionModel.Instance.SelectedTopic = Topic.PRINCESSES;
        nextScreen = PrincessesScreenController.GetScreenByName(Constants.SelectCharacterScreen);
        PrepareScreenChange();
    }

    public void TriggerSoundEffect(SoundEffect effect)
    {
        Message.Send<PlaySoundMessage>(new PlaySoundMessage(effect));
    }

    /// <summary>
    /// Reactivates the screen root, which Initialize or a completed transition may have disabled,
    /// before the home screen is requested.
    /// </summary>
    public override void InitializeContent()
    {
        ScreensRoot.SetActive(true);
        nextScreen = GetScreenByName(Constants.HomeScreen);
        PrepareScreenChange();
    }

    protected override void OnPanelTransitionCompleteHandler(PanelTransitionCompleteMessage msg)
    {
        // When ContainsScreen is false for the newly shown panel, this controller's root is
        // deactivated.
        if (ContainsScreen(msg.CurrentPanel))
        {
            currentScreen = msg.CurrentPanel;

            // Stop background music on return to start screen
            if (IsCharacterSelectionScreen(msg.PrevPanel) && IsStartScreen(msg.CurrentPanel))
            {
                Message.Send<UpdateBackgroundMusicMessage>(new UpdateBackgroundMusicMessage(Topic.NONE));
            }
        }
        else
        {
            ScreensRoot.SetActive(false);
        }

        EnableNextAnimation();
    }

    /// <summary>
    /// Home to imprint slides top to bottom, and imprint back to home slides bottom to top.
    /// Entering character selection from any screen also slides bottom to top, and every other pair
    /// switches instantly. Example: home to a topic's selection screen matches the third case.
    /// </summary>
    protected override PanelSwitcher.Direction GetAnimationDirection()
    {
        if (IsStartScreen(currentScreen) && IsImprintScreen(nextScreen))
        {
            return PanelSwitcher.Direction.TopToBottom;
        }
        else if (IsImprintScreen(currentScreen) && IsStartScreen(nextScreen))
        {
            return PanelSwitcher.Direction.BottomToTop;
        }
        else if (IsCharacterSelectionScreen(nextScreen))
        {
            return PanelSwitcher.Direction.BottomToTop;
        }
        return PanelSwitcher.Direction.None;
    }

    /// <summary>
    /// Screens are recognised by GameObject name, so renaming a screen in the scene breaks these
    /// checks.
    /// </summary>
    private bool IsStartScreen(GameObject screen)
    {
        return screen.name == Constants.HomeScreen;
    }

    private bool IsImprintScreen(GameObject screen)
    {
        return screen.name == Constants.ImprintScreen;
    }

    private bool IsCharacterSelectionScreen(GameObject screen)
    {
        return screen.name == Constants.SelectCharacterScreen;
    }
}
