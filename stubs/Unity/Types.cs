// Stand-in for the Unity engine, which these machines lack: math, logging, settings, resources, JSON and the application.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    [Serializable]
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    [Serializable]
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HideInInspector : Attribute { }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }

    public static class QualitySettings
    {
        static int level;
        public static string[] names => new[] { "Low", "Medium", "High" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text { get; set; }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }

        public static T Load<T>(string path) where T : Object
        {
            // Any sprite path gives a new Sprite named after its last part, even where no such
            // asset exists; Unity gives null.
            if (typeof(T) == typeof(Sprite)) return new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) } as T;
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (typeof(T) != typeof(TextAsset) || !Directory.Exists(root)) return null;
            string file = Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories)
                .FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/') == path);
            return file == null ? null : new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) } as T;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json also reads and writes public properties, which Unity's JsonUtility
        /// ignores.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
