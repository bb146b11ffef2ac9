// The start's scenes, built in code as the Unity scenes would hold them: the objects the scripts
// name, their components and the inspector fields. Art is a blank placeholder.
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Each builder creates its objects through NewObject, so every object is registered with
/// PlayerLoop, has a RectTransform, and becomes the parent of anything made with it as parent.
/// Every cross-reference between scripts is set here.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Each name maps to a builder that PlayerLoop runs to fill that scene. The two game scenes
        // run Game first, so the shared menu, characters and interaction are in PlayerLoop's
        // object list ahead of the scene's own objects.
        PlayerLoop.Register("Loading", Loading);
        PlayerLoop.Register(Constants.MAIN_SCENE, Menu);
        PlayerLoop.Register(Constants.GHOSTBUSTERS_SCENE, () => { Game(); Ghostbusters(); });
        PlayerLoop.Register(Constants.PRINCESSES_SCENE, () => { Game(); Princesses(); });
    }

    public static void Loading()
    {
        GameObject audio = NewObject("Audio");
        audio.AddComponent<DontDestroyOnLoad>();
        SoundFXController sounds = audio.AddComponent<SoundFXController>();
        sounds.ButtonPop = Sound("ButtonPop", audio, 0.4f);
        sounds.TitleScreenSFX = Sound("TitleScreenSFX", audio, 2.5f);
        audio.AddComponent<AudioSource>().playOnAwake = false;
        BackgroundMusicController music = audio.AddComponent<BackgroundMusicController>();
        // A clip's length decides how long AudioSource.isPlaying stays true after Play. For
        // example, 180 seconds of simulated time.
        music.GhostbustersBackgroundMusic = new AudioClip("GhostbustersMusic", 180f);
        music.PrincessesBackgroundMusic = new AudioClip("PrincessesMusic", 180f);
        // The snapshots are made in this order, so the mixer starts at "Default". FindSnapshot
        // returns null for any other name than the two given.
        music.Mixer = new AudioMixer("Mixer", "Default", "Ambience");

        LoadingScreenController loading = Add<LoadingScreenController>("LoadingScreen");
        loading.RootPanel = NewObject("LoadingPanel", loading.gameObject);
        // GameSceneScreen hangs under LoadingPanel, so deactivating the panel also takes it out of
        // the hierarchy.
        loading.GameSceneScreen = NewObject("GameSceneScreen", loading.RootPanel);
    }

    public static void Menu()
    {
        Add<PanelSwitcher>("PanelSwitcher");

        HeaderController header = Add<HeaderController>("Header");
        // The home and back buttons start inactive, and a command can only reach an object that is
        // active in the hierarchy.
        header.HomeButton = NewObject("HomeButton", header.gameObject, false);
        header.ImprintButton = NewObject("ImprintButton", header.gameObject);
        header.BackButton = NewObject("BackButton", header.gameObject, false);
        header.Logo = NewObject("Logo", header.gameObject);

        MainMenuController menu = Add<MainMenuController>("MainMenu");
        menu.HeaderController = header;
        menu.ScreensRoot = NewObject("MainScreens", menu.gameObject);
        // Index 0 is the home screen and index 1 the imprint screen. The imprint screen starts
        // inactive, so the tabs below it stay out of reach until it is shown.
        menu.Screens = new[] { NewObject(Constants.HomeScreen, menu.ScreensRoot), NewObject(Constants.ImprintScreen, menu.ScreensRoot, false) };
        TabContentController tabs = Add<TabContentController>("Tabs", menu.Screens[1]);
        tabs.Buttons = new[] { Tab("Tab1", tabs.gameObject), Tab("Tab2", tabs.gameObject) };
        menu.GhostbustersScreenController = TopicScreens("GhostTopic", Topic.GHOSTBUSTERS, menu);
        menu.PrincessesScreenController = TopicScreens("AnimalTopic", Topic.PRINCESSES, menu);

        ProgressDots dots = Add<ProgressDots>("ProgressDots");
        dots.Panel = (RectTransform)dots.transform;
        dots.NormalDotSprite = Blank("NormalDot");
        dots.ActiveDotSprite = Blank("ActiveDot");
        // The count comes from the ProgressDots component just added, so its own field value
        // decides how many Image children exist. A count of zero or less makes none.
        for (int i = 1; i <= dots.NumDots; i++)
        {
            Add<Image>("Dot" + i, dots.gameObject);
        }
    }

    /// <summary>
    /// A tab's content is built as a sibling under the tab container, not under the tab itself, so
    /// each tab and its content can be switched independently.
    /// </summary>
    static TabButton Tab(string name, GameObject tabs)
    {
        TabButton tab = Add<TabButton>(name, tabs);
        // The inactive tab text is mid grey (0.5 on red, green and blue), and the active one is
        // white.
        tab.DefaultTextColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        tab.ActiveTextColor = Color.white;
        Add<Text>(name + "Text", tab.gameObject);
        tab.TargetContent = NewObject(name + "Content", tabs);
        return tab;
    }

    static TopicMenuController TopicScreens(string name, Topic topic, MainMenuController menu)
    {
        // Both topics use the same child names ("Screens", "NextButton", "NextText" and so on).
        // Only the topic object's name tells them apart.
        TopicMenuController controller = Add<TopicMenuController>(name);
        controller.ScreenTopic = topic;
        controller.MenuController = menu;
        // The screens root starts inactive, so every topic screen, background and button below it
        // is inactive in the hierarchy until the root is switched on.
        GameObject root = controller.ScreensRoot = NewObject("Screens", controller.gameObject, false);
        string[] screens = { Constants.SelectCharacterScreen, Constants.TutorialBrightnessScreen, Constants.TutorialDarknessScreen, Constants.TutorialPlacementScreen };
        // The screens follow the order of the names above: character selection first, then
        // brightness, darkness and placement.
        controller.Screens = screens.Select(screen => NewObject(screen, root)).ToArray();

        BackgroundSwitcher backgrounds = controller.CharacterBackgroundSwitcher = controller.Screens[0].AddComponent<BackgroundSwitcher>();
        backgrounds.DefaultBackground = Blank("DefaultBackground");
        backgrounds.ActiveBackground = Blank("ActiveBackground");
        // The three background images are children of the character selection screen, named
        // Background0 to Background2.
        backgrounds.BackgroundImages = Enumerable.Range(0, 3).Select(i => Add<Image>("Background" + i, controller.Screens[0]).gameObject).ToArray();

        GameObject fade = NewObject("AnimatedBackground", root);
        // The Image is added before FadeImageAlpha on the same object.
        fade.AddComponent<Image>();
        controller.AnimatedBackgroundImage = fade.AddComponent<FadeImageAlpha>();
        controller.AnimatedBackgroundImage.DefaultAlpha = 1f;
        // Alpha runs between 1 at rest and 0.2 when faded.
        controller.AnimatedBackgroundImage.FadeAlpha = 0.2f;

        NextButtonTextSwitcher next = Add<NextButtonTextSwitcher>("NextButton", root);
        next.NextText = NewObject("NextText", next.gameObject);
        next.LetsGoText = NewObject("LetsGoText", next.gameObject);
        controller.NextButton = next.gameObject;
        return controller;
    }

    /// <summary>
    /// What both game scenes hold: the game menu, the session's character and the interaction.
    /// </summary>
    static void Game()
    {
        GameMenuController menu = Add<GameMenuController>("GameMenu");
        menu.MaxPlaceHintOffsetY = 60f;
        // These casts hold because NewObject always gives an object a RectTransform.
        menu.PlaceHint = (RectTransform)NewObject("PlaceHint", menu.gameObject).transform;
        menu.HoloPanel = (RectTransform)NewObject("HoloPanel", menu.gameObject).transform;
        menu.TrapTexture = (RectTransform)NewObject("TrapTexture", menu.gameObject).transform;

        Add<SessionModelController>("SessionModel");
        GameObject characters = NewObject("Characters");
        // GameObject.FindGameObjectWithTag returns the first active object carrying this tag, and
        // only this container gets it.
        characters.tag = "CharacterContainer";
        for (int i = 0; i < 3; i++)
        {
            CharacterModel character = Add<CharacterModel>("Character" + i, characters);
            character.AnimationFSM = character.gameObject.AddComponent<PlayMakerFSM>();
            // Each character carries two PlayMakerFSMs with no states. A
            // GetComponent<PlayMakerFSM> returns the first one, the animation FSM. Events sent to
            // either are only recorded in its Events list.
            character.SoundFSM = character.gameObject.AddComponent<PlayMakerFSM>();
        }

        InteractionController interaction = Add<InteractionController>("Interaction");
        PlayMakerFSM fsm = interaction.GlobalFSM = interaction.gameObject.AddComponent<PlayMakerFSM>();
        GameObject kill = Add<ParticleSystem>("KillParticles", interaction.gameObject).gameObject;
        GameObject spawn = Add<ParticleSystem>("SpawnParticles", interaction.gameObject).gameObject;
        GameObject button = Add<Button>("ActionButton", interaction.gameObject).gameObject;
        // The keys are read from the InteractionController's fields after it was added, so they
        // follow that component's values. SendEvent runs the actions in array order.
        fsm.States[interaction.CharacterKillEvent] = new FsmStateAction[]
        {
            new PlayParticles { ParticleObject = new FsmGameObject { Value = kill } },
            new StopParticles { ParticleObject = new FsmGameObject { Value = spawn } },
            new SetButtonInteractable { Button = new FsmGameObject { Value = button }, Interactable = false },
        };
        // The spawn state uses the same three objects as the kill state with the particle roles
        // swapped, and it sets the button back to interactable.
        fsm.States[interaction.CharacterSpawnEvent] = new FsmStateAction[]
        {
            new PlayParticles { ParticleObject = new FsmGameObject { Value = spawn } },
            new StopParticles { ParticleObject = new FsmGameObject { Value = kill } },
            new SetButtonInteractable { Button = new FsmGameObject { Value = button }, Interactable = true },
        };
    }

    static void Ghostbusters()
    {
        CanvasSwitcher canvases = Add<CanvasSwitcher>("Canvases");
        canvases.tutorial = Add<Canvas>("TutorialCanvas", canvases.gameObject);
        canvases.application = Add<Canvas>("ApplicationCanvas", canvases.gameObject);
        // The trap text animator hangs under the application canvas rather than beside it.
        canvases.trapTextAnimator = Add<Animator>("TrapText", canvases.application.gameObject);

        HologramController hologram = Add<HologramController>("Hologram");
        hologram.Items = Enumerable.Range(1, 3).Select(i => NewObject("Item" + i, hologram.gameObject)).ToArray();

        BurnieEyeController burnie = Add<BurnieEyeController>("Burnie");
        burnie.burnieAniControl = burnie.gameObject.AddComponent<Animator>();

        GameObject skelter = NewObject("Skelter");
        skelter.AddComponent<Animator>();
        SkelterGlowCurve glow = skelter.AddComponent<SkelterGlowCurve>();
        glow.helterSkelterGhost = NewObject("Ghost", skelter);
        glow.helterSkelterGhost.AddComponent<Renderer>().material = new Material("GhostGlow");

        GameObject effects = NewObject("Effects");
        // The same array instance goes to both TriggerParticles and PlayParticle, so both see the
        // same two systems.
        ParticleSystem[] particles = Enumerable.Range(0, 2).Select(i => Add<ParticleSystem>("Particles" + i, effects)).ToArray();
        effects.AddComponent<TriggerParticles>().particles = particles;
        effects.AddComponent<PlayParticle>().particles = particles;
        effects.AddComponent<TriggerState>().anim = effects.AddComponent<Animator>();
    }

    static void Princesses()
    {
        AnimalsFreezeManager animals = Add<AnimalsFreezeManager>("Animals");
        animals.animals = Enumerable.Range(1, 4).Select(i => NewObject("Animal" + i, animals.gameObject)).ToArray();
        // The animators are made from the animals array in order, so animalAnimators[i] belongs to
        // animals[i].
        animals.animalAnimators = animals.animals.Select(animal => animal.AddComponent<Animator>()).ToArray();
        animals.freezeParticles = new[] { Add<ParticleSystem>("FreezeSparkles", animals.gameObject), Add<ParticleSystem>("FreezeFog", animals.gameObject) };
        // Index 1 of freezeParticles is FreezeFog, the second system created on the line above.
        animals.freezeFogNumberInArray = 1;
        animals.frozenParticleSwirl = Add<Animator>("FreezeSwirl", animals.gameObject);
        animals.unfreezeParticles = new[] { Add<ParticleSystem>("UnfreezeParticles", animals.gameObject) };

        AnimationTrigerIce ice = Add<AnimationTrigerIce>("IceAnimal");
        ice.animalAnim = ice.gameObject.AddComponent<Animator>();
        ice.thawParticles = new[] { Add<ParticleSystem>("ThawParticles", ice.gameObject) };

        AnimationTrigerIce_Multiple group = Add<AnimationTrigerIce_Multiple>("IceGroup");
        group.animalAnims = new[] { Add<Animator>("GroupAnimal1", group.gameObject), Add<Animator>("GroupAnimal2", group.gameObject) };
        group.thawParticles = new[] { Add<ParticleSystem>("GroupThawParticles", group.gameObject) };

        AnimalsIceEffect_A effect = Add<AnimalsIceEffect_A>("IceEffect");
        effect.standardMaterialInt1 = new Material("Standard");
        effect.frozenMaterialInt2 = new Material("Frozen");
        effect.animal = NewObject("IceEffectAnimal", effect.gameObject);
        // The renderer starts with the very Material instance held in standardMaterialInt1.
        effect.animal.AddComponent<Renderer>().material = effect.standardMaterialInt1;
        effect.frozenParticles = new[] { Add<ParticleSystem>("Snow1", effect.gameObject), Add<ParticleSystem>("Snow2", effect.gameObject) };
        effect.frozenParticleSwirl = Add<Animator>("IceEffectSwirl", effect.gameObject);

        GameObject hare = NewObject("Hare");
        // Adding "Tail" after "Base Layer" gives it index 1. Its weight reads 0 until set, and
        // SetLayerWeight ignores indices outside the layer list.
        hare.AddComponent<Animator>().Layers.Add("Tail");
        hare.AddComponent<SchneehaseStatechanger>();
        SchneehasenWiggles wiggles = hare.AddComponent<SchneehasenWiggles>();
        wiggles.noseWiggleAudioClip = new AudioClip("NoseWiggle", 0.5f);
        wiggles.tailWiggleAudioClip = new AudioClip("TailWiggle", 0.5f);
        hare.AddComponent<AnimLayerOpacity>();
        hare.AddComponent<BlinkByAnimCurve>();
        SwitchFrozenMaterial hareMaterial = hare.AddComponent<SwitchFrozenMaterial>();
        hareMaterial.unfrozenMaterial = new Material("HareFur");
        hareMaterial.frozenMaterial = new Material("HareIce");
        // The mesh is a child of Hare, so a GetComponentInChildren<SkinnedMeshRenderer> on Hare
        // finds it while the mesh is active. It starts with the same instance as unfrozenMaterial.
        Add<SkinnedMeshRenderer>("HareMesh", hare).material = hareMaterial.unfrozenMaterial;

        ActivateFoodItem food = Add<ActivateFoodItem>("Food");
        // The food item starts inactive. Calling SetActive(true) on it outside building enables it
        // through PlayerLoop if its parent is active.
        food.activeObject = NewObject("FoodItem", food.gameObject, false);
        food.eatParticles = Add<ParticleSystem>("EatParticles", food.gameObject);

        SwirlParticlePlay swirl = Add<SwirlParticlePlay>("Swirl");
        swirl.snowflakes = new[] { Add<ParticleSystem>("Snowflakes1", swirl.gameObject), Add<ParticleSystem>("Snowflakes2", swirl.gameObject) };
    }

    static GameObject NewObject(string name, GameObject parent = null, bool active = true)
    {
        // The constructor adds the object to PlayerLoop's object list at once, so objects appear
        // there in creation order.
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.transform.SetParent(parent?.transform);
        // New objects start active, so only false changes anything here. Children made later under
        // an inactive object are inactive in the hierarchy.
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // AddComponent only runs the lifecycle calls for a MonoBehaviour when PlayerLoop.building
        // is false and the object is active in the hierarchy.
        return NewObject(name, parent).AddComponent<T>();
    }

    static AudioSource Sound(string name, GameObject parent, float length)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        source.playOnAwake = false;
        source.clip = new AudioClip(name, length);
        return source;
    }

    static Sprite Blank(string name)
    {
        // A sprite carries nothing but its name, which the text view shows for an Image's override
        // sprite.
        return new Sprite { name = name };
    }
}
