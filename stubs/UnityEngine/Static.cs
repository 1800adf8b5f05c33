// Stand-in for the Unity engine's static services: Time, Random, Debug, PlayerPrefs (in memory), AudioListener, Input and KeyCode.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        internal static double now;
        /// <summary>Seconds of frames run, paused or not: the time each printed line is marked with.</summary>
        internal static double unscaledTime;
    }

    public static class Random
    {
        static System.Random numbers = new System.Random();

        /// <summary>(host) Makes the numbers that follow repeatable.</summary>
        public static void InitState(int seed) { numbers = new System.Random(seed); }

        public static int Range(int min, int max) => max > min ? numbers.Next(min, max) : min;

        [Obsolete("Use Random.Range")]
        public static int RandomRange(int min, int max) => Range(min, max);
    }

    public static class Debug
    {
        /// <summary>(host) Where the printed lines go.</summary>
        public static Action<string> output = Console.WriteLine;

        static string lastError;

        public static void Log(object message) { Show("log " + message); }

        /// <summary>Prints an error thrown in a script, as the engine does, once while it repeats.</summary>
        internal static void Error(string where, Exception e)
        {
            string line = "error in " + where + ": " + e.GetType().Name + ": " + e.Message;
            if (line != lastError) Show(line);
            lastError = line;
        }

        /// <summary>Prints one line of what a player would see change; nothing while a scene is being built.</summary>
        internal static void Show(string line)
        {
            if (!SceneManager.building) output(Time.unscaledTime.ToString("0.00").PadLeft(7) + " " + line);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            if (GetInt(key) != value) Debug.Show("PlayerPrefs " + key + " = " + value);
            ints[key] = value;
        }

        /// <summary>(host) Forgets every saved value.</summary>
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public enum KeyCode { None, Space, A, D }

    public static class Input
    {
        /// <summary>(host) The keys held down.</summary>
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }
}
