using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The viewer's scene as examples/ReplayHost builds it, started on a replay JSON text, with
/// PlayerPrefs in a fresh file unless one is given.
/// </summary>
public static class TestScene
{
    public static string SampleJson
    {
        get { return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "samples", "flight_replay.json")); }
    }

    public static ReplayScene Start(string json, Action<ReplayScene> configure = null, string playerPrefsPath = null)
    {
        EngineLoop.Reset();
        PlayerPrefs.FilePath = playerPrefsPath ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        ReplayScene scene = ReplayScene.Build();
        scene.Player.replayJson = new TextAsset(json);
        configure?.Invoke(scene);
        EngineLoop.StartScene();
        EngineLoop.Frame(Program.FrameTimeS);
        return scene;
    }

    // Runs one host command line, e.g. "key Space" or "wait 2".
    public static void Command(ReplayScene scene, string line)
    {
        Program.Run(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    }
}
