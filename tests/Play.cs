using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one world, as the engine is: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the host as the game does, with a clean save, and plays it with the host's commands.</summary>
public abstract class Play
{
    protected readonly List<string> printed = new List<string>();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Input.held.Clear();
        GameControl.driving = false;
        Random.InitState(7);
        Debug.output = printed.Add;
    }

    protected static void Start(string scene, params (string key, int value)[] saved)
    {
        foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
        Host.Start(scene);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static bool On(string name) => GameObject.Find(name).activeInHierarchy;
    protected static int Saved(string key) => PlayerPrefs.GetInt(key);
    protected static string Scene => SceneManager.loadedScene;
    protected static string State(string name) => Obj(name).GetComponent<Animator>().state;
    protected bool Printed(string text) => printed.Any(line => line.Contains(text));
}
