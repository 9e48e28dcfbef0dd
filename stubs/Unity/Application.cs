// Stands in for Unity: Application, Screen, PlayerPrefs and their enums.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only these languages exist, numbered 0 to 14 in this order; Unity's enum is longer and gives
    /// them other numbers, so an int stored from one does not match the other.
    /// </summary>
    public enum SystemLanguage { Belarusian, Chinese, English, French, German, Italian, Japanese, Korean, Polish, Portuguese, Russian, Spanish, Turkish, Ukrainian, Unknown }
    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, Landscape = LandscapeLeft }

    public static class Application
    {
        // The identity comes from ProjectSettings.json shipped beside this assembly (the free product).
        static readonly JObject settings = JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "ProjectSettings.json")));
        public static string productName => (string)settings["productName"];
        public static string version => (string)settings["version"];
        public static string bundleIdentifier => (string)settings["bundleIdentifier"];
        /// <summary>
        /// This is a fixed folder under local application data; Unity's desktop player builds this
        /// path from the company and product names.
        /// </summary>
        public static string persistentDataPath { get; internal set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AnimatedWeather");

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "be": return SystemLanguage.Belarusian;
                    case "zh": return SystemLanguage.Chinese;
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "pl": return SystemLanguage.Polish;
                    case "pt": return SystemLanguage.Portuguese;
                    case "ru": return SystemLanguage.Russian;
                    case "es": return SystemLanguage.Spanish;
                    case "tr": return SystemLanguage.Turkish;
                    case "uk": return SystemLanguage.Ukrainian;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL: " + url);
            PlayerHost.OpenedUrls.Add(url);
        }
        public static void Quit() => PlayerHost.QuitRequested = true;
        /// <summary>
        /// Nothing is loaded, whereas Unity loads the scene in the background; Engine resumes a
        /// coroutine that yields this at its next frame.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(int index) => new AsyncOperation();
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static float dpi { get; internal set; } = 400;
    }

    // Kept as JSON in PlayerPrefs.json under persistentDataPath, written on every change.
    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints = new(); public Dictionary<string, float> floats = new(); public Dictionary<string, string> strings = new(); }
        static Store store;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Store S { get { if (store == null) Load(); return store; } }
        internal static void Load() =>
            store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) ?? new Store() : new Store();
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(S));
        }
        static void Set<T>(Dictionary<string, T> d, string key, T value) { Remove(key); d[key] = value; Save(); }
        static void Remove(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }

        public static void SetInt(string key, int value) => Set(S.ints, key, value);
        public static void SetFloat(string key, float value) => Set(S.floats, key, value);
        public static void SetString(string key, string value) => Set(S.strings, key, value);
        public static int GetInt(string key) => S.ints.TryGetValue(key, out var v) ? v : 0;
        public static float GetFloat(string key) => S.floats.TryGetValue(key, out var v) ? v : 0;
        public static string GetString(string key) => S.strings.TryGetValue(key, out var v) ? v : "";
        public static bool HasKey(string key) => S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key);
        public static void DeleteKey(string key) { Remove(key); Save(); }
        public static void DeleteAll() { store = new Store(); Save(); }
    }
}
