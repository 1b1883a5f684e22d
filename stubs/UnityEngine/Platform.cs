// Stand-in for the Unity engine's platform services (a host program, not rebuilt here): time,
// input from the host, PlayerPrefs in memory (the host may load and save them in a file), the log,
// OnGUI, device settings, and Social as a sign-in stand-in (no game service: the local user signs
// in and scores are kept here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frame;
        internal static double now;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get { return 1f / 60f; } }
    }

    public enum KeyCode
    {
        None,
        Return,
        Escape,
        Space,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    /// <summary>Keys come from the host (Host.Press, Hold, Release).</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pendingUp = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> taps = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        /// <summary>Horizontal is -1, 0 or 1 from the arrow keys.</summary>
        public static float GetAxis(string axisName)
        {
            if (axisName != "Horizontal")
                return 0;
            return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
        }

        /// <summary>Jump is Space.</summary>
        public static bool GetButton(string buttonName)
        {
            return buttonName == "Jump" && GetKey(KeyCode.Space);
        }

        internal static void BeginFrame()
        {
            down.Clear();
            foreach (KeyCode key in pendingDown)
                if (held.Add(key))
                    down.Add(key);
            held.ExceptWith(pendingUp);
            pendingDown.Clear();
            pendingUp.Clear();
        }

        // A pressed key is let go after the one frame.
        internal static void EndFrame()
        {
            pendingUp.UnionWith(taps);
            taps.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            pendingDown.Clear();
            pendingUp.Clear();
            taps.Clear();
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            s_Values[key] = value;
        }

        public static void DeleteAll()
        {
            s_Values.Clear();
        }

        /// <summary>Host side: adds the prefs a file keeps, "key, int or string, value" tab-separated a line, if it exists.</summary>
        public static void Load(string path)
        {
            if (File.Exists(path))
                foreach (string[] entry in File.ReadAllLines(path).Select(line => line.Split('\t')))
                    s_Values[entry[0]] = entry[1] == "int" ? int.Parse(entry[2]) : (object)entry[2];
        }

        /// <summary>Host side: writes every pref to the file, as Load reads it.</summary>
        public static void Save(string path)
        {
            File.WriteAllLines(path, s_Values.Select(pref => pref.Key + "\t" + (pref.Value is int ? "int" : "string") + "\t" + pref.Value));
        }
    }

    /// <summary>Lines go to the console; a run of one repeated line is printed once with its count.</summary>
    public static class Debug
    {
        public static void Log(object message) { Host.Print(message + ""); }
        public static void LogWarning(object message) { Host.Print("Warning: " + message); }
        public static void LogError(object message) { Host.Print("Error: " + message); }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    /// <summary>Immediate-mode GUI: a button is true on the frame the host pressed its caption.</summary>
    public static class GUI
    {
        internal static string pressed;

        /// <summary>Host side: the text of the last label drawn.</summary>
        public static string lastLabel { get; private set; }

        public static bool Button(Rect position, string text)
        {
            return text == pressed;
        }

        public static void Label(Rect position, string text)
        {
            lastLabel = text;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            lastLabel = text;
        }

        internal static void Reset()
        {
            pressed = null;
            lastLabel = null;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Handheld
    {
        /// <summary>Host side: how often the device vibrated.</summary>
        public static int vibrations;

        public static void Vibrate()
        {
            vibrations++;
            Debug.Log("Handheld: vibrate");
        }
    }

    public class AsyncOperation : YieldInstruction
    {
    }

    public class LocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Social: local user signed in");
            callback(true);
        }
    }

    public static class Social
    {
        /// <summary>Host side: each board's reported scores.</summary>
        public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public static LocalUser localUser { get; private set; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.ContainsKey(board))
                scores[board] = new List<long>();
            scores[board].Add(score);
            Debug.Log("Social: score " + score + " reported to " + board);
            callback(true);
        }

        internal static void Reset()
        {
            scores.Clear();
            localUser = new LocalUser();
        }
    }
}
