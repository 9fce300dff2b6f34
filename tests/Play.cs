using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts each test as the program starts: fresh prefs, the scenes registered, scene 0 loaded; then
/// plays the host's commands and reads the objects and the printed lines.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Scenes.Register();
        Do("load 0");
    }

    protected string Printed => output.ToString();

    protected static void Do(params string[] lines)
    {
        foreach (var line in lines) Commands.Run(line);
    }

    /// <summary>Loads a level, closes its mission pop-up and waits out the countdown.</summary>
    protected static void StartLevel(string scene)
    {
        Do("load " + scene, "wait 0.1", "click MissionPopUp exitPopUP", "wait 2.5");
    }

    /// <summary>Every spawned obstacle leaves the finish trigger; a name not spawned is reported.</summary>
    protected static void LeaveFinish()
    {
        foreach (var name in new[] { "Przeszkoda", "Szubienica", "Trampolina", "Bomba", "Dol" })
            Do($"leave {name}(Clone) Meta");
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string TextOf(string name) => Get<Text>(name).text;

    protected static Vector3 At(string name) => GameObject.Find(name).transform.position;

    protected static LevelManager Manager => Get<LevelManager>("LevelManager");
}
