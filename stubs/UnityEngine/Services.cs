// Stand-in for Unity's services to scripts: Time, Input, Camera, Debug, Application,
// PlayerPrefs (kept in a file in persistentDataPath), JsonUtility (through Newtonsoft.Json),
// Resources (files under the output's Resources/ folder) and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;
        public static int touchCount;
        public static bool anyKeyDown;
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// The host gives world coordinates, so the point is returned as it is.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string persistentDataPath = ".";

        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL " + url);
        }
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store;
        static string storePath;

        static Store Data
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (path != storePath)
                {
                    storePath = path;
                    store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) : new Store();
                }
                return store;
            }
        }

        static void Save()
        {
            File.WriteAllText(storePath, JsonConvert.SerializeObject(store));
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Data.ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Data.strings[key] = value;
            Save();
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        /// <summary>
        /// Bad JSON throws ArgumentException, as Unity's does.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The file under Resources/ whose path, with `\` read as `/` and the extension dropped,
        /// matches; null when there is none.
        /// </summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string wanted = path.Replace('\\', '/');
            bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
                .Any(f => Path.ChangeExtension(Path.GetRelativePath(folder, f), null).Replace('\\', '/') == wanted);
            return found ? new Texture { name = wanted } : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
