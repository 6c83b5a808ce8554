// Stand-in for the Unity player: its loop (Awake, OnEnable, Start, Update, coroutines), scene
// loading, trigger contacts, key presses and PlayerPrefs, plus the small static classes the game
// calls (Time, Input, Debug, Application, Handheld). What a player would see or hear is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances real time by exactly 0.02 s, unlike Unity, where frame length
        /// varies.
        /// </summary>
        public const float frameTime = 0.02f;
        public static TextWriter output = Console.Out;
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyCode> keysDown = new List<KeyCode>();
        internal static bool building;
        internal static int activeScene = -1, pendingScene = -1, frame;
        internal static double time, realTime;
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();

        public static void Say(string what)
        {
            if (!building)
                output.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0,7:F2}] {1}", realTime, what));
        }

        /// <summary>Ends everything, as quitting the player does, and reads PlayerPrefs again.</summary>
        public static void Reset(string prefsPath)
        {
            building = true;
            objects.ToList().ForEach(Destroy);
            coroutines.Clear();
            toStart.Clear();
            keysDown.Clear();
            time = realTime = 0;
            frame = 0;
            activeScene = pendingScene = -1;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            RenderSettings.skybox = null;
            building = false;
            PlayerPrefs.Load(prefsPath);
        }

        public static GameObject Find(string name)
        {
            return objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
        }

        public static IEnumerable<Component> ActiveComponents()
        {
            return objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList())
                .Where(c => !(c is Behaviour b) || b.enabled);
        }

        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            realTime += frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            frame++;
            while (toStart.Count > 0)
            {
                MonoBehaviour b = toStart[0];
                toStart.RemoveAt(0);
                if (b.live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (Component c in ActiveComponents().ToList())
                if (c is MonoBehaviour b && b.started && b.live)
                    Send(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && frame >= c.dueFrame && time >= c.dueTime - 1e-6)
                    Step(c);
            coroutines.RemoveAll(c => c.done);
            keysDown.Clear();
            if (pendingScene >= 0)
                LoadNow();
        }

        public static void LoadNow()
        {
            int index = pendingScene;
            pendingScene = -1;
            objects.Where(g => !g.transform.root.gameObject.keep).ToList().ForEach(Destroy);
            activeScene = index;
            Say("scene " + index + " loaded");
            int first = objects.Count;
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToList())
                        if (c is MonoBehaviour b)
                            Wake(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                Send(b, "OnEnable");
                if (!b.started)
                    toStart.Add(b);
            }
        }

        internal static void Deactivate(Component c)
        {
            if (c is MonoBehaviour b && b.live)
            {
                b.live = false;
                b.StopAllCoroutines();
                Send(b, "OnDisable");
            }
        }

        internal static void Propagate(GameObject g, bool on)
        {
            foreach (Component c in g.components.ToList())
            {
                if (on && c is MonoBehaviour b)
                    Wake(b);
                else if (!on)
                    Deactivate(c);
            }
            for (int i = 0; i < g.transform.childCount; i++)
                if (g.transform.GetChild(i).gameObject.activeSelf)
                    Propagate(g.transform.GetChild(i).gameObject, on);
        }

        internal static void Destroy(GameObject g)
        {
            if (!g)
                return;
            for (int i = g.transform.childCount - 1; i >= 0; i--)
                Destroy(g.transform.GetChild(i).gameObject);
            g.components.ForEach(Deactivate);
            g.components.ForEach(c => c.destroyed = true);
            g.transform.SetParent(null);
            g.destroyed = true;
            objects.Remove(g);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Say("error: coroutine couldn't be started because " + owner.name + " is inactive");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Say("error: " + e.Message); more = false; }
            if (!more)
            {
                c.done = true;
                return;
            }
            if (c.routine.Current is WaitForSeconds w)
                c.dueTime = time + w.seconds;
            else
                c.dueFrame = frame + 1;
        }

        /// <summary>Sends a trigger contact to the live behaviours of an active object with an enabled collider.</summary>
        public static string SendTrigger(GameObject target, string message, Collider other)
        {
            if (!target || !target.activeInHierarchy)
                return "it is not in the scene";
            Collider box = target.GetComponent<Collider>();
            if (box && !box.enabled)
                return "its collider is off";
            foreach (Component c in target.components.ToList())
                if (c is MonoBehaviour b && b.live)
                    Send(b, message, other);
            return null;
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length)
                return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Say("error: " + b.GetType().Name + "." + message + ": " + e.InnerException.Message); }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        static float scale = 1;

        /// <summary>
        /// This is a writable field set by Engine.Frame, whereas Unity's Time.deltaTime is
        /// read-only.
        /// </summary>
        public static float deltaTime;
        public static float time { get { return (float)Engine.time; } }

        public static float timeScale
        {
            get { return scale; }
            set
            {
                // Printing on a change is this stub's own behaviour; Unity's setter prints
                // nothing.
                if (scale != value)
                    Engine.Say("time scale " + value.ToString(CultureInfo.InvariantCulture));
                scale = value;
            }
        }
    }

    /// <summary>
    /// Only Escape is defined, unlike Unity's KeyCode, which names every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Say("log: " + message); }
    }

    public static class Application
    {
        /// <summary>
        /// Only prints the address, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Engine.Say("open url " + url); }
    }

    public enum FullScreenMovieControlMode { CancelOnInput }

    public static class Handheld
    {
        /// <summary>
        /// Prints the path and returns at once, ignoring the colour and the control mode; on
        /// devices Unity pauses while the movie plays.
        /// </summary>
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode mode) { Engine.Say("video " + path); }

        public static void Vibrate() { Engine.Say("vibrate"); }
    }

    /// <summary>Kept in a text file, one "type, key, value" line a key, written on every change.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string[]> values = new Dictionary<string, string[]>();
        static string path;

        internal static void Load(string file)
        {
            path = file;
            values.Clear();
            if (File.Exists(file))
                foreach (string[] v in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(v => v.Length == 3))
                    values[v[1]] = v;
        }

        static string Get(string type, string key) { return values.TryGetValue(key, out string[] v) && v[0] == type ? v[2] : null; }

        static void Set(string type, string key, string value)
        {
            values[key] = new[] { type, key, value };
            if (path != null)
                File.WriteAllLines(path, values.Values.Select(v => string.Join("\t", v)));
        }

        public static int GetInt(string key, int defaultValue = 0) { return int.TryParse(Get("int", key), out int i) ? i : defaultValue; }

        public static void SetInt(string key, int value) { Set("int", key, value.ToString(CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return float.TryParse(Get("float", key), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }

        public static void SetFloat(string key, float value) { Set("float", key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetString(string key, string value) { Set("string", key, value); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// This Scene carries only buildIndex, unlike Unity's, which also has a name, a path and
        /// more.
        /// </summary>
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }

        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
    }
}
