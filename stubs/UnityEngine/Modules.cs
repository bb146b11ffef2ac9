// Stand-in for the Unity engine (not Unity's code): the UI components, the audio mixer and the
// scene manager that the scripts use.
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite overrideSprite { get; set; }
        public Color color { get; set; } = Color.white;

        public override string ToString() => "Image " + (overrideSprite?.name ?? "no sprite") + " " + color;
    }

    public class Text : Behaviour
    {
        public Color color { get; set; } = Color.white;

        public override string ToString() => "Text " + color;
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;

        public override string ToString() => "Button " + (interactable ? "interactable" : "not interactable");
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly AudioMixerSnapshot[] snapshots;

        /// <summary>
        /// The snapshot the mixer is at or fading to.
        /// </summary>
        public AudioMixerSnapshot current { get; internal set; }

        public AudioMixer(string name, params string[] snapshotNames)
        {
            this.name = name;
            snapshots = snapshotNames.Select(snapshot => new AudioMixerSnapshot(this, snapshot)).ToArray();
            current = snapshots.FirstOrDefault();
            PlayerLoop.mixers.Add(this);
        }

        public AudioMixerSnapshot FindSnapshot(string name) => snapshots.FirstOrDefault(snapshot => snapshot.name == name);

        public override string ToString() => name + " at " + current?.name;
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; }

        internal AudioMixerSnapshot(AudioMixer mixer, string name)
        {
            audioMixer = mixer;
            this.name = name;
        }

        public void TransitionTo(float timeToReach) => audioMixer.current = this;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene replaces the loaded one at the next frame.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => PlayerLoop.RequestLoad(sceneName);
    }
}
