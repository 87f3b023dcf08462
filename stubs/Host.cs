// Stand-in only, not Unity API: Host plays the engine's part (frames, lifecycle messages, Invoke,
// Destroy, level loads) for the tests and the example. The engine services that src/ calls
// (Application, Time, Input, PlayerPrefs, QualitySettings, Screen, Debug, Resources) sit beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        internal static double time, fixedCovered;
        internal static float deltaTime;
        internal static int quality, loadedLevel, pendingLevel;
        internal static string loadedLevelName, pendingLevelName;
        internal static bool levelPending;
        const double Epsilon = 1e-5;

        public static bool QuitRequested { get; internal set; }
        public static string OpenedUrl { get; internal set; }

        static Host() { Reset(); }

        public static void Frame(float seconds = 0.02f)
        {
            down.UnionWith(pressed);
            pressed.Clear();
            time += seconds;
            deltaTime = seconds;
            foreach (MonoBehaviour m in Running())
                if (!m.started)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            deltaTime = Time.fixedDeltaTime;
            for (fixedCovered += seconds; fixedCovered + Epsilon >= Time.fixedDeltaTime; fixedCovered -= Time.fixedDeltaTime)
                foreach (MonoBehaviour m in Running())
                    if (m.started)
                        Call(m, "FixedUpdate");
            deltaTime = seconds;
            foreach (MonoBehaviour m in Running())
                if (m.started)
                    Call(m, "Update");
            foreach (var due in invokes.Where(i => i.due <= time + Epsilon).ToArray())
            {
                invokes.Remove(due);
                if (due.target != null && !Call(due.target, due.method))
                    Debug.Log("Trying to Invoke method: " + due.target.GetType().Name + "." + due.method + " couldn't be called.");
            }
            foreach (var due in destroys.Where(d => d.due <= time + Epsilon).ToArray())
            {
                destroys.Remove(due);
                DestroyNow(due.target);
            }
            if (levelPending)
            {
                levelPending = false;
                foreach (GameObject go in scene.Where(g => g.transform.parent == null && !g.kept).ToArray())
                    DestroyNow(go);
                loadedLevelName = pendingLevelName;
                loadedLevel = pendingLevel;
            }
            down.Clear();
        }

        public static void Press(KeyCode key) { pressed.Add(key); }

        public static void Reset()
        {
            foreach (GameObject go in scene.Where(g => g.transform.parent == null).ToArray())
                DestroyNow(go);
            scene.Clear();
            invokes.Clear();
            destroys.Clear();
            pressed.Clear();
            down.Clear();
            prefs.Clear();
            time = fixedCovered = 0;
            deltaTime = 0;
            quality = 2;
            loadedLevel = 0;
            loadedLevelName = string.Empty;
            levelPending = false;
            QuitRequested = false;
            OpenedUrl = null;
        }

        internal static IEnumerable<GameObject> Live() { return scene.Where(g => !g.destroyed && g.activeInHierarchy).ToArray(); }

        // Enabled scripts of live objects, each checked again when its turn comes.
        static IEnumerable<MonoBehaviour> Running()
        {
            return Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray()
                .Where(m => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy);
        }

        // Calls a message by name on the script's class or its bases, private ones too.
        internal static bool Call(Component c, string method, params object[] args)
        {
            if (!(c is MonoBehaviour))
                return false;
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null)
                    continue;
                try
                {
                    m.Invoke(c, args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return true;
            }
            return false;
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (!c.destroyed && c is Behaviour b && b.enabled)
                Call(c, "OnEnable");
        }

        internal static void Enable(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                Wake(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Enable(child.gameObject);
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf)
                Enable(copy);
            return copy;
        }

        // Copies the object, its children in order and its components' fields; events start empty.
        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.SetParent(parent);
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component cc = c.Copy();
                cc.gameObject = copy;
                cc.awoken = cc.started = false;
                foreach (FieldInfo f in cc.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (typeof(Events.UnityEvent).IsAssignableFrom(f.FieldType))
                        f.SetValue(cc, Activator.CreateInstance(f.FieldType));
                copy.components.Add(cc);
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            if (obj is Component c)
            {
                if (c.awoken)
                    Call(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            go.transform.SetParent(null);
            Kill(go);
        }

        static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
                Kill(child.gameObject);
            foreach (Component c in go.components)
            {
                if (c.awoken)
                    Call(c, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            scene.Remove(go);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return Host.loadedLevelName; } }
        public static int loadedLevel { get { return Host.loadedLevel; } }

        public static SystemLanguage systemLanguage
        {
            // Only Turkish or English can come back here, picked from the current UI culture,
            // while Unity reports the device language from its full list.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "tr" ? SystemLanguage.Turkish : SystemLanguage.English; }
        }

        // The load happens at the end of the frame; a load by index leaves no scene name.
        public static void LoadLevel(string name) { Pend(name, Host.loadedLevel); }

        public static void LoadLevel(int index) { Pend(string.Empty, index); }

        /// <summary>
        /// A load by name keeps the current loadedLevel index here, while Unity reports the build
        /// index of the scene that was loaded.
        /// </summary>
        static void Pend(string name, int index)
        {
            Host.pendingLevelName = name;
            Host.pendingLevel = index;
            Host.levelPending = true;
        }

        /// <summary>
        /// Unity ends the player on Quit and ignores it in the editor, but this stub only raises
        /// QuitRequested and logs, so the program keeps running.
        /// </summary>
        public static void Quit()
        {
            Host.QuitRequested = true;
            Debug.Log("Application.Quit");
        }

        /// <summary>
        /// Nothing is opened here: the URL is only kept in OpenedUrl and logged, unlike Unity,
        /// which hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Host.OpenedUrl = url;
            Debug.Log("Application.OpenURL " + url);
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Host.deltaTime; } }
        public static float time { get { return (float)Host.time; } }
        /// <summary>
        /// Fixed at 0.02 and read-only here, while in Unity it can be set and only starts at 0.02.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    /// <summary>
    /// Only Escape is declared here, while Unity's KeyCode has a member for every key.
    /// </summary>
    public enum KeyCode { Escape }

    public enum SystemLanguage { English, Turkish }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.down.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080, unlike Unity, which reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class HideInInspector : Attribute { }

    /// <summary>
    /// Values live only in memory and Host.Reset wipes them, so nothing lasts between runs, unlike
    /// Unity's PlayerPrefs, which are stored on disk.
    /// </summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0) { return Host.prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return Host.prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Host.prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Host.prefs[key] = value; }
        public static void SetFloat(string key, float value) { Host.prefs[key] = value; }
        public static void SetString(string key, string value) { Host.prefs[key] = value; }
        public static bool HasKey(string key) { return Host.prefs.ContainsKey(key); }
        public static void DeleteAll() { Host.prefs.Clear(); }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// A fixed list of six names, with the level set back to 2 by Reset, while Unity takes both
        /// from the project's quality settings.
        /// </summary>
        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
        public static int GetQualityLevel() { return Host.quality; }
        public static void SetQualityLevel(int index) { Host.quality = Math.Clamp(index, 0, 5); }
        public static void IncreaseLevel() { SetQualityLevel(Host.quality + 1); }
        public static void DecreaseLevel() { SetQualityLevel(Host.quality - 1); }
    }

    // Loads one T per JSON file in Resources/<path>/ beside the program. A field that holds an
    // asset or prefab is given a name in the JSON and gets a blank placeholder of that name.
    public static class Resources
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new Placeholders() } };

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(dir))
                return new T[0];
            return Directory.GetFiles(dir, "*.json").OrderBy(f => f)
                .Select(f => JsonSerializer.Deserialize<T>(File.ReadAllText(f), options)).ToArray();
        }

        class Placeholders : JsonConverterFactory
        {
            public override bool CanConvert(Type t) { return typeof(Object).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t); }

            public override JsonConverter CreateConverter(Type t, JsonSerializerOptions o)
            {
                return (JsonConverter)Activator.CreateInstance(typeof(Placeholder<>).MakeGenericType(t));
            }
        }

        class Placeholder<T> : JsonConverter<T> where T : Object
        {
            public override T Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o)
            {
                string name = reader.GetString();
                Texture2D blank = new Texture2D(8, 8) { name = name };
                Object made = t == typeof(GameObject) ? new GameObject(name, false)
                    : t == typeof(Texture2D) ? blank
                    : t == typeof(Sprite) ? Sprite.Create(blank, new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f))
                    : (Object)Activator.CreateInstance(t);
                made.name = name;
                return (T)made;
            }

            public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions o) { throw new NotSupportedException(); }
        }
    }
}
