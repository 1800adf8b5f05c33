// The host: does the engine's part of loading a scene and running its frames, and passes on the player's commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>Seconds of game time in one frame.</summary>
    public const float Step = 0.02f;

    static void Main(string[] args)
    {
        // Saved values, as an earlier play would have left them: KEY=VALUE after the scene's name.
        foreach (string saved in args.Skip(1)) PlayerPrefs.SetInt(saved.Split('=')[0], int.Parse(saved.Split('=')[1]));
        Start(args.Length > 0 ? args[0] : "Splash");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>Loads the scene as the game's first one, the way the editor's Play does.</summary>
    public static void Start(string scene)
    {
        Layouts.Register();
        SceneManager.LoadScene(scene);
    }

    /// <summary>Runs one command: wait S, hold KEY, release KEY, click OBJECT METHOD [ARG], hit OBJECT OTHER, leave OBJECT OTHER, drive on|off.</summary>
    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Step);
                    for (int i = 0; i < frames; i++) SceneManager.Frame(Step);
                    break;
                case "hold": Input.held.Add(Enum.Parse<KeyCode>(words[1])); break;
                case "release": Input.held.Remove(Enum.Parse<KeyCode>(words[1])); break;
                case "click":
                    object argument = words.Length < 4 ? null : int.TryParse(words[3], out int number) ? number : words[3];
                    Active(words[1])?.SendMessage(words[2], argument);
                    break;
                case "hit":
                case "leave":
                    GameObject target = Active(words[1]), other = Active(words[2]);
                    if (target == null || other == null) break;
                    Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
                    if (words[0] == "leave") target.SendMessage("OnTriggerExit", collider);
                    else
                    {
                        target.SendMessage("OnTriggerEnter", collider);
                        target.SendMessage("OnCollisionEnter", new Collision(other));
                    }
                    break;
                case "drive": GameControl.driving = words[1] == "on"; break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("cannot run: " + command);
        }
    }

    static GameObject Active(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found != null && found.activeInHierarchy) return found;
        Console.WriteLine("no active object named " + name);
        return null;
    }
}
