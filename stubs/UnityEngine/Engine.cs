// Stands in for Unity's player loop, scenes, time, input, screen, application, log and PlayerPrefs:
// a plain stand-in, not the engine. Engine is not Unity's API: it is what example/ uses to play
// Unity's part (build a scene, run a frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scene builders by build index; a builder makes the scene's objects.</summary>
        public static Action[] scenes;
        public static List<GameObject> roots = new List<GameObject>();
        public static bool quit;
        internal static List<Object> destroyed = new List<Object>();
        internal static List<(GameObject target, string method, float time)> events = new List<(GameObject, string, float)>();
        internal static int sceneToLoad = -1;
        internal static bool constructing;
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>Every object of the scene goes, scene i is built anew, then each of its scripts wakes.</summary>
        public static void Load(int index)
        {
            roots.Clear();
            destroyed.Clear();
            events.Clear();
            contacts.Clear();
            scenes[index]();
            foreach (MonoBehaviour script in Components<MonoBehaviour>()) script.Send("Awake");
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (var e in events.ToArray())
                if (e.time <= Time.time && events.Remove(e) && Objects().Contains(e.target)) e.target.SendMessage(e.method);
            List<MonoBehaviour> scripts = Components<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts)
                if (!script.started) { script.started = true; script.Send("Start"); }
            foreach (MonoBehaviour script in scripts) script.Send("Update");
            Touch();
            Input.heldBefore = Input.mouseHeld;
            foreach (Object obj in destroyed)
            {
                if (obj is GameObject o) { if (o.transform.parent == null) roots.Remove(o); else o.transform.parent.children.Remove(o.transform); }
                else if (obj is Component c) c.gameObject.components.Remove(c);
            }
            destroyed.Clear();
            if (sceneToLoad >= 0) Load(sceneToLoad);
            sceneToLoad = -1;
        }

        /// <summary>Two boxes that begin to overlap each send OnTriggerEnter2D(the other) to their own object, once a meeting.</summary>
        static void Touch()
        {
            List<BoxCollider2D> boxes = Components<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now)
                if (!contacts.Contains((a, b)))
                {
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
            contacts = now;
        }

        /// <summary>The live objects, from the roots down.</summary>
        public static List<GameObject> Objects(GameObject top = null)
        {
            var found = new List<GameObject>();
            void Add(GameObject o) { found.Add(o); foreach (Transform child in o.transform.children) Add(child.gameObject); }
            foreach (GameObject root in top == null ? roots.ToArray() : new[] { top }) Add(root);
            return found;
        }

        public static List<T> Components<T>(GameObject top = null) where T : Component =>
            Objects(top).SelectMany(o => o.components.OfType<T>()).ToList();
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        /// <summary>A frame is 1/60 s of real time.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode { Mouse0 }

    /// <summary>The mouse, or the first touch. The start presses, moves and releases it between frames.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool heldBefore;
        public static bool GetKeyDown(KeyCode key) => mouseHeld && !heldBefore;
        public static bool GetKeyUp(KeyCode key) => !mouseHeld && heldBefore;
    }

    public static class Screen
    {
        /// <summary>Unity refuses it while a script is constructed: in a field initializer.</summary>
        public static int width => Engine.constructing ? throw new InvalidOperationException("Screen.width is not allowed in a MonoBehaviour constructor or field initializer; call it in Awake or Start.") : 1080;
        public static int height => 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept as key=value lines in a text file, so that values survive a new start.</summary>
    public static class PlayerPrefs
    {
        /// <summary>Stand-in setting: where the file is.</summary>
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");

        static string read;
        static Dictionary<string, int> values;

        /// <summary>The file is read once for each path, and written on each SetInt.</summary>
        static Dictionary<string, int> Values()
        {
            if (read != path)
                values = (File.Exists(path) ? File.ReadAllLines(path) : new string[0]).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
            read = path;
            return values;
        }

        /// <summary>A key never saved reads 0.</summary>
        public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
