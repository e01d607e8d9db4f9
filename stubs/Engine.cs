// Stand-in for the Unity engine's services (time, input, screen, log, application, PlayerPrefs)
// and its built-in components (audio, animator, camera, renderer, colliders): only what the game's
// scripts and the example's host call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        // A fixed frame of 1/60 s, scaled by the time scale as the frame begins.
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { A, D, Escape }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // Set by the host.
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        // Set by the host: GetKeyDown holds only on the frame that follows a press.
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else if (held.Add(key)) pressed.Add(key);
        }

        internal static void EndFrame() => pressed.Clear();
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        // The last lines logged; never written to standard output.
        public static readonly Queue<string> log = new Queue<string>();

        public static void Log(object message)
        {
            log.Enqueue(Convert.ToString(message, CultureInfo.InvariantCulture));
            // Keeps only the last 1000 lines, whereas Unity writes each line to its console and
            // log file.
            if (log.Count > 1000) log.Dequeue();
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static int loadedLevel => SceneManager.loadedLevel;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void Quit() => quitting?.Invoke();
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (var line in File.ReadAllLines(FilePath))
                        {
                            var eq = line.IndexOf('=');
                            if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
                        }
                }
                return prefs;
            }
        }

        public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : 0;
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        /// <summary>
        /// Every set rewrites the whole file at once, whereas Unity keeps changes in memory and
        /// writes them on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            Prefs[key] = value;
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, whereas Unity's AudioSource reports false again when its
        /// clip has finished.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Material : Object
    {
        public Color color;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    // An axis-aligned box of the given size around its object's position.
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Rotation and scale are ignored here, whereas Unity's BoxCollider turns and scales with
        /// its transform. Because the comparison is strict, boxes that only touch do not count as
        /// overlapping.
        /// </summary>
        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}
