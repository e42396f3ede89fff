// Stand-in for the rest of the Unity engine that the game's scripts use: Debug, Application,
// PlayerPrefs, SceneManager, the inspector attributes, Animator, AudioSource, AudioClip, Sprite
// and CanvasGroup. Art and sound are blank placeholders; nothing is rendered or played aloud.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public static class Application
    {
        /// <summary>The environment variable that moves persistentDataPath.</summary>
        public const string DataPathVariable = "PERSISTENT_DATA_PATH";

        public static string productName { get; } = "Kitchen";

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(DataPathVariable);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName);
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    /// <summary>Kept in a file under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath))
            : new Dictionary<string, int>();

        public static void SetInt(string key, int value) => Values[key] = value;

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        /// <summary>
        /// Only this call writes the file; Unity also writes PlayerPrefs when the application
        /// quits.
        /// </summary>
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }

    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute
    {
        public readonly float height;
        public SpaceAttribute(float height = 8) { this.height = height; }
    }

    public class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    public class MultilineAttribute : PropertyAttribute { }

    public class HideInInspector : Attribute { }

    public class Sprite : Object
    {
        public Sprite(string name = "") { this.name = name; }
    }

    public class AudioClip : Object { }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>Keeps the state it was told to play.</summary>
    public class Animator : Behaviour
    {
        string state;
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// layerIndex is ignored: every layer reports the state last played, whereas Unity keeps
        /// one state per layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    /// <summary>Keeps whether it is playing.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, since nothing plays out; in Unity it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// Scenes aren't written here: loading one destroys, at the end of the frame, every object that
    /// DontDestroyOnLoad doesn't keep, and records the scene's name.
    /// </summary>
    public static class SceneManager
    {
        internal static string activeScene = "";

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        public static void LoadScene(string sceneName)
        {
            // The name is recorded at once, so GetActiveScene gives the new scene in the same
            // frame; Unity completes the load in the next frame.
            activeScene = sceneName;
            foreach (GameObject go in GameObject.All.Where(g => g.transform.parent == null && !g.keptOnLoad).ToArray())
                Object.Destroy(go);
        }
    }
}
