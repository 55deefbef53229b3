// Stand-in for Unity's asset types (Sprite, Texture2D), Resources, the Cursor device, ColorUtility and
// PlayerPrefs (kept in a JSON file so a stored session survives a restart).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>A blank placeholder: the host creates one per sprite the scene refers to.</summary>
    public class Sprite : Object { }

    /// <summary>A blank placeholder for a texture asset.</summary>
    public class Texture2D : Object { }

    public static class Resources
    {
        /// <summary>No Resources folder ships with the game's scripts here, so nothing is found, as in Unity for a missing asset.</summary>
        public static T Load<T>(string path) where T : Object => null;
    }

    public enum CursorMode { Auto, ForceSoftware }

    /// <summary>The cursor is a device: it only keeps what it was last asked to show.</summary>
    public static class Cursor
    {
        public static Texture2D Texture { get; private set; }
        public static Vector2 Hotspot { get; private set; }
        public static CursorMode Mode { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Texture = texture;
            Hotspot = hotspot;
            Mode = cursorMode;
        }
    }

    public static class ColorUtility
    {
        /// <summary>"RRGGBB": each channel clamped to 0..1, scaled to 0..255 and rounded, in upper-case hex.</summary>
        public static string ToHtmlStringRGB(Color color) => Channel(color.r) + Channel(color.g) + Channel(color.b);

        static string Channel(float value) => Mathf.RoundToInt(Mathf.Clamp01(value) * 255f).ToString("X2");
    }

    /// <summary>
    /// Keys with string or int values, written to a JSON file on each change and read back on first
    /// use, so they survive a restart. The file is PlayerPrefs.FilePath (set by the host or a test):
    /// the environment variable UNITY_PLAYERPREFS if set, else "playerprefs.json" in the current
    /// directory.
    /// </summary>
    public static class PlayerPrefs
    {
        private class Store
        {
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
        }

        private static string filePath = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") is string env && env != "" ? env : "playerprefs.json";
        private static Store store;

        public static string FilePath
        {
            get => filePath;
            set { filePath = value; store = null; }
        }

        static Store Data
        {
            get
            {
                if (store != null) return store;
                store = new Store();
                if (File.Exists(filePath))
                {
                    try
                    {
                        store = JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)) ?? new Store();
                    }
                    catch (JsonException e)
                    {
                        Debug.LogWarning($"PlayerPrefs: {filePath} could not be read ({e.Message}); starting empty.");
                    }
                }
                return store;
            }
        }

        public static string GetString(string key) =>
            Data.strings.TryGetValue(key, out string value) ? value : "";

        public static void SetString(string key, string value)
        {
            Data.ints.Remove(key);
            Data.strings[key] = value ?? "";
            Save();
        }

        public static void SetInt(string key, int value)
        {
            Data.strings.Remove(key);
            Data.ints[key] = value;
            Save();
        }

        public static bool HasKey(string key) => Data.strings.ContainsKey(key) || Data.ints.ContainsKey(key);

        static void Save()
        {
            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(directory);
            File.WriteAllText(filePath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
