// Stand-in for the Unity engine: the application, screen, log, sound and animation members that the
// menu uses. Opening a URL, playing a sound and quitting each print one line.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        Unknown
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>Read from the machine's UI culture.</summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.Name switch
        {
            "zh-TW" or "zh-HK" or "zh-MO" => SystemLanguage.ChineseTraditional,
            string name when name.StartsWith("zh-Hant") => SystemLanguage.ChineseTraditional,
            string name when name.StartsWith("zh") => SystemLanguage.ChineseSimplified,
            string name when name.StartsWith("en") => SystemLanguage.English,
            _ => SystemLanguage.Unknown
        };

        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        /// <summary>Saves PlayerPrefs, as Unity does on quitting.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Console.WriteLine("Application.Quit");
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void Play() => Console.WriteLine("Sound: " + gameObject.name + (mute ? " (muted)" : ""));
    }

    public class AnimationState
    {
        public float speed = 1, time, length;
    }

    /// <summary>Holds the clips that the scene gives it; playing changes nothing that is shown.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The scene's part: a clip of that length under that name.</summary>
        public void AddClip(string name, float length) => states[name] = new AnimationState { length = length };

        public AnimationState this[string name] => states.GetValueOrDefault(name);

        public bool Play(string name) => states.ContainsKey(name);
    }
}
