/*
 * Each fact starts with Main already loaded by Program.Start in the base constructor, sends the
 * commands a player would give, and checks the loaded objects by name. Timing rests on Time.time,
 * which moves a fixed 1/30 s per PlayerLoop frame, so a given wait reaches the same frame and the
 * same mid-animation positions on every run. PlayerLoop.Call logs a script's exception instead of
 * throwing, so such a failure surfaces only when GameTest.Dispose finds "Exception" in the log.
 * LoadGame opens a game scene directly, skipping the menu, and runs one frame so that Start has
 * run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each thing the game does, through the example's scenes and the player's commands.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartLoadsMainWithTheHomeScreen()
    {
        // No command has run yet, so this is the state Main is built into; the Logo starts a full
        // screen height from the origin and comes to rest at the origin only away from the home
        // screen.
        Assert.Contains("Scene loaded: Main", Log.ToString());
        Assert.NotNull(Find("Audio"));
        Assert.NotNull(Find("LoadingScreen"));
        Assert.True(Active("HomeScreen"));
        Assert.False(Active("Imprint"));
        Assert.True(Get<AudioSource>("TitleScreenSFX").isPlaying);
        Assert.False(Active("LoadingPanel"));
        Assert.Equal(new[] { "ImprintButton" }, HeaderButtons());
        Assert.Equal(Screen.height, Position("Logo").y);
    }

    [Fact]
    public void ImprintSlidesInFromTheTopAndBack()
    {
        Do("MainMenu ImprintButtonClicked");
        Assert.True(Get<AudioSource>("ButtonPop").isPlaying);
        // The slide checks assume a transition lasting between 1.5 and 3.1 s: at 1.5 s both
        // screens are still off the origin, and 1.6 s later the new one sits there while the old
        // one is inactive.
        Do("wait 1.5");
        Assert.True(Position("Imprint").y > 0f && Position("HomeScreen").y < 0f);
        Do("MainMenu HomeButtonClicked", "wait 1.6");
        Assert.False(Active("HomeScreen"));
        Assert.True(Active("Imprint"));
        Assert.Equal(new Vector3(), Position("Imprint"));
        Assert.Equal(new Vector3(), Position("Logo"));
        Assert.Equal(new[] { "HomeButton" }, HeaderButtons());

        // HomeButtonClicked also leads back from the imprint, sliding the home screen in and
        // returning the Logo to its screen-height offset.
        Do("MainMenu HomeButtonClicked", "wait 1.5");
        Assert.True(Position("HomeScreen").y < 0f && Position("Imprint").y > 0f);
        Do("wait 1.6");
        Assert.True(Active("HomeScreen"));
        Assert.False(Active("Imprint"));
        Assert.Equal(new Vector3(), Position("HomeScreen"));
        Assert.Equal(Screen.height, Position("Logo").y);
    }

    [Fact]
    public void TabsShowOneContentAndResetWhenShownAgain()
    {
        // Waiting 3.1 s lets the imprint slide finish before the tab is clicked.
        Do("MainMenu ImprintButtonClicked", "wait 3.1", "Tab2 ButtonClicked");
        Assert.False(Active("Tab1Content"));
        Assert.True(Active("Tab2Content"));
        Assert.Equal(Get<TabButton>("Tab2").ActiveTextColor, Get<Text>("Tab2Text").color);
        Assert.Equal(Get<TabButton>("Tab1").DefaultTextColor, Get<Text>("Tab1Text").color);
        // The second click hits the tab that is already active; the earlier pop is expected to
        // have ended within the 0.5 s, so a pop playing now would mean that click played one
        // again.
        Do("wait 0.5", "Tab2 ButtonClicked");
        Assert.False(Get<AudioSource>("ButtonPop").isPlaying);

        // Leaving the imprint and opening it again must bring back the first tab, whichever tab
        // was chosen last.
        Do("MainMenu HomeButtonClicked", "wait 3.1", "MainMenu ImprintButtonClicked", "wait 3.1");
        Assert.True(Active("Tab1Content"));
        Assert.False(Active("Tab2Content"));
    }

    [Fact]
    public void ThemeChoiceStartsItsMusicAndSlidesInCharacterSelection()
    {
        // Choosing a theme sets the session topic and starts that topic's music under the Ambience
        // snapshot at once, while the menu screens stay active until the 3.1 s slide is over.
        Do("MainMenu ShowSelectGhostScreen");
        Assert.Equal(Topic.GHOSTBUSTERS, SessionModel.Instance.SelectedTopic);
        AudioSource music = Get<AudioSource>("Audio");
        Assert.Equal("GhostbustersMusic", music.clip.name);
        Assert.True(music.isPlaying);
        Assert.Equal("Ambience", Snapshot());
        Assert.True(Active("MainScreens"));
        Do("wait 3.1");
        Assert.True(Get<TopicMenuController>("GhostTopic").GetScreenByName(Constants.SelectCharacterScreen).activeInHierarchy);
        Assert.False(Active("MainScreens"));
        Assert.Equal(new[] { "BackButton" }, HeaderButtons());
    }

    [Fact]
    public void CharacterSelectionLeadsThroughTheTutorialsIntoTheGame()
    {
        Do("MainMenu ShowSelectGhostScreen", "wait 3.1");
        // On the character screen the Next button waits a full screen height below the origin and
        // slides in only after a choice.
        Assert.Equal(-Screen.height, Position("NextButton").y);
        // The second choice comes right after the first and is ignored: the id stays 1, only
        // Background1 gets the active sprite, and the animated background has begun fading (alpha
        // below 1).
        Do("GhostTopic CharacterSelected 1", "GhostTopic CharacterSelected 2", "wait 0.6");
        Assert.Equal(1, SessionModel.Instance.CharacterId);
        Assert.Equal("ActiveBackground", Get<Image>("Background1").overrideSprite.name);
        Assert.Equal("DefaultBackground", Get<Image>("Background2").overrideSprite.name);
        Assert.True(Get<Image>("AnimatedBackground").color.a < 1f);
        Assert.False(Active(Constants.TutorialBrightnessScreen));
        // At 0.6 s after the choice the brightness tutorial is not shown yet; by 0.6 + 3.8 s it
        // has replaced the selection screen.
        Do("wait 3.8");
        Assert.True(Active(Constants.TutorialBrightnessScreen));
        Assert.False(Active(Constants.SelectCharacterScreen));
        Assert.Equal(new Vector3(), Position("NextButton"));

        Do("GhostTopic TutorialNextButtonClicked", "wait 3.1");
        Assert.True(Active(Constants.TutorialDarknessScreen));
        Assert.True(Active("NextText"));
        Do("GhostTopic TutorialNextButtonClicked", "wait 3.1");
        Assert.True(Active(Constants.TutorialPlacementScreen));
        Assert.True(Active("LetsGoText"));
        Assert.False(Active("NextText"));
        // The last Next shows the loading panel before any frame runs; the scene load itself is
        // expected only during the following 0.1 s of frames.
        Do("GhostTopic TutorialNextButtonClicked");
        Assert.True(Active("LoadingPanel"));
        Do("wait 0.1");
        Assert.Contains("Scene loaded: " + Constants.GHOSTBUSTERS_SCENE, Log.ToString());
    }

    [Fact]
    public void BackGoesToThePreviousScreen()
    {
        // Back from character selection returns to the home screen, the Default snapshot and a
        // header with only the imprint button.
        Do("MainMenu ShowSelectAnimalScreen", "wait 3.1", "Header OnBackButtonClicked", "wait 3.1");
        Assert.True(Active("HomeScreen"));
        Assert.Equal("Default", Snapshot());
        Assert.Equal(new[] { "ImprintButton" }, HeaderButtons());

        // A back right after a choice is ignored: 4.5 s later the tutorial is shown, not the home
        // screen.
        Do("MainMenu ShowSelectAnimalScreen", "wait 3.1", "AnimalTopic CharacterSelected 0", "Header OnBackButtonClicked", "wait 4.5");
        Assert.True(Active(Constants.TutorialBrightnessScreen));
        // Going back slides sideways: midway, the earlier tutorial comes in from the left (x < 0)
        // while the later one leaves to the right.
        Do("AnimalTopic TutorialNextButtonClicked", "wait 3.1", "Header OnBackButtonClicked", "wait 1.5");
        Assert.True(Position(Constants.TutorialBrightnessScreen).x < 0f && Position(Constants.TutorialDarknessScreen).x > 0f);
        // A second back during that slide does not go further: 1.6 s on, the brightness tutorial
        // is shown, not the selection screen.
        Do("Header OnBackButtonClicked", "wait 1.6");
        Assert.True(Active(Constants.TutorialBrightnessScreen));
        Assert.False(Active(Constants.TutorialDarknessScreen));

        Do("Header OnBackButtonClicked", "wait 3.1");
        Assert.True(Active(Constants.SelectCharacterScreen));
        // Returning to selection undoes the choice: the Next button is below the screen again, the
        // background's alpha is back at 1, and a new choice is accepted.
        Assert.Equal(-Screen.height, Position("NextButton").y);
        Assert.Equal(1f, Get<Image>("AnimatedBackground").color.a);
        Do("AnimalTopic CharacterSelected 2");
        Assert.Equal(2, SessionModel.Instance.CharacterId);
    }

    [Fact]
    public void ProgressDotsMarkOneDot()
    {
        // Three calls mark Dot3 and leave Dot2 normal; Reset marks Dot1 and SetCurrentDot jumps
        // straight to the given dot, each time with a single dot active.
        Do("ProgressDots ActivateNextDot", "ProgressDots ActivateNextDot", "ProgressDots ActivateNextDot");
        Assert.Equal(3, Get<ProgressDots>("ProgressDots").ActiveDot);
        Assert.Equal("ActiveDot", Get<Image>("Dot3").overrideSprite.name);
        Assert.Equal("NormalDot", Get<Image>("Dot2").overrideSprite.name);
        Do("ProgressDots Reset");
        Assert.Equal("ActiveDot", Get<Image>("Dot1").overrideSprite.name);
        Do("ProgressDots SetCurrentDot 2");
        Assert.Equal("ActiveDot", Get<Image>("Dot2").overrideSprite.name);
        Assert.Equal("NormalDot", Get<Image>("Dot1").overrideSprite.name);
    }

    [Fact]
    public void GameStartsWithTheChosenCharacterAndAlternatesKillAndSpawn()
    {
        // With the instruction screens off, a choice loads the game directly, without the
        // tutorials; the two screen numbers are the ones the expected scale is computed from.
        SessionModel.Instance.ShowInstructionScreens = false;
        Do("screen 326 1136", "MainMenu ShowSelectGhostScreen", "wait 3.1", "GhostTopic CharacterSelected 1", "wait 1.2");
        // -1 is SleepTimeout.NeverSleep; PlayerLoop.Reset left it at -2, so the game scene must
        // have changed it.
        Assert.Equal(-1, Screen.sleepTimeout);
        // Worked value: 1136 / 326 ≈ 3.4847, InverseLerp(1.97, 3.52, 3.4847) = 1.5147 / 1.55 ≈
        // 0.9772, and Lerp(1, 1.5, 0.9772) ≈ 1.4886, compared to four decimal places.
        float scale = Mathf.Lerp(1f, 1.5f, Mathf.InverseLerp(1.97f, 3.52f, 1136f / 326f));
        Assert.Equal(scale, Find("HoloPanel").transform.localScale.x, 4);
        Assert.False(Active("LoadingPanel"));
        Assert.Equal(new[] { "Character1" }, Find("Characters").GetComponentsInChildren<CharacterModel>().Select(c => c.name));
        PlayMakerFSM global = Get<InteractionController>("Interaction").GlobalFSM;
        // START_ANIMATION reaches the global FSM and the character's animation FSM only after a
        // further second, so nothing has been sent right after the load.
        Assert.Empty(global.Events);
        Do("wait 1");
        Assert.Equal(new[] { "START_ANIMATION" }, global.Events);
        Assert.Equal(new[] { "START_ANIMATION" }, Get<CharacterModel>("Character1").AnimationFSM.Events);

        // The action button alternates: the first tap plays the kill particles and disables the
        // button; the second plays the spawn particles, stops the kill ones, enables the button
        // again and leaves SPAWN_CHARACTER as the latest sound event.
        Do("Interaction OnActionButtonTappedHandler");
        Assert.True(Playing("KillParticles"));
        Assert.False(Get<Button>("ActionButton").interactable);
        Do("Interaction OnActionButtonTappedHandler");
        Assert.True(Playing("SpawnParticles"));
        Assert.False(Playing("KillParticles"));
        Assert.True(Get<Button>("ActionButton").interactable);
        Assert.Equal("SPAWN_CHARACTER", Get<CharacterModel>("Character1").SoundFSM.Events.Last());
    }

    [Fact]
    public void HomeFromTheGameReopensTheTopicsCharacterSelection()
    {
        SessionModel.Instance.ShowInstructionScreens = false;
        // Home from the game plays the pop, drops to the Default snapshot and shows the loading
        // panel at once; 0.1 s later Main is loaded with the ghost topic's selection screen open
        // instead of the home screen.
        Do("MainMenu ShowSelectGhostScreen", "wait 3.1", "GhostTopic CharacterSelected 0", "wait 1.2", "GameMenu HomeButtonClicked");
        Assert.True(Get<AudioSource>("ButtonPop").isPlaying);
        Assert.Equal("Default", Snapshot());
        Assert.True(Active("LoadingPanel"));
        Do("wait 0.1");
        Assert.True(Get<TopicMenuController>("GhostTopic").GetScreenByName(Constants.SelectCharacterScreen).activeInHierarchy);
        Assert.False(Active("MainScreens"));
        Assert.Equal("Ambience", Snapshot());
        Assert.True(Get<AudioSource>("Audio").isPlaying);
        // Unlike on the home screen, where it waits a screen height away, the Logo rests at the
        // origin here.
        Assert.Equal(new Vector3(), Position("Logo"));
        Assert.Equal(new[] { "BackButton" }, HeaderButtons());
        Assert.False(Active("LoadingPanel"));
    }

    [Fact]
    public void SoundsAndMusicAreNotRestartedAndAudioOutlivesScenes()
    {
        GameObject audio = Find("Audio");
        // Choosing the theme again 0.2 s later must not restart the pop or the music: both keep a
        // play time of about 0.2 s, to two decimal places.
        Do("MainMenu ShowSelectGhostScreen", "wait 0.2", "MainMenu ShowSelectGhostScreen");
        Assert.Equal(0.2f, Get<AudioSource>("ButtonPop").time, 2);
        Assert.Equal(0.2f, Get<AudioSource>("Audio").time, 2);
        LoadGame(Constants.PRINCESSES_SCENE);
        Do("GameMenu HomeButtonClicked", "wait 0.1");
        // Assert.Same needs the very object found before both loads; PlayerLoop.LoadScene keeps
        // only objects marked by DontDestroyOnLoad or lying under one.
        Assert.Same(audio, Find("Audio"));
    }

    [Fact]
    public void GhostGameSwitchesCanvasesAndShowsOneHologram()
    {
        LoadGame(Constants.GHOSTBUSTERS_SCENE);
        CanvasSwitcher canvases = Get<CanvasSwitcher>("Canvases");
        // The ghost scene starts on the tutorial canvas; SwitchCanvas false selects the
        // application canvas and true the tutorial one, one at a time.
        Assert.False(canvases.application.enabled);
        Do("Canvases SwitchCanvas false");
        Assert.True(canvases.application.enabled && !canvases.tutorial.enabled);
        Do("Canvases SwitchCanvas true");
        Assert.True(canvases.tutorial.enabled && !canvases.application.enabled);
        Do("Canvases triggerAnimation TrapIn");
        Assert.Equal(1, canvases.trapTextAnimator.Triggers["TrapIn"]);
        // Exactly one hologram item is expected to be active.
        Assert.Single(Get<HologramController>("Hologram").Items, item => item.activeSelf);
    }

    [Fact]
    public void GhostEffectsDriveTheirAnimatorsParticlesAndGlow()
    {
        LoadGame(Constants.GHOSTBUSTERS_SCENE);
        Animator burnie = Get<Animator>("Burnie");
        // ShutEyes 1 sets closeEyes and 2 clears it.
        Do("Burnie ShutEyes 1");
        Assert.True(burnie.GetBool("closeEyes"));
        Do("Burnie ShutEyes 2");
        Assert.False(burnie.GetBool("closeEyes"));
        Do("Burnie Derp");
        Assert.Equal(1, burnie.Triggers["DERP"]);

        // The glow reaches the material only after frames have run, hence the wait; Color's *
        // scales alpha too, so the expected emission is RGBA(0.5, 0.5, 0.5, 0.5).
        Do("Skelter SetFloat GlowCurve 0.5", "wait 0.1");
        Assert.Equal(Color.white * 0.5f, Get<Renderer>("Ghost").material.GetColor("_EmissionColor"));

        // Each system is stopped before the next call, so a playing one can only come from that
        // call: TriggerParticle 1 plays Particles1 alone, FireSingle 0 plays Particles0,
        // FireParticle plays both.
        Do("Effects TriggerParticle 1");
        Assert.True(Playing("Particles1") && !Playing("Particles0"));
        Do("Particles1 Stop true", "Effects FireSingle 0");
        Assert.True(Playing("Particles0") && !Playing("Particles1"));
        Do("Particles0 Stop true", "Effects FireParticle");
        Assert.True(Playing("Particles0") && Playing("Particles1"));
        Do("Effects TriggerAnim Scare");
        Assert.Equal(1, Get<Animator>("Effects").Triggers["Scare"]);
    }

    [Fact]
    public void FreezeManagerFreezesAndThawsTheChosenAnimal()
    {
        LoadGame(Constants.PRINCESSES_SCENE);
        // Choosing 2 leaves Animal2 as the only active animal; PlayerLoop holds input for one
        // frame only, so each press acts once.
        Do("press 2");
        Assert.Equal(new[] { "Animal2" }, Get<AnimalsFreezeManager>("Animals").animals.Where(a => a.activeSelf).Select(a => a.name));
        Animator animal = Get<Animator>("Animal2");
        // A fire at once is ignored; one after 3 s freezes the animal and starts the swirl, and
        // the freeze fog follows 2.5 s later.
        Do("press Fire1");
        Assert.False(animal.GetBool("isFrozen"));

        Do("wait 3", "press Fire1");
        Assert.True(animal.GetBool("isFrozen"));
        Assert.Equal(1, animal.Triggers["freezeTrigger"]);
        Assert.Equal(1, Get<Animator>("FreezeSwirl").Triggers["spiralUp"]);
        Assert.False(Playing("FreezeFog"));
        Do("wait 2.5");
        Assert.True(Playing("FreezeFog"));

        // A fire right after the fog starts is ignored; one 0.5 s later starts the thaw particles,
        // yet the animal counts as frozen for another 2.6 s and is free, with the fog off, by 2.8
        // s.
        Do("press Fire1");
        Assert.False(Playing("UnfreezeParticles"));
        Do("wait 0.5", "press Fire1");
        Assert.True(Playing("UnfreezeParticles"));
        Do("wait 2.6");
        Assert.True(animal.GetBool("isFrozen"));
        Do("wait 0.2");
        Assert.False(animal.GetBool("isFrozen"));
        Assert.False(Playing("FreezeFog"));
    }

    [Fact]
    public void SingleAndGroupIceFreezeAndThaw()
    {
        LoadGame(Constants.PRINCESSES_SCENE);
        Animator[] animals = { Get<Animator>("IceAnimal"), Get<Animator>("GroupAnimal1"), Get<Animator>("GroupAnimal2") };
        Assert.All(animals, animal => Assert.False(animal.GetBool("isFrozen")));
        // One fire freezes the single animal and both group animals together, each with one
        // freezeTrigger; a fire 3 s later starts both thaw particle systems, and all three stay
        // frozen until the thaw ends within 2.8 s.
        Do("wait 3", "press Fire1");
        Assert.All(animals, animal => Assert.True(animal.GetBool("isFrozen") && animal.Triggers["freezeTrigger"] == 1));
        Do("wait 3", "press Fire1");
        Assert.True(Playing("ThawParticles") && Playing("GroupThawParticles"));
        Assert.All(animals, animal => Assert.True(animal.GetBool("isFrozen")));
        Do("wait 2.8");
        Assert.All(animals, animal => Assert.False(animal.GetBool("isFrozen")));
    }

    [Fact]
    public void IceMaterialsAndParticlesSwitchOnValidValues()
    {
        LoadGame(Constants.PRINCESSES_SCENE);
        Renderer animal = Get<Renderer>("IceEffectAnimal");
        // SwitchMaterial accepts 1 and 2; 3 logs "Out of range!" and leaves the material as it
        // was.
        Do("IceEffect SwitchMaterial 2");
        Assert.Equal("Frozen", animal.material.name);
        Do("IceEffect SwitchMaterial 3");
        Assert.Contains("Out of range!", Log.ToString());
        Assert.Equal("Frozen", animal.material.name);
        Do("IceEffect SwitchMaterial 1");
        Assert.Equal("Standard", animal.material.name);

        // Index 1 plays Snow2 alone.
        Do("IceEffect startParticles 1");
        Assert.True(Playing("Snow2") && !Playing("Snow1"));
        Do("IceEffect startAllParticles", "IceEffect StartParticleSwirl");
        Assert.True(Playing("Snow1"));
        Assert.Equal(2, Get<Animator>("IceEffectSwirl").Triggers["spiralUp"]);
        Do("IceEffect stopParticles");
        Assert.False(Playing("Snow1") || Playing("Snow2"));

        Renderer hare = Get<Renderer>("HareMesh");
        // SetMaterial compares with case: "Unfrozen" logs "Invalid String", while "unfrozen" gives
        // the fur material.
        Do("Hare SetMaterial frozen");
        Assert.Equal("HareIce", hare.material.name);
        Do("Hare SetMaterial Unfrozen");
        Assert.Contains("Invalid String", Log.ToString());
        Do("Hare SetMaterial unfrozen");
        Assert.Equal("HareFur", hare.material.name);
    }

    [Fact]
    public void HareChangesStanceWigglesAndFollowsItsCurves()
    {
        LoadGame(Constants.PRINCESSES_SCENE);
        Animator hare = Get<Animator>("Hare");
        bool standing = hare.GetBool("standing");
        float start = Time.time;
        // Frames run until the stance flips, capped at 30 s; the flip must come between 10 and
        // 20.1 s, and each nose or tail wiggle on the way plays exactly one one-shot sound.
        while (hare.GetBool("standing") == standing && Time.time < start + 30f)
        {
            PlayerLoop.Frame();
        }
        Assert.InRange(Time.time - start, 10f, 20.1f);
        Assert.True(hare.Triggers["noseWiggle"] >= 2 && hare.Triggers["TailWiggle"] >= 3);
        Assert.Equal(hare.Triggers["noseWiggle"] + hare.Triggers["TailWiggle"], Get<AudioSource>("Hare").OneShots.Count);

        // These values reach the animator and mesh only after frames have run, hence the waits; a
        // blink of 0.5 becomes blend-shape weight 50, so 0 to 1 is scaled to 0 to 100.
        Do("Hare SetAnimatorValue 0.7", "wait 0.1");
        Assert.Equal(0.7f, hare.GetLayerWeight(hare.GetLayerIndex("Tail")));
        Do("Hare SetLayerOpacity Tail 0.3");
        Assert.Equal(0.3f, hare.GetLayerWeight(hare.GetLayerIndex("Tail")));
        Do("Hare SetFloat blink 0.5", "wait 0.1");
        Assert.Equal(50f, Get<SkinnedMeshRenderer>("HareMesh").GetBlendShapeWeight(0));
    }

    [Fact]
    public void FoodAndSwirlShowAndPlay()
    {
        LoadGame(Constants.PRINCESSES_SCENE);
        Do("Food ActivateSubobject 1");
        Assert.True(Active("FoodItem"));
        Do("Food ActivateSubobject 2");
        Assert.False(Active("FoodItem"));
        Do("Food ActivateSubobject 1", "Food ActivateSubobject 0");
        Assert.False(Active("FoodItem"));
        Do("Food StartEatParticles");
        Assert.True(Playing("EatParticles"));
        Do("Food StopEatParticles");
        Assert.False(Playing("EatParticles"));

        Do("Swirl PlayParticles");
        Assert.True(Playing("Snowflakes1") && Playing("Snowflakes2"));
        Do("Swirl StopParticles");
        Assert.False(Playing("Snowflakes1") || Playing("Snowflakes2"));
    }

    [Fact]
    public void ScreenUtilMeasuresThePhysicalHeight()
    {
        // PlayerLoop.Reset sets Screen.dpi to 0, meaning the device does not tell; the height is
        // then -1 and the phone scene is still chosen.
        Assert.Equal(-1f, ScreenUtil.PhysicalScreenHeightInches());
        Assert.True(ScreenUtil.UsePhoneScene());
        // 352 over 100 gives the expected 3.52 inches, which still counts as a phone, while 3.53
        // no longer does, so 3.52 is the last phone height.
        Do("screen 100 352");
        Assert.Equal(3.52f, ScreenUtil.PhysicalScreenHeightInches());
        Assert.True(ScreenUtil.UsePhoneScene());
        Do("screen 100 353");
        Assert.False(ScreenUtil.UsePhoneScene());
    }
}
