using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: loads the first scene, runs the frames at 60 a second of game time
/// and turns typed commands into taps, drags and keys; `show` prints the scene, the stand-in for
/// the screen.
/// </summary>
public static class Program
{
    static bool running = true;

    public static void Main(string[] args)
    {
        int i = Array.IndexOf(args, "--screen");
        string[] size = (i >= 0 && i + 1 < args.Length ? args[i + 1] : "1920x1080").Split('x');
        Application.quitting += () => running = false;
        Start(int.Parse(size[0]), int.Parse(size[1]));
        string line;
        while (running && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
        if (running)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Sets the screen, loads "Splash" and runs its first frame.
    /// </summary>
    public static void Start(int width, int height)
    {
        Screen.SetResolution(width, height, true);
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        Engine.Frame();
    }

    /// <summary>
    /// Carries out one typed command, then runs a frame.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
        GameObject target = GameObject.Find(arg);
        switch (words[0])
        {
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                for (int frames = (int)Math.Round(seconds * 60); frames > 1; frames--)
                {
                    Engine.Frame();
                }
                break;
            case "tap" when target != null:
                Engine.Tap(target);
                break;
            case "drag" when target != null:
                Engine.Drag(target);
                break;
            case "tap":
            case "drag":
                Console.WriteLine("no active object named " + arg);
                break;
            case "key" when arg == "escape":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "show":
                foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects())
                {
                    Show(go.transform, string.Empty);
                }
                break;
            case "quit":
                Application.Quit();
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        Engine.Frame();
    }

    /// <summary>
    /// An active object a line, under its parent: position, the sprite shown or a hidden image,
    /// a graphic that draws nothing, a locked button, the animator's state.
    /// </summary>
    static void Show(Transform t, string indent)
    {
        GameObject go = t.gameObject;
        if (!go.activeSelf)
        {
            return;
        }
        string line = indent + go.name + " (" + t.position.x.ToString("0") + ", " + t.position.y.ToString("0") + ")";
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            line += image.enabled == false ? " image hidden" : image.sprite == null ? string.Empty : " sprite " + image.sprite.name;
        }
        if (go.GetComponent<Graphic>()?.Draw() == 0)
        {
            line += " draws nothing";
        }
        if (go.GetComponent<Button>()?.interactable == false)
        {
            line += " locked";
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            line += " animator " + (animator.enabled ? "on " : "off ") + animator.currentState;
        }
        Console.WriteLine(line.TrimEnd());
        foreach (Transform child in t)
        {
            Show(child, indent + "  ");
        }
    }
}
