// Stand-in for the rest of the Unity engine that the game calls: time, input, screen, camera,
// PlayerPrefs, log, application, audio (a line printed for the speaker), sprites and animators.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class AsyncOperation
    {
    }

    public static class Time
    {
        /// <summary>
        /// Game time runs at 60 frames a second.
        /// </summary>
        public static float deltaTime
        {
            // Unity measures each frame's real interval; here the value is fixed, however long a
            // frame really takes.
            get { return 1f / 60; }
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static Logger logger = new Logger();

        public static void Log(object message)
        {
            if (logger.logEnabled)
            {
                Console.WriteLine(message);
            }
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool multiTouchEnabled;

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        /// <summary>
        /// Unity applies a new resolution only when the current frame ends and uses the fullscreen
        /// flag; this stub changes width and height at once and ignores fullscreen.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Unity gives the first enabled camera tagged MainCamera; this stub gives whatever
            // camera the object search finds, with no tag check.
            get { return Object.FindObjectOfType(typeof(Camera)) as Camera; }
        }

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }
    }

    /// <summary>
    /// Kept in a file beside the program, so saved values outlive the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                    {
                        string[] pair = line.Split('\t', 2);
                        values[pair[0]] = pair[1];
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out string v) ? v : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
        }

        /// <summary>
        /// Forgets what was not saved, as a new start of the program does.
        /// </summary>
        internal static void Reload()
        {
            values = null;
        }
    }

    public static class Application
    {
        /// <summary>
        /// The player ends when this is raised.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            PlayerPrefs.Save();
            quitting?.Invoke();
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// The speaker is a printed line when a source starts or stops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + name + " plays");
        }

        public void Stop()
        {
            if (isPlaying)
            {
                isPlaying = false;
                Console.WriteLine("sound: " + name + " stops");
            }
        }
    }

    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
        public string currentState { get; private set; }

        public void Play(string stateName)
        {
            currentState = stateName;
        }
    }
}
