using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game's scripts: builds the scenes, runs frames of 1/30 s and
/// passes on typed commands, one a line, printing a screen line after each.
/// </summary>
public static class Program
{
    /// <summary>The length of one frame, in seconds.</summary>
    public const float Frame = 1f / 30;

    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    /// <summary>One run: until the input ends or the game quits; prefs are written at the end.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        Scenes.Start();
        output.WriteLine(ScreenLine());
        string line;
        while (!EngineHost.quitRequested && (line = input.ReadLine()) != null)
        {
            output.WriteLine(Execute(line));
        }
        PlayerPrefs.Save();
    }

    public static string Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string report = "";
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "wait":
                    for (int n = (int)Math.Round(Number(words[1]) / Frame); n > 0; n--)
                    {
                        EngineHost.Step(Frame);
                    }
                    break;
                case "key":
                    EngineHost.Press(Enum.Parse<KeyCode>(words[1]));
                    EngineHost.Step(Frame);
                    break;
                case "click":
                    // What a button's OnClick does: the method goes to the canvas's components.
                    Scenes.Canvas.SendMessage(words[1], words.Length > 2 ? int.Parse(words[2]) : null);
                    EngineHost.Step(Frame);
                    break;
                case "scroll":
                    zoommanager.Instance.Slider.GetComponent<Scrollbar>().value = Number(words[1]);
                    break;
                case "look":
                    Vector3 point = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    GameObject player = GameObject.FindGameObjectWithTag("Player");
                    player.transform.rotation = Quaternion.LookRotation(point - Camera.main.transform.position, Vector3.up);
                    break;
                case "show":
                    GameObject shown = EngineHost.Find(words[1]);
                    report = shown == null
                        ? words[1] + " is not here\n"
                        : $"{shown.name} at {shown.transform.position} turned {shown.transform.eulerAngles} active={shown.activeSelf} {shown.GetComponent<Animator>()}\n";
                    break;
                default:
                    report = "unknown command: " + words[0] + " (wait, key, click, scroll, look, show)\n";
                    break;
            }
        }
        catch (Exception e)
        {
            report = e.GetType().Name + ": " + e.Message + "\n";
        }
        return report + ScreenLine();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>Scene, state, the canvas objects shown, the timer and target texts, the camera's view.</summary>
    static string ScreenLine()
    {
        GUIManager gui = GUIManager.Instance;
        Camera cam = Camera.main;
        string shown = string.Join(" ", Scenes.CanvasObjects.Where(o => o.activeInHierarchy).Select(o => o.name));
        return $"[{SceneManager.GetActiveScene().name}] {GameManager.Instance.mainstate} | shown: {shown} | timer {gui.gameTimerTxt.text} | targets {gui.Targettxt.text} | fov {(cam == null ? "-" : cam.fieldOfView.ToString(CultureInfo.InvariantCulture))}";
    }
}
