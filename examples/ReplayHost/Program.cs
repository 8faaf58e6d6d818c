/*
 * Runs the replay viewer headless, the way a player build would. Main runs the runtime
 * initializers, builds the scene, starts it and advances one frame. It then reads commands from
 * standard input until it ends, and Run dispatches each one. Input commands usually advance one
 * frame of FrameTimeS so the scene sees them, and "status" prints one line describing the scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Starts the viewer as a player build would: the replay path comes on the command line, the
/// scene is built, and the engine loop runs at a fixed frame time while commands from standard
/// input stand for the keyboard, the mouse and clicks.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every simulated frame lasts this long, and Wait steps time in these units.
    /// </summary>
    public const float FrameTimeS = 1f / 30f;

    public static void Main(string[] args)
    {
        // Runs the initializers of the assembly that holds CsvVisualizerReplayPlayer before the
        // scene is built.
        Application.RunRuntimeInitializeMethods(typeof(CsvVisualizerReplayPlayer).Assembly);
        ReplayScene scene = ReplayScene.Build();
        EngineLoop.StartScene();
        // Advances one frame so the first command meets a scene that has already run once.
        EngineLoop.Frame(FrameTimeS);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped.
            if (parts.Length == 0 || parts[0].StartsWith("#", StringComparison.Ordinal))
            {
                continue;
            }

            try
            {
                // Only format, argument and index errors are caught and printed as "? line:
                // message", so the loop goes on. For example, "wait" with no number fails on
                // parts[1]. Any other exception ends the program.
                Run(scene, parts);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + line + ": " + e.Message);
            }
        }
    }

    public static void Run(ReplayScene scene, string[] parts)
    {
        switch (parts[0])
        {
            case "wait":
                Wait(Number(parts[1]));
                break;
            case "key":
                // Key names are matched ignoring case. The frame after the press lets the scene
                // read it.
                Keyboard.current.Press(Enum.Parse<Key>(parts[1], true));
                EngineLoop.Frame(FrameTimeS);
                break;
            case "scroll":
                Mouse.current.Scroll(Number(parts[1]));
                EngineLoop.Frame(FrameTimeS);
                break;
            case "mouse":
                // Moving the mouse advances no frame. The new position is first seen on the frame
                // that a later command runs.
                Mouse.current.SetPosition(new Vector2(Number(parts[1]), Number(parts[2])));
                break;
            case "press":
                Mouse.current.PressLeft();
                EngineLoop.Frame(FrameTimeS);
                break;
            case "click":
                Find<Button>(parts[1]).onClick.Invoke();
                EngineLoop.Frame(FrameTimeS);
                break;
            case "dropdown":
                Find<Dropdown>(parts[1]).value = int.Parse(parts[2], CultureInfo.InvariantCulture);
                EngineLoop.Frame(FrameTimeS);
                break;
            case "status":
                Console.WriteLine(Status(scene));
                break;
            default:
                // Reaches Main as an ArgumentException, so an unknown command is reported and
                // skipped.
                throw new ArgumentException("unbekannter Befehl");
        }
    }

    public static void Wait(float seconds)
    {
        // Rounds up to whole frames, and the 1e-4 tolerance stops float drift from adding one.
        // "wait 1" runs 30 frames and "wait 0.05" runs 2. Zero or a negative value runs none.
        for (float t = 0f; t < seconds - 1e-4f; t += FrameTimeS)
        {
            EngineLoop.Frame(FrameTimeS);
        }
    }

    private static float Number(string text)
    {
        // Invariant culture, so the decimal separator is always a point.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static T Find<T>(string path) where T : Component
    {
        GameObject go = GameObject.Find(path);
        // A missing object and an object without T both end in the same ArgumentException.
        T component = go != null ? go.GetComponent<T>() : null;
        if (component == null)
        {
            throw new ArgumentException("kein " + typeof(T).Name + " unter " + path);
        }

        return component;
    }

    public static string Status(ReplayScene scene)
    {
        // Prints "-" when there is no entry, no active warning or no HUD text. Newlines in the HUD
        // text become " | " so the status stays on one line.
        CsvVisualizerReplayPlayer p = scene.Player;
        var entry = scene.Selector.GetCurrentEntry();
        Transform cam = scene.MainCamera.transform;
        GameObject hudText = GameObject.Find("ReplayHud/Text");
        return string.Format(CultureInfo.InvariantCulture,
            "t={0:0.00}/{1:0.00} playing={2} root={3} pivot={4} view={5} camera={6} fov={7:0.0} model={8} resolver={9} warning={10} cockpit={11} hud={12}",
            p.CurrentTimeS, p.DurationS, p.IsPlaying, Vec(p.transform.localPosition), Vec(p.modelPivot.localEulerAngles),
            scene.CameraRig.CurrentViewModeLabel, Vec(cam.position), scene.MainCamera.fieldOfView,
            entry != null ? entry.id : "-", scene.Resolver.lastStatus, p.ReceptionWarningActive ? p.ActiveReceptionWarningText : "-",
            GameObject.Find("ReplayHud/PilotCockpit") != null, hudText != null ? hudText.GetComponent<TMPro.TextMeshProUGUI>().text.Replace("\n", " | ") : "-");
    }

    private static string Vec(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.00},{1:0.00},{2:0.00})", v.x, v.y, v.z);
    }
}
