// A plain stand-in for the Unity engine, which can't be had here: time, input, log, sound,
// preferences, sprites and the attributes that src/ uses. There is no sound device or renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.02f; }
        }

        public static float fixedDeltaTime
        {
            get { return 0.02f; }
        }
    }

    /// <summary>
    /// The host sets the input: an axis value that stays until changed, or a button pressed for one
    /// frame.
    /// </summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string axisName)
        {
            axes.TryGetValue(axisName, out float value);
            return value;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return pressed.Contains(buttonName);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void Press(string buttonName)
        {
            pressed.Add(buttonName);
        }

        internal static void Clear()
        {
            axes.Clear();
            pressed.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    /// <summary>
    /// No sound device: Play counts its plays.
    /// </summary>
    public class AudioSource : Component
    {
        public int plays;

        public void Play()
        {
            plays++;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static void SetFloat(string key, float value)
        {
            floats[key] = value;
        }

        public static float GetFloat(string key)
        {
            floats.TryGetValue(key, out float value);
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
    }
}
