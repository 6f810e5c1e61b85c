// Stand-in for the Unity engine's static services (not the engine): time, log, saved preferences,
// resources, input that the host feeds, application and render settings, and the attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// Kept in a JSON file, so a later run reads what an earlier one saved.
    public static class PlayerPrefs
    {
        /// Where the preferences live; a host or test may point it elsewhere before first use.
        public static string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game", "playerprefs.json");
        static Dictionary<string, string> prefs;
        static string loadedFrom;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null || loadedFrom != path)
                {
                    loadedFrom = path;
                    prefs = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
        /// <summary>
        /// All values are stored as text, so a number saved with SetString is read back by GetInt
        /// here; Unity keeps each type apart and returns defaultValue.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static void SetFloat(string key, float value) => Prefs[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Text that is not a number throws a FormatException here, where Unity returns
        /// defaultValue.
        /// </summary>
        public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out string v) ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(Prefs));
        }
    }

    /// GameObjects are the prefabs that the host registers under a path; ScriptableObjects are read
    /// from the JSON under src/Resources/ (embedded in the assembly), where an object reference is
    /// the path of a registered prefab.
    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static void Register(string path, Object obj) => registered[path] = obj;

        public static T Load<T>(string path) where T : Object
        {
            if (registered.TryGetValue(path, out Object o)) return o as T;
            if (!typeof(ScriptableObject).IsAssignableFrom(typeof(T))) return null;
            using Stream s = typeof(Resources).Assembly.GetManifestResourceStream(path);
            if (s == null) return null;
            var options = new JsonSerializerOptions { IncludeFields = true };
            options.Converters.Add(new JsonStringEnumConverter());
            options.Converters.Add(new ReferenceConverter());
            T so = JsonSerializer.Deserialize<T>(s, options);
            so.name = path;
            return so;
        }

        class ReferenceConverter : JsonConverterFactory
        {
            public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t) && !typeof(ScriptableObject).IsAssignableFrom(t);
            public override JsonConverter CreateConverter(Type t, JsonSerializerOptions o) => (JsonConverter)Activator.CreateInstance(typeof(ByPath<>).MakeGenericType(t));
        }

        class ByPath<T> : JsonConverter<T> where T : Object
        {
            public override T Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o) => Load<T>(reader.GetString());
            public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions o) => writer.WriteStringValue(value?.name);
        }
    }

    public enum KeyCode { None, Space, Escape, E, W, A, S, D, Mouse0, Mouse1, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5 }

    /// Input that the host feeds: keys held and axis values.
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetKey(KeyCode key, bool isDown) { if (isDown) held.Add(key); else held.Remove(key); }
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void ResetInput() { held.Clear(); axes.Clear(); }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// Settable by the host, which is the player that runs the game.
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class RenderSettings
    {
        public static Color ambientLight, fogColor;
        public static bool fog;
        public static Light sun;
        public static Material skybox = new Material();
    }

    public static class Shader
    {
        static readonly List<string> ids = new List<string>();
        public static int PropertyToID(string name)
        {
            int i = ids.IndexOf(name);
            // Ids are 0, 1, 2 and so on, in the order of first request, so they do not match the
            // values Unity gives.
            if (i < 0) { ids.Add(name); i = ids.Count - 1; }
            return i;
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
}
