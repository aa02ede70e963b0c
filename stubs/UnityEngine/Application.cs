// Stands in for the Unity engine's application services: Application (scene loading, the
// store address, quitting, the platform and the connection), QualitySettings, PlayerPrefs and
// Time. They keep what was asked and print what a player would notice.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        public static NetworkReachability internetReachability { get; set; }

        public static string loadedLevelName => Engine.loadedLevelName;

        // The level loads at the end of the frame.
        public static void LoadLevel(int index) => Engine.levelToLoad = index;
        public static void LoadLevel(string name) => LoadLevel(Engine.SceneIndex(name));

        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);

        // The game quits at the end of the frame.
        public static void Quit()
        {
            Console.WriteLine("Quitting");
            Engine.quitRequested = true;
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Time
    {
        public static float time => (float)(Engine.frame * 0.02);
        public static float deltaTime => 0.02f;
    }

    // Kept in a file, so progress survives a restart; Save writes it, and so does quitting.
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        // Setting the path reads that file.
        public static string path
        {
            get => file;
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (!File.Exists(file)) return values;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
            return values;
        }

        public static bool HasKey(string key) => Values().ContainsKey(key);

        public static int GetInt(string key) => Values().TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values().TryGetValue(key, out object v) && v is float f ? f : 0f;

        public static void SetInt(string key, int value) => Values()[key] = value;
        public static void SetFloat(string key, float value) => Values()[key] = value;

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values())
            {
                string type = pair.Value is int ? "int" : "float";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(file, lines);
        }
    }
}
