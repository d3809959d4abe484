// Part of the Unity engine stand-in (not Unity): time, maths, saved preferences, the application,
// the console and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// The frame step times timeScale, set by EngineHost each frame.
        /// </summary>
        public static float deltaTime;

        /// <summary>
        /// Static, so it survives scene loads as Unity's does.
        /// </summary>
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Max(float a, float b)
        {
            return a > b ? a : b;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL: " + url);
        }

        /// <summary>
        /// Ends the run: the host stops once EngineHost.quit is set.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            EngineHost.quit = true;
        }

        public static int loadedLevel => EngineHost.scenes.FindIndex(s => s.name == EngineHost.activeScene);

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(EngineHost.scenes[index].name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class AsyncOperation
    {
        internal string sceneName;

        /// <summary>
        /// The load waits in the background until this is true.
        /// </summary>
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// Loads take effect at the end of the frame; see EngineHost.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            EngineHost.pendingLoad = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            EngineHost.pendingAsync = new AsyncOperation { sceneName = sceneName };
            return EngineHost.pendingAsync;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineHost.activeScene };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        float fill = 1;

        /// <summary>
        /// Clamped to 0..1, as Unity clamps it.
        /// </summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }
}
