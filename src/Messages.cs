/*
 * Message types for the CodeControl message bus that link the menu controllers, panel switcher,
 * tab controller and session controller. Each one is a plain data carrier filled in by its
 * constructor and passed to Message.Send.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeControl;

/// <summary>
/// The tab controller activates the tab whose TargetContent equals this object and hides the rest.
/// </summary>
public class ActivateTabContentMessage : Message
{
    public GameObject TargetContent;

    public ActivateTabContentMessage(GameObject targetContent)
    {
        TargetContent = targetContent;
    }
}

public class BackButtonClickedMessage : Message
{
}

/// <summary>
/// Carries the CharacterModel components found under the active character object.
/// </summary>
public class CharacterSelectedMessage : Message
{
    public CharacterSelectedMessage(List<CharacterModel> models)
    {
        Models = models;
    }

    public List<CharacterModel> Models { get; set; }
}

/// <summary>
/// PrevPanel is the screen shown before the transition and CurrentPanel the one now visible; the
/// menu controllers compare both by name.
/// </summary>
public class PanelTransitionCompleteMessage : Message
{
    public PanelTransitionCompleteMessage(GameObject prevPanel, GameObject currentPanel)
    {
        PrevPanel = prevPanel;
        CurrentPanel = currentPanel;
    }

    public GameObject PrevPanel;
    public GameObject CurrentPanel;
}

public class PlaySoundMessage : Message
{
    public PlaySoundMessage(SoundEffect sound)
    {
        Sound = sound;
    }

    public SoundEffect Sound;
}

/// <summary>
/// The main menu sends false with Topic.NONE once it is set up; the topic controller sends true
/// with the session topic before loading a scene.
/// </summary>
public class ShowLoadingScreenMessage : Message
{
    public bool Visible;
    public Topic SelectedTopic;

    public ShowLoadingScreenMessage(bool visible, Topic selectedTopic)
    {
        Visible = visible;
        SelectedTopic = selectedTopic;
    }
}

public class ShowPanelMessage : Message
{
    public GameObject NextPanel;

    public ShowPanelMessage(GameObject nextPanel)
    {
        NextPanel = nextPanel;
    }
}

public class StartAnimationMessage : Message
{
}

public class StartPanelTransitionMessage : Message
{
    public GameObject CurrentScreen;
    public GameObject NextScreen;
    public PanelSwitcher.Direction Direction;

    public StartPanelTransitionMessage(GameObject currentScreen, GameObject nextScreen, PanelSwitcher.Direction direction)
    {
        CurrentScreen = currentScreen;
        NextScreen = nextScreen;
        Direction = direction;
    }
}

public class UpdateBackgroundMusicMessage : Message
{
    public UpdateBackgroundMusicMessage(Topic selectedTopic)
    {
        SelectedTopic = selectedTopic;
    }

    public Topic SelectedTopic;
}
