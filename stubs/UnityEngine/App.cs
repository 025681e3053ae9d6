// Part of the Unity engine stand-in: Application, Screen, PlayerPrefs (in memory), Debug (stderr), SystemInfo and their enums.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7,
        IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Russian = 30, Unknown = 42 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>A desktop player (not Android, not a web player, not the editor).</summary>
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        /// <summary>
        /// Fixed, unlike Unity, which reports the device's real connection.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>From the LANG environment variable: fr, de, ru, zh; anything else is English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string l = (Environment.GetEnvironmentVariable("LANG") ?? "").ToLowerInvariant();
                if (l.StartsWith("fr")) return SystemLanguage.French;
                if (l.StartsWith("de")) return SystemLanguage.German;
                if (l.StartsWith("ru")) return SystemLanguage.Russian;
                if (l.StartsWith("zh")) return SystemLanguage.Chinese;
                return SystemLanguage.English;
            }
        }

        /// <summary>
        /// Only prints the address, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL " + url);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size, unlike Unity, which reports the real screen or window size.
        /// </summary>
        public static int width => 1024;
        public static int height => 768;
    }

    /// <summary>In-memory key/value store; keys are case-sensitive.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => store.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue) => store.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => store[key] = value;
        public static void SetString(string key, string value) => store[key] = value;
        /// <summary>
        /// Writes nothing, unlike Unity, which saves prefs to disk; values here last only while the
        /// process runs.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() => store.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { uint h = 2166136261; foreach (char c in Environment.MachineName) h = (h ^ c) * 16777619; return "standin-" + h.ToString("x8"); }
        }
    }
}
