// Stand-in for the Unity engine (not Unity's code): the host's side. It registers scene builders,
// loads scenes, runs frames with Unity's lifecycle order, holds the player's input for a frame and
// prints a text view of every loaded object, which stands in for the renderer and the speakers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 30f;

        /// <summary>
        /// Where Debug.Log, print and the scene loads write their lines.
        /// </summary>
        public static TextWriter Output = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Audio.AudioMixer> mixers = new List<Audio.AudioMixer>();
        internal static bool building;
        internal static int frame;
        internal static HashSet<string> held = new HashSet<string>();

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour owner, float due, Action run)> timers = new List<(MonoBehaviour, float, Action)>();
        static HashSet<string> pressed = new HashSet<string>();
        static string pendingScene;

        public static void Register(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>
        /// Replaces the loaded scene now: the old scene's components get OnDestroy, except objects
        /// kept by DontDestroyOnLoad and their children; the new scene is built, then Awake and
        /// OnEnable run on every component of its active objects.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pendingScene = null;
            foreach (GameObject gone in objects.Where(o => !Kept(o)).ToList())
            {
                objects.Remove(gone);
                foreach (MonoBehaviour behaviour in gone.GetComponents<MonoBehaviour>())
                {
                    behaviour.destroyed = true;
                    if (behaviour.awoken)
                    {
                        Call(behaviour, "OnDestroy", new object[0]);
                    }
                }
            }
            timers.RemoveAll(timer => timer.owner.destroyed);
            int first = objects.Count;
            building = true;
            scenes[sceneName]();
            building = false;
            Output.WriteLine("Scene loaded: " + sceneName);
            foreach (GameObject gameObject in objects.Skip(first).ToList())
            {
                foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
                {
                    // Objects that an earlier Awake turned on are already awake; those it turned
                    // off wait for their activation.
                    if (!behaviour.awoken && gameObject.activeInHierarchy)
                    {
                        Enable(behaviour);
                    }
                }
            }
        }

        internal static void RequestLoad(string sceneName)
        {
            pendingScene = sceneName;
        }

        /// <summary>
        /// One frame: a requested scene load, the clock, the input pressed for this frame, Start on
        /// behaviours not started yet, Update, then the Invokes and coroutines that are due.
        /// </summary>
        public static void Frame()
        {
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
            frame++;
            held = pressed;
            pressed = new HashSet<string>();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                if (Runs(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", new object[0]);
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                if (Runs(behaviour))
                {
                    Call(behaviour, "Update", new object[0]);
                }
            }
            foreach (var timer in timers.Where(t => t.due <= Time.time + 0.0001f).ToList())
            {
                timers.Remove(timer);
                if (!timer.owner.destroyed)
                {
                    timer.run();
                }
            }
            held.Clear();
        }

        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds - 0.0001f; Time.time < end;)
            {
                Frame();
            }
        }

        /// <summary>
        /// Holds a key ("1" to "4") or a button ("Fire1") down during the next frame.
        /// </summary>
        public static void Press(string keyOrButton)
        {
            pressed.Add(keyOrButton);
        }

        /// <summary>
        /// Unloads everything and clears the clock, the input, the timers, the message listeners
        /// and the device settings, as a fresh start of the player.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            mixers.Clear();
            timers.Clear();
            scenes.Clear();
            pressed.Clear();
            held.Clear();
            pendingScene = null;
            frame = 0;
            Screen.dpi = 0f;
            Screen.sleepTimeout = -2;
            Display.main.renderingHeight = Screen.height;
            CodeControl.Message.RemoveAllListeners();
        }

        /// <summary>
        /// The first loaded object of that name that is active, else the first inactive one.
        /// </summary>
        public static GameObject Find(string name)
        {
            List<GameObject> named = objects.Where(o => o.name == name).ToList();
            return named.FirstOrDefault(o => o.activeInHierarchy) ?? named.FirstOrDefault();
        }

        /// <summary>
        /// Every loaded object, indented under its parent, with its active flag, its position and
        /// scale where they differ from the default, and one line a component; then the audio
        /// mixers with their snapshots.
        /// </summary>
        public static string View()
        {
            StringBuilder view = new StringBuilder();
            foreach (GameObject root in objects.Where(o => o.transform.parent == null))
            {
                Describe(root, "", view);
            }
            mixers.ForEach(mixer => view.Append("AudioMixer ").AppendLine(mixer.ToString()));
            return view.ToString();
        }

        static void Describe(GameObject gameObject, string indent, StringBuilder view)
        {
            Transform transform = gameObject.transform;
            view.Append(indent).Append(gameObject.name).Append(gameObject.activeSelf ? " [on]" : " [off]");
            if (transform.localPosition != new Vector3())
            {
                view.Append(" position ").Append(transform.localPosition);
            }
            if (transform.localScale != new Vector3(1f, 1f, 1f))
            {
                view.Append(" scale ").Append(transform.localScale);
            }
            view.AppendLine();
            foreach (Component component in gameObject.components.Where(c => !(c is Transform)))
            {
                view.Append(indent).Append("  - ").AppendLine(component.ToString());
            }
            foreach (Transform child in transform.children)
            {
                Describe(child.gameObject, indent + "  ", view);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Whether a behaviour gets Start and Update: awake, enabled, not destroyed, on an active
        /// object.
        /// </summary>
        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.awoken && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Awake the first time, then OnEnable, on every behaviour of an object that has just become
        /// active and of its active descendants.
        /// </summary>
        internal static void Enable(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
            {
                Enable(behaviour);
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Enable(child.gameObject);
                }
            }
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake", new object[0]);
            }
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
            {
                Call(behaviour, "OnEnable", new object[0]);
            }
        }

        internal static void Schedule(MonoBehaviour owner, float due, Action run)
        {
            timers.Add((owner, due, run));
        }

        /// <summary>
        /// Calls a method by name, public or not, declared on the object's class or a base class,
        /// taking as many arguments as given; nothing when there is none. An exception is logged,
        /// as Unity does, and the game goes on.
        /// </summary>
        internal static void Call(object target, string methodName, object[] args)
        {
            try
            {
                FindMethod(target.GetType(), methodName, parameters => parameters.Length == args.Length)?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        /// <summary>
        /// The method of that name, public or not, on the class or its nearest base class, whose
        /// parameters fit.
        /// </summary>
        public static MethodInfo FindMethod(Type type, string methodName, Func<ParameterInfo[], bool> fits)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == methodName && fits(m.GetParameters()));
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        static bool Kept(GameObject gameObject)
        {
            for (Transform t = gameObject.transform; t != null; t = t.parent)
            {
                if (t.gameObject.keepOnLoad)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
