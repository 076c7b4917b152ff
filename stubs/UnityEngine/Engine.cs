// Stand-in for the Unity engine: the player loop that a host drives, and the engine services
// that the scripts call (PlayerPrefs, Resources, Input, Application, Debug, Random).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

    /// <summary>The host's side: runs frames on a simulated clock instead of real time.</summary>
    public static class Engine {
        private static readonly List<(IEnumerator routine, float at)> Waiting = new List<(IEnumerator, float)>();

        public static float Now { get; private set; }
        public static bool QuitRequested { get; set; }
        public static string PrefsFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        /// <summary>Assets that Resources.Load finds by path, other than text files.</summary>
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        internal static KeyCode Pressed;

        /// <summary>Moves the clock on, then runs one frame: Start where due, Update, and the
        /// coroutines whose wait is over. The key counts as pressed in this frame only.</summary>
        public static void Frame(float seconds = 0, KeyCode key = KeyCode.None) {
            Now += seconds;
            Pressed = key;
            foreach (var behaviour in Behaviours().Where(b => !b.started && b.gameObject.activeInHierarchy)) {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in Behaviours().Where(b => b.gameObject.activeInHierarchy)) {
                behaviour.Call("Update");
            }
            foreach (var due in Waiting.Where(w => w.at <= Now).ToList()) {
                Waiting.Remove(due);
                Resume(due.routine);
            }
            Pressed = KeyCode.None;
        }

        private static List<MonoBehaviour> Behaviours() {
            return GameObject.Live.Where(g => g.transform.parent == null)
                .SelectMany(g => g.GetComponentsInChildren<MonoBehaviour>()).ToList();
        }

        /// <summary>Awake, once, for each behaviour that is now active in the hierarchy.</summary>
        internal static void Wake(GameObject go) {
            foreach (var behaviour in go.GetComponentsInChildren<MonoBehaviour>().Where(b => !b.awoken)) {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
        }

        internal static void Resume(IEnumerator routine) {
            if (routine.MoveNext()) {
                Waiting.Add((routine, Now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
        }
    }

    public enum KeyCode {
        None,
        Escape
    }

    public static class Input {
        public static bool GetKeyDown(KeyCode key) {
            return key == Engine.Pressed;
        }
    }

    public static class Application {
        /// <summary>There is no browser here: the URL is printed.</summary>
        public static void OpenURL(string url) {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit() {
            Engine.QuitRequested = true;
        }
    }

    /// <summary>Kept as key=value lines in Engine.PrefsFile, so values outlast a run.</summary>
    public static class PlayerPrefs {
        private static Dictionary<string, int> Read() {
            return File.Exists(Engine.PrefsFile)
                ? File.ReadAllLines(Engine.PrefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue) {
            return Read().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(Engine.PrefsFile, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources {
        /// <summary>A TextAsset from the file of that path, with any extension, in the Resources
        /// folder beside the program; other assets from Engine.Assets; null when absent.</summary>
        public static Object Load(string path, Type type) {
            if (type == typeof(TextAsset)) {
                var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                return file == null ? null : new TextAsset { name = path, bytes = File.ReadAllBytes(file) };
            }
            return Engine.Assets.TryGetValue(path, out var asset) && type.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object {
            return Load(path, typeof(T)) as T;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message) {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Random {
        private static readonly System.Random Source = new System.Random();

        /// <summary>The upper bound is left out.</summary>
        public static int Range(int min, int max) {
            return Source.Next(min, max);
        }
    }
}
