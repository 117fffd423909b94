// Stand-in for Unity's static services (Time, Random, Debug, PlayerPrefs, Input, Screen,
// Application, Resources), WaitForSeconds and the attributes the scripts carry. Not Unity: plain
// versions of the members the game's scripts call, backed by the loop in Engine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.Step * Engine.timeScale;
        public static float unscaledDeltaTime => Engine.Step;
        public static float realtimeSinceStartup => (float)Engine.realtime;

        public static float timeScale
        {
            get => Engine.timeScale;
            set => Engine.timeScale = value;
        }
    }

    public static class Random
    {
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => min < max ? Engine.random.Next(min, max) : min;

        public static float Range(float min, float max) => min + (float)Engine.random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in memory for the run; an unset key reads 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum KeyCode { None, Escape, S }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mousePosition;
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    /// <summary>
    /// Art and sound are blank placeholders named after the path's last part; a GameObject path
    /// gives the prefab the host registered there, or null.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(GameObject).IsAssignableFrom(typeof(T)))
                return Engine.prefabs.TryGetValue(path, out var prefab) ? prefab as T : null;
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return asset;
        }

        public static Object Load(string path) =>
            Engine.prefabs.TryGetValue(path, out var prefab) ? prefab : Load<Texture>(path);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class ExecuteInEditMode : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
