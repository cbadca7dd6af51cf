using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the player as a new process would and types its commands.
/// </summary>
static class Play
{
    /// <summary>
    /// A start of the player, with nothing saved unless keepSaved.
    /// </summary>
    public static void Start(int width = 1920, int height = 1080, bool keepSaved = false)
    {
        Engine.Reset();
        if (keepSaved == false)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }
        Program.Start(width, height);
    }

    /// <summary>
    /// A start on to the tractor scene's first frame.
    /// </summary>
    public static TractorSceneController ToTractorScene(int width = 1920, int height = 1080, bool keepSaved = false)
    {
        Start(width, height, keepSaved);
        Do("wait 3.05");
        return GameObject.Find("Canvas").GetComponent<TractorSceneController>();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>
    /// What the commands print.
    /// </summary>
    public static string Said(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter said = new StringWriter();
        Console.SetOut(said);
        Do(commands);
        Console.SetOut(console);
        return said.ToString();
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string[] Names(Transform parent)
    {
        return parent.Cast<Transform>().Select(child => child.name).ToArray();
    }

    public static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }
}
