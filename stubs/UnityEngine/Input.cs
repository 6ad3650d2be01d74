// Stand-in for the Unity engine (not Unity itself): input that the host sets, the application's data
// folder and quit, and scene loading at the end of the frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Space = 32
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host: keys held, keys gone down this frame, "Mouse X"/"Mouse Y" movement, touches.
        /// </summary>
        public static HashSet<string> held = new HashSet<string>();
        public static HashSet<string> down = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static int touchCount;

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key.ToString().ToLower());
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }

        public static float GetAxisRaw(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Application
    {
        /// <summary>
        /// The folder in the environment variable PERSISTENT_DATA_PATH, else the current folder.
        /// </summary>
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory(); }
        }

        public static void Quit()
        {
            Player.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Player.loadingScene = sceneBuildIndex;
        }
    }
}
