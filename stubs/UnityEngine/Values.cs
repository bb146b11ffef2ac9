// Stand-in for the Unity engine (not Unity's code): values, the clock, input, logging, the device
// and the inspector attributes, with Unity's names and shapes.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }

        /// <summary>
        /// Components are compared exactly here, unlike Unity, whose == also treats vectors that
        /// differ by less than about 1e-5 as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f, 1f);

        public static Color operator *(Color color, float factor)
        {
            return new Color(color.r * factor, color.g * factor, color.b * factor, color.a * factor);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static float InverseLerp(float a, float b, float value) => a == b ? 0f : Math.Clamp((value - a) / (b - a), 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;

        /// <summary>
        /// A value between the two bounds, given in either order.
        /// </summary>
        public static float Range(float a, float b) => a + (b - a) * (float)random.NextDouble();
    }

    public static class Time
    {
        /// <summary>
        /// The clock advances a fixed 1/30 s per PlayerLoop frame and stands still between frames,
        /// unlike Unity, where it follows the real length of each frame.
        /// </summary>
        public static float time => PlayerLoop.frame * PlayerLoop.FrameTime;
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) => PlayerLoop.held.Contains(name);

        /// <summary>
        /// Any name counts as a button here, unlike Unity, which throws an ArgumentException for a
        /// button not set up in the Input Manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => PlayerLoop.held.Contains(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => PlayerLoop.Output.WriteLine(message);

        public static void LogError(object message) => PlayerLoop.Output.WriteLine("Error: " + message);
    }

    public static class Screen
    {
        /// <summary>
        /// 0 when the device does not tell.
        /// </summary>
        public static float dpi { get; set; }
        public static int sleepTimeout { get; set; } = -2;
        /// <summary>
        /// Width and height can be set here, unlike Unity, where both are read-only and come from
        /// the device.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Display
    {
        public static Display main { get; } = new Display();

        public int renderingHeight { get; set; } = Screen.height;
    }

    public static class Application
    {
        /// <summary>
        /// This is a player, not the editor.
        /// </summary>
        public static bool isEditor => false;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class AnimationEvent
    {
        public string stringParameter;
        public float floatParameter;
    }

    public class AnimationCurve
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
