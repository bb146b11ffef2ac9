/*
 * Checks game rules by driving the game through string steps passed to Do, such as a component and
 * message, a wait or a button press, then asserting on active screens, positions, animator
 * triggers, particles, dot sprites and the log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on: screen changes, slide directions, cooldowns and bounds.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void ChangeToTheCurrentScreenDoesNothingAndLeavesTheNextFree()
    {
        Do("MainMenu HomeButtonClicked", "wait 0.1");
        Assert.True(Active("HomeScreen"));
        // Asking for the screen already shown should leave no iTween on PanelSwitcher, and the
        // Imprint change afterwards must still go through.
        Assert.Null(Get<iTween>("PanelSwitcher"));
        Do("MainMenu ImprintButtonClicked", "wait 3.1");
        Assert.True(Active("Imprint"));
    }

    [Fact]
    public void SlidesRunUpIntoATopicSidewaysThroughItAndDownToHome()
    {
        Do("MainMenu ShowSelectGhostScreen", "wait 1.5");
        // Below-zero y for the selection screen and above-zero for home mean the topic slid in
        // vertically.
        Assert.True(Position(Constants.SelectCharacterScreen).y < 0f && Position("HomeScreen").y > 0f);
        Do("wait 1.6", "GhostTopic CharacterSelected 0", "wait 1.9");
        // Inside the topic the slide is sideways: the next screen sits at positive x, the left one
        // at negative x.
        Assert.True(Position(Constants.TutorialBrightnessScreen).x > 0f && Position(Constants.SelectCharacterScreen).x < 0f);
        Assert.Equal(new Vector3(), Position("Logo"));
        Do("wait 2.6", "Header OnBackButtonClicked", "wait 3.1", "Header OnBackButtonClicked", "wait 1.5");
        Assert.True(Position("HomeScreen").y > 0f && Position(Constants.SelectCharacterScreen).y < 0f);
    }

    [Fact]
    public void IceIgnoresClicksWithinItsCooldowns()
    {
        LoadGame(Constants.PRINCESSES_SCENE);
        Animator[] animals = { Get<Animator>("IceAnimal"), Get<Animator>("GroupAnimal1") };
        // A press at 2.9 falls inside the cooldown and must not freeze; one 0.1 later freezes both
        // animals exactly once.
        Do("wait 2.9", "press Fire1");
        Assert.All(animals, animal => Assert.False(animal.Triggers.ContainsKey("freezeTrigger")));
        Do("wait 0.1", "press Fire1");
        Assert.All(animals, animal => Assert.Equal(1, animal.Triggers["freezeTrigger"]));
        // The thaw follows the same timing: nothing plays at 2.9, and both particle systems play
        // after 0.1 more.
        Do("wait 2.9", "press Fire1");
        Assert.False(Playing("ThawParticles") || Playing("GroupThawParticles"));
        Do("wait 0.1", "press Fire1");
        Assert.True(Playing("ThawParticles") && Playing("GroupThawParticles"));
    }

    [Fact]
    public void ProgressDotOutOfRangeMarksNone()
    {
        // Dot 4 is past the three dots, so ActiveDot reads 4 while every dot keeps its normal
        // sprite.
        Do("ProgressDots SetCurrentDot 4", "ProgressDots ActivateNextDot");
        Assert.Equal(4, Get<ProgressDots>("ProgressDots").ActiveDot);
        Assert.All(new[] { "Dot1", "Dot2", "Dot3" }, dot => Assert.Equal("NormalDot", Get<Image>(dot).overrideSprite.name));
    }

    [Fact]
    public void CharacterIdOutOfRangeHidesEveryCharacterAndStillStarts()
    {
        // Id 3 matches no character: none stays under Characters, a null warning is logged, and
        // START_ANIMATION is still the only event.
        SessionModel.Instance.CharacterId = 3;
        LoadGame(Constants.GHOSTBUSTERS_SCENE);
        Assert.Empty(Find("Characters").GetComponentsInChildren<CharacterModel>());
        Assert.Contains("Active character is null.", Log.ToString());
        Do("wait 1.1");
        Assert.Equal(new[] { "START_ANIMATION" }, Get<InteractionController>("Interaction").GlobalFSM.Events);
    }
}
