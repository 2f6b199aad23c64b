/*
 * Stand-in for the engine's application services: Time, Input, Debug, PlayerPrefs (in memory),
 * Application, Resources (files in src/Resources beside the build), WaitForSeconds,
 * AsyncOperation and AndroidJavaProxy (the Java side's calls arrive through Invoke).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>
        /// An axis name that was never set gives 0 here, unlike Unity, which throws for an axis
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => Engine.Axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log.Add(message?.ToString());
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Engine.Errors.Add(message?.ToString());
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            var text = exception.GetType().Name + ": " + exception.Message + " " + exception.StackTrace?.Split('\n')[0].Trim();
            Engine.Exceptions.Add(text);
            Console.WriteLine(text);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// These ints live only in memory for this process, unlike Unity, which saves PlayerPrefs
        /// between runs.
        /// </summary>
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path) : null;
            // This stub returns only audio clips for .wav, .ogg and .mp3 files and null for
            // anything else, unlike Unity, which loads any asset type.
            return file != null && Path.GetExtension(file) is ".wav" or ".ogg" or ".mp3" ? new AudioClip(path) : null;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        public virtual object Invoke(string methodName, object[] args)
            => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
    }
}
