// Stand-in for the Unity engine (not Unity's code): the built-in components and assets the scripts
// use. They keep their state and show it in the text view instead of animating, rendering or
// playing sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();

        /// <summary>
        /// How often each trigger was set.
        /// </summary>
        public readonly Dictionary<string, int> Triggers = new Dictionary<string, int>();

        /// <summary>
        /// The layer names, as the animator controller has them; the host adds its own.
        /// </summary>
        public readonly List<string> Layers = new List<string> { "Base Layer" };

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetTrigger(string name) => Triggers[name] = Triggers.GetValueOrDefault(name) + 1;
        public int GetLayerIndex(string layerName) => Layers.IndexOf(layerName);
        public float GetLayerWeight(int layerIndex) => layerWeights.GetValueOrDefault(layerIndex, layerIndex == 0 ? 1f : 0f);

        public void SetLayerWeight(int layerIndex, float weight)
        {
            if (layerIndex >= 0 && layerIndex < Layers.Count)
            {
                layerWeights[layerIndex] = weight;
            }
        }

        public override string ToString()
        {
            return "Animator" + List(bools) + List(floats) + List(Triggers)
                + List(Layers.Skip(1).ToDictionary(layer => layer, layer => GetLayerWeight(GetLayerIndex(layer))));
        }

        static string List<T>(Dictionary<string, T> values)
        {
            return string.Concat(values.Select(pair => " " + pair.Key + "=" + pair.Value));
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// With children, the particle systems below this one play too.
        /// </summary>
        public void Play(bool withChildren = true) => SetPlaying(true, withChildren);

        public void Stop(bool withChildren = true) => SetPlaying(false, withChildren);

        void SetPlaying(bool playing, bool withChildren)
        {
            foreach (ParticleSystem system in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
            {
                system.isPlaying = playing;
            }
        }

        public override string ToString() => "ParticleSystem " + (isPlaying ? "playing" : "stopped");
    }

    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        float startTime;
        AudioClip playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;

        /// <summary>
        /// The clips played with PlayOneShot, in order.
        /// </summary>
        public readonly List<AudioClip> OneShots = new List<AudioClip>();

        /// <summary>
        /// True until the clip's length has passed since Play.
        /// </summary>
        public bool isPlaying => playing != null && Time.time - startTime < playing.length;

        /// <summary>
        /// Seconds since the clip started.
        /// </summary>
        public float time => isPlaying ? Time.time - startTime : 0f;

        public void Play()
        {
            playing = clip;
            startTime = Time.time;
        }

        public void PlayOneShot(AudioClip clip) => OneShots.Add(clip);

        public override string ToString()
        {
            return "AudioSource " + (clip?.name ?? "no clip") + (isPlaying ? " playing" : " silent") + (OneShots.Count > 0 ? " " + OneShots.Count + " one-shots, last " + OneShots.Last()?.name : "");
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(string name)
        {
            this.name = name;
        }

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.GetValueOrDefault(name);

        public override string ToString() => name + string.Concat(colors.Select(pair => " " + pair.Key + "=" + pair.Value));
    }

    public class Renderer : Component
    {
        public Material material { get; set; }

        public override string ToString() => GetType().Name + " " + material;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();

        public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
        public float GetBlendShapeWeight(int index) => weights.GetValueOrDefault(index);

        public override string ToString() => base.ToString() + string.Concat(weights.Select(pair => " shape" + pair.Key + "=" + pair.Value));
    }

    /// <summary>
    /// Art is a blank placeholder: a sprite is only its name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class Canvas : Behaviour
    {
        public override string ToString() => "Canvas " + (enabled ? "enabled" : "disabled");
    }
}
