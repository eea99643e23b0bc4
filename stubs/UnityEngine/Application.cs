// Stand-in for the Unity engine (not the engine): the application's services. There is no browser
// here, and PlayerPrefs lives in a plain text file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Every address opened, in order, for the host to show.
        /// </summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
        }
    }

    /// <summary>
    /// Kept in a UTF-8 text file, one key=value a line, at the path the host sets; a missing key
    /// reads 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        private static string path;
        private static Dictionary<string, string> values = new Dictionary<string, string>();

        public static string filePath
        {
            get { return path; }
            set
            {
                path = value;
                values = File.Exists(path)
                    ? File.ReadLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
        }

        public static int GetInt(string key)
        {
            return int.TryParse(GetString(key), out int value) ? value : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            values[key] = value ?? "";
            if (path != null)
            {
                File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
            }
        }
    }
}
