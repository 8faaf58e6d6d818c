/*
 * Tests start the scene through TestScene.Start, mostly on the sample replay, and check playback
 * control, track interpolation, height normalisation, georeferencing, reception warnings, texts,
 * suggested start and aerobatic overlays on CsvVisualizerReplayPlayer. Sample rewrites one exact
 * substring of the sample JSON after asserting it is there, so a changed sample fails at once
 * instead of leaving a test on unchanged data. Replay builds small synthetic tracks from
 * "t:z:speed" strings and derives the northward distance from time and speed. The host test
 * instead runs ReplayHost.dll as a separate dotnet process, writes a status command to its input
 * and matches its output.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What the replay player does, through the scene as examples/ReplayHost builds it, then the rules
/// it rests on: suggested start, zero height, reception events, overlay direction.
/// </summary>
public class ReplayPlayerTests
{
    /// <summary>
    /// Passed as the configure callback to keep the height resolver from running, so it does not
    /// change the model's height during the test.
    /// </summary>
    private static readonly Action<ReplayScene> NoResolver = s => s.Resolver.runOnStart = false;

    private static string Sample(string from, string to)
    {
        // Replace would return the text unchanged if the substring were missing, so the assert
        // makes that case fail here.
        Assert.Contains(from, TestScene.SampleJson);
        return TestScene.SampleJson.Replace(from, to);
    }

    // A replay heading north over ground at 0 m: points "t:z:speed[:extra json]".
    private static string Replay(string maneuvers, params string[] points)
    {
        // Split with a limit of 4 keeps extra JSON, which may contain colons, whole in the fourth
        // field; yM is t × speed / 3.6, the distance flown at that km/h speed since t 0, e.g.
        // "10:30:60" gives yM 166.67 and zM 30.
        var track = points.Select(p => p.Split(':', 4)).Select(f => string.Format(CultureInfo.InvariantCulture,
            "{{\"timeS\":{0},\"yM\":{1},\"zM\":{2},\"speedKmh\":{3}{4}}}",
            f[0], float.Parse(f[0], CultureInfo.InvariantCulture) * float.Parse(f[2], CultureInfo.InvariantCulture) / 3.6f, f[1], f[2], f.Length > 3 ? "," + f[3] : ""));
        // Relative altitude mode treats the zM values as heights over the origin; the maneuvers
        // string is inserted into the array as given.
        return "{\"meta\":{\"originLongitudeDeg\":8.54,\"originLatitudeDeg\":47.37,\"altitudeMode\":\"relative\"},\"track\":["
            + string.Join(",", track) + "],\"maneuvers\":[" + maneuvers + "]}";
    }

    private static void Near(float expectedDeg, float actualDeg)
    {
        // DeltaAngle wraps the difference into -180 to 180, so a local Euler angle of 346 counts
        // as -14; the allowed error is 0.5 degrees.
        Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(expectedDeg, actualDeg)), 0f, 0.5f);
    }

    /// <summary>
    /// The cases are the shipped sample, the sample with NaN in gpsDiagnostics, a path with no file
    /// behind it, and a file with one track point, each with its expected log and status line.
    /// </summary>
    [Theory]
    [InlineData("sample", "Replay JSON geladen aus Argument", "t=12.03/60.00 playing=True")]
    [InlineData("gpsDiagnostics with NaN", "Replay JSON geladen aus Argument", "t=12.03/60.00 playing=True")]
    [InlineData("missing file", "Replay JSON fehlt.", "playing=False")]
    [InlineData("one point", "Replay JSON enthält zu wenige Punkte.", "playing=False")]
    public void HostLoadsTheReplayNamedOnItsCommandLine(string input, string expectedLog, string expectedStatus)
    {
        // A fresh temp folder per run holds the written replay and the host's data folder.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "replay.json");
        if (input == "sample")
        {
            // The sample case points at the shipped file, so nothing is written into the temp
            // folder.
            path = Path.Combine(AppContext.BaseDirectory, "samples", "flight_replay.json");
        }
        else if (input == "one point")
        {
            // A single track point must be rejected with the too-few-points message.
            File.WriteAllText(path, "{\"meta\":{},\"track\":[{\"timeS\":0,\"xM\":1}]}");
        }
        else if (input != "missing file")
        {
            // NaN is not JSON (Python's json writes it): the file loads only if gpsDiagnostics is stripped first.
            File.WriteAllText(path, Sample("\"hdopMedian\": 0.9", "\"hdopMedian\": NaN"));
        }

        // When the tests themselves run under dotnet, that same executable starts the host;
        // otherwise dotnet is found on the PATH.
        string dotnet = Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet" ? Environment.ProcessPath : "dotnet";
        var start = new ProcessStartInfo(dotnet) { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ReplayHost.dll"));
        start.ArgumentList.Add(path);
        start.Environment["XDG_DATA_HOME"] = dir; // the host's PlayerPrefs file stays out of the user's folder
        using (Process host = Process.Start(start))
        {
            host.StandardInput.WriteLine("status");
            // Closing standard input after the single status command ends the host's input, so
            // ReadToEnd can complete once the host exits.
            host.StandardInput.Close();
            string output = host.StandardOutput.ReadToEnd();
            // Waits at most 60 s for the host to exit.
            Assert.True(host.WaitForExit(60000));
            Assert.Contains(expectedLog, output);
            Assert.Contains(expectedStatus, output);
        }

        // The recursive delete removes the written replay and the PlayerPrefs file the host kept
        // there.
        Directory.Delete(dir, true);
    }

    [Fact]
    public void PlaybackPausesTogglesSeeksAndLoopsOrStopsAtTheEnd()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson, NoResolver);
        CsvVisualizerReplayPlayer p = scene.Player;
        Assert.True(p.IsPlaying);

        p.PausePlayback();
        float paused = p.CurrentTimeS;
        TestScene.Command(scene, "wait 1");
        // While paused, a one-second wait must leave the time exactly unchanged.
        Assert.Equal(paused, p.CurrentTimeS);

        p.TogglePlayback();
        p.playbackSpeed = 2f;
        TestScene.Command(scene, "wait 1");
        // At speed 2, one second of frames advances playback by 2 s.
        Assert.Equal(paused + 2f, p.CurrentTimeS, 2);

        p.SetPlaybackTime(29f);
        Assert.Equal(29f, p.CurrentTimeS);
        p.SetPlaybackPositionNormalized(0.5f);
        // Half of the 60 s duration is 30 s.
        Assert.Equal(30f, p.CurrentTimeS);
        p.ResetPlayback();
        Assert.Equal(0f, p.CurrentTimeS);
        // Reset goes to 0 and also stops playback.
        Assert.False(p.IsPlaying);
        p.JumpToSuggestedStart();
        // The sample's suggested start is 12 s, its airborne start, because its explicit start is
        // 0.
        Assert.Equal(12f, p.CurrentTimeS);

        p.playbackSpeed = 1f;
        p.loop = false;
        p.SetPlaybackTime(59.5f);
        p.PlayPlayback();
        TestScene.Command(scene, "wait 1");
        // Without loop, playing from 59.5 s for a second stops at the 60 s end instead of running
        // past it.
        Assert.Equal(60f, p.CurrentTimeS);
        Assert.False(p.IsPlaying);

        p.loop = true;
        p.PlayPlayback();
        TestScene.Command(scene, "wait 1");
        Assert.True(p.IsPlaying);
        // With loop on, reaching the end restarts at the suggested start, so a second later the
        // time lies between 12 s and just past 13 s.
        Assert.InRange(p.CurrentTimeS, 12f, 13.01f);
    }

    [Fact]
    public void TrackGivesTheRootPositionAndThePivotHeadingPitchAndRoll()
    {
        CsvVisualizerReplayPlayer p = TestScene.Start(TestScene.SampleJson).Player;
        // The root transform carries the track position; the model pivot below it carries heading,
        // pitch and roll.
        Transform root = p.transform;
        p.SetPlaybackTime(12f);
        // Kept so heights are compared as differences, independent of the zero-height offset in
        // the root's y.
        float y12 = root.localPosition.y;

        // Climbing north at 14 s: xM 0, yM 122.25, zM 10 m above 12 s, pitch 14 nose up.
        p.SetPlaybackTime(14f);
        Assert.Equal(0f, root.localPosition.x, 2);
        Assert.Equal(122.25f, root.localPosition.z, 2);
        Assert.Equal(10f, root.localPosition.y - y12, 2);
        // Nose-up pitch shows as a negative x Euler angle, since a positive rotation about Unity's
        // x axis tips the forward axis down.
        Near(-14f, p.modelPivot.localEulerAngles.x);
        Near(0f, p.modelPivot.localEulerAngles.y);

        // Turning right at 22 s: roll 25, right wing down.
        p.SetPlaybackTime(22f);
        // In the same way a right roll of 25 appears as -25 about z.
        Near(-25f, p.modelPivot.localEulerAngles.z);

        // Flying east at 29 s: the heading follows the track.
        p.SetPlaybackTime(29f);
        Assert.Equal(136.78f, root.localPosition.x, 2);
        Assert.Equal(329.03f, root.localPosition.z, 2);
        // Flying east is a y rotation of about 90 degrees; the range allows for the turn still
        // easing out.
        Assert.InRange(p.modelPivot.localEulerAngles.y, 88f, 92f);

        // Loop top: samples at 32.5 and 33 s share zM 77.32; Catmull-Rom bulges 0.625 m between them.
        p.SetPlaybackTime(32.5f);
        float yTop = root.localPosition.y;
        p.SetPlaybackTime(32.75f);
        // Catmull-Rom also uses the neighbouring samples, so two equal heights still give a rise
        // between them, here checked to three decimals.
        Assert.Equal(0.625f, root.localPosition.y - yTop, 3);
    }

    [Fact]
    public void ModelBottomIsAlignedAndNormalisedOntoTheTerrainAtTheQuietStart()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson, NoResolver);
        CsvVisualizerReplayPlayer p = scene.Player;
        TestScene.Command(scene, "wait 2"); // the start normalisation's retry has run
        p.PausePlayback();
        // Measured at the zero reference time, the time the normalisation was computed for.
        p.SetPlaybackTime(p.ReplayZeroReferenceTimeS);

        Renderer[] model = p.modelPivot.GetComponentsInChildren<Renderer>(true);
        Assert.NotEmpty(model);
        float bottom = model.Min(r => r.bounds.min.y);
        // The bottom relative to the root must equal modelBottomClearanceM, and relative to the
        // terrain in Unity y must equal replayStartTerrainClearanceM.
        Assert.Equal(p.modelBottomClearanceM, bottom - p.transform.position.y, 3);
        float terrainY = (float)(ReplayScene.TerrainHeightM - scene.Georeference.height);
        Assert.Equal(p.replayStartTerrainClearanceM, bottom - terrainY, 2);
    }

    [Theory]
    [InlineData("relative", 0.0)] // relative track: origin at height 0 (plus the zero reference, 0 here)
    [InlineData("absolute", 5.0)] // originAltitudeM 425 less the median start altitude 420
    public void GeoreferenceAndGlobeAnchorTakeTheOriginFromMeta(string mode, double height)
    {
        // The relative case gets the same origin altitude change, which must leave its height at
        // 0.
        string json = Sample("\"altitudeMode\": \"relative\"", "\"altitudeMode\": \"" + mode + "\"").Replace("\"originAltitudeM\": 420.0", "\"originAltitudeM\": 425.0");
        ReplayScene scene = TestScene.Start(json);

        Assert.Equal(8.54, scene.Georeference.longitude, 9);
        Assert.Equal(47.37, scene.Georeference.latitude, 9);
        Assert.Equal(height, scene.Georeference.height, 6);
        // The player's globe anchor must hold the same longitude, latitude and height as the
        // georeference, as x, y and z.
        var anchor = scene.Player.GetComponent<CesiumForUnity.CesiumGlobeAnchor>().longitudeLatitudeHeight;
        Assert.Equal(8.54, anchor.x, 9);
        Assert.Equal(47.37, anchor.y, 9);
        Assert.Equal(height, anchor.z, 6);
    }

    [Fact]
    public void ReceptionWarningsStepDismissAndFollowTheThresholds()
    {
        CsvVisualizerReplayPlayer p = TestScene.Start(TestScene.SampleJson, NoResolver).Player;
        // The sample has two warnings, and its language code de gives the German status text.
        Assert.Equal("Warnungen erkannt: 2", p.ReceptionStatusText);

        p.SelectNextReceptionEvent();
        Assert.Equal(2.5f, p.CurrentTimeS);
        // Stepping to an event seeks to its time and pauses playback.
        Assert.False(p.IsPlaying);
        // The first event is a ground warning at 2.5 s caused by LQI; its text lists the cause,
        // both RSSI readings and the minimum LQI.
        Assert.Equal("Bodenwarnung: Signal kritisch (LQI min / LQI 2)\nRSSI 72.0 | RSSI2 70.0\nMin. LQI 40.0", p.ActiveReceptionWarningText);
        p.SelectNextReceptionEvent();
        Assert.Equal(42f, p.CurrentTimeS);
        Assert.Equal("Flugwarnung: Signal kritisch (RSSI / RSSI2)\nRSSI 24.0 | RSSI2 22.0\nMin. LQI 100.0", p.ActiveReceptionWarningText);
        p.SelectPreviousReceptionEvent();
        // Previous steps back to the first event.
        Assert.Equal(2.5f, p.CurrentTimeS);

        // A ground warning is deleted, a flight warning only muted.
        p.DismissCurrentReceptionWarning();
        Assert.False(p.ReceptionWarningActive);
        // The count drops from 2 to 1 because the ground event is removed.
        Assert.Equal(1, p.ReceptionEventCount);
        p.SelectNextReceptionEvent();
        Assert.Equal(42f, p.CurrentTimeS);
        Assert.True(p.ReceptionWarningActive);
        p.DismissCurrentReceptionWarning();
        Assert.False(p.ReceptionWarningActive);
        // Muting the flight warning keeps its event, so the count stays at 1.
        Assert.Equal(1, p.ReceptionEventCount);

        // RSSI 24 is not under 20; the rebuild brings the ground warning back.
        p.SetReceptionRssiThreshold(20f);
        Assert.Equal(1, p.ReceptionEventCount);
        // Index 0 being the ground warning shows that the rebuild ignores the earlier dismissal.
        Assert.True(p.ReceptionEvents[0].isGroundWarning);
    }

    [Fact]
    public void InlineLoopAndSidecarRollTurnTheModel()
    {
        string dir = Application.streamingAssetsPath;
        Directory.CreateDirectory(dir);
        string replay = Path.Combine(dir, "flight_replay.json");
        string sidecar = Path.Combine(dir, "flight_replay_maneuvers.json");
        // The replay and its maneuvers sidecar are written side by side into StreamingAssets under
        // the names the player loads.
        File.WriteAllText(replay, TestScene.SampleJson);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "samples", "flight_replay_maneuvers.json"), sidecar, true);
        CsvVisualizerReplayPlayer p;
        try
        {
            p = TestScene.Start("{}").Player; // the file in StreamingAssets wins over the TextAsset
        }
        finally
        {
            // Deleted once Start has loaded them, so later tests do not pick up these files.
            File.Delete(replay);
            File.Delete(sidecar);
        }

        // The loaded path shows the replay came from StreamingAssets, not from the "{}" TextAsset.
        Assert.Equal(replay, p.LoadedJsonPath);
        p.SetPlaybackTime(25f);
        // At 25 s the sidecar's roll overlay is a full 180 degrees.
        Assert.Equal(180f, p.CurrentAerobaticRollOverlayDeg, 2);
        Assert.True(p.modelPivot.up.y < -0.5f); // roll 25 + 180: upside down
        p.SetPlaybackTime(33f);
        // At 33 s the inline loop gives a pitch overlay of 180 and no roll.
        Assert.Equal(180f, p.CurrentAerobaticPitchOverlayDeg, 2);
        Assert.Equal(0f, p.CurrentAerobaticRollOverlayDeg);
    }

    /// <summary>
    /// The fr case has no texts of its own here, so both the play label and the status fall back to
    /// German.
    /// </summary>
    [Theory]
    [InlineData("en", "Play", "Warnings detected: 2")]
    [InlineData("es", "Iniciar", "Advertencias detectadas: 2")]
    [InlineData("fr", "Start", "Warnungen erkannt: 2")]
    public void LanguageCodeChoosesTheTexts(string code, string play, string status)
    {
        CsvVisualizerReplayPlayer p = TestScene.Start(Sample("\"languageCode\": \"de\"", "\"languageCode\": \"" + code + "\"")).Player;

        Assert.Equal(play, p.Tr("hud_play"));
        Assert.Equal(status, p.ReceptionStatusText);
    }

    /// <summary>
    /// A zero explicit start counts as unset, so the airborne start comes next, then the motion
    /// start; when all are zero the start is 0.
    /// </summary>
    [Theory]
    [InlineData(5f, 12f, 3f, 5f)] // explicit
    [InlineData(0f, 12f, 3f, 12f)] // airborne
    [InlineData(0f, 0f, 3f, 3f)] // motion
    [InlineData(0f, 0f, 0f, 0f)]
    public void SuggestedStartIsExplicitElseAirborneElseMotion(float explicitS, float airborneS, float motionS, float expectedS)
    {
        string meta = string.Format(CultureInfo.InvariantCulture, "\"suggestedStartTimeS\": {0}, \"suggestedAirborneStartTimeS\": {1}, \"suggestedMotionStartTimeS\": {2}", explicitS, airborneS, motionS);
        // The sample's three suggested-start fields are replaced together in one substring.
        CsvVisualizerReplayPlayer p = TestScene.Start(Sample("\"suggestedStartTimeS\": 0, \"suggestedAirborneStartTimeS\": 12.0, \"suggestedMotionStartTimeS\": 3.0", meta)).Player;

        // Playback begins at the chosen time and has run one frame by the time Start returns, so
        // one frame time is added.
        Assert.Equal(expectedS + Program.FrameTimeS, p.CurrentTimeS, 3);
    }

    [Theory]
    [InlineData("5 5 5 40 5 5 5", "0 0 0 0 0 0 0", 5f, 0f)] // median of the quiet samples; the spike is ignored
    [InlineData("9 9 2 2 2 2 2 2", "30 30 0 0 0 0 0 0", 2f, 1f)] // moving samples do not count
    [InlineData("1 1 1 3 3 3", "0 0 30 30 30 30", 2f, 0f)] // under six quiet samples: the first six heights
    public void ZeroHeightIsTheMedianOfTheQuietStart(string heights, string speeds, float zeroM, float referenceS)
    {
        // Start samples are 0.5 s apart, followed by eight samples from 5 to 12 s at 30 m and 60
        // km/h, so the replay also has a moving part.
        string[] z = heights.Split(' '), v = speeds.Split(' ');
        var points = z.Select((h, i) => (i * 0.5f).ToString(CultureInfo.InvariantCulture) + ":" + h + ":" + v[i])
            .Concat(Enumerable.Range(0, 8).Select(i => (5 + i) + ":30:60")).ToArray();
        ReplayScene scene = TestScene.Start(Replay("", points));

        // Worked case two: the first two samples move at 30 km/h and are skipped, and the quiet
        // samples from 1 s on all sit at 2 m, so the zero is 2 m and the reference time 1 s.
        Assert.Equal(zeroM, scene.Player.ReplayZeroHeightOffsetM, 3);
        Assert.Equal(referenceS, scene.Player.ReplayZeroReferenceTimeS, 3);
        Assert.Equal(zeroM, scene.Georeference.height, 3); // the origin rises by what the track is lowered
    }

    [Theory]
    [InlineData("rssi", 20f, false, "Warnungen erkannt: 1", "Flugwarnung: Signal kritisch (RSSI)")]
    [InlineData("tql", 40f, true, "Warnungen erkannt: 1", "Bodenwarnung: Signal kritisch (LQI min)")]
    [InlineData("rssi", 40f, false, "Keine Warnungen vorhanden", "")] // under the LQI threshold 60, not under RSSI's 35
    [InlineData("rssi", 0f, false, "Keine Warnungen vorhanden", "")] // 0 is no reading, not a weak signal
    [InlineData("all", 0f, true, "Keine RSSI-/LQI-Telemetrie erkannt", "")]
    public void ReceptionEventsComeFromLowRssiOrLqiOnTheGroundOrInFlight(string field, float low, bool onGround, string status, string warning)
    {
        // 21 samples at 0.5 s cover 0 to 10 s; the tested field drops to low only from 4 s up to
        // before 6 s, while "all" keeps every field low throughout.
        var points = Enumerable.Range(0, 21).Select(i =>
        {
            float t = i * 0.5f;
            Func<string, float, string> value = (name, healthy) => "\"" + name + "\":"
                + (field == "all" || (field == name && t >= 4f && t < 6f) ? low : healthy).ToString(CultureInfo.InvariantCulture);
            // Ground samples sit at z 0 and speed 0, flight samples at 30 m and 60 km/h, which
            // decides between ground and flight warnings.
            return t.ToString(CultureInfo.InvariantCulture) + (onGround ? ":0:0:" : ":30:60:")
                + string.Join(",", value("rssi", 70f), value("rssi2", 70f), value("tql", 100f), value("tql2", 100f));
        }).ToArray();
        CsvVisualizerReplayPlayer p = TestScene.Start(Replay("", points)).Player;

        Assert.Equal(status, p.ReceptionStatusText);
        p.SelectNextReceptionEvent();
        // Only the first line, with the warning kind and cause, is compared; where no event
        // exists, the expected first line is empty.
        Assert.Equal(warning, p.ActiveReceptionWarningText.Split('\n')[0]);
    }

    [Theory]
    [InlineData("loop", 0f, 90f, 0f)]
    [InlineData("split_s", 0f, -90f, 0f)]
    [InlineData("loop", -360f, -90f, 0f)]
    [InlineData("roll", 0f, 0f, 56.25f)]
    [InlineData("roll_left", 0f, 0f, -56.25f)]
    [InlineData("roll", -360f, 0f, -56.25f)]
    public void OverlayAddsLoopsToPitchAndRollsToRollWithTheirSign(string type, float rotationDeg, float pitchDeg, float rollDeg)
    {
        // The maneuver runs from 8 to 12 s with its peak at 10 s and one rotation; a rotationDeg
        // of -360 reverses its sign.
        string maneuver = string.Format(CultureInfo.InvariantCulture,
            "{{\"type\":\"{0}\",\"startTimeS\":8,\"peakTimeS\":10,\"endTimeS\":12,\"rotations\":1,\"rotationDeg\":{1}}}", type, rotationDeg);
        // A level northward track at 30 m and 60 km/h, so the track's own attitude adds nothing to
        // the pivot's rotation.
        CsvVisualizerReplayPlayer p = TestScene.Start(Replay(maneuver, Enumerable.Range(0, 21).Select(t => t + ":30:60").ToArray())).Player;

        p.SetPlaybackTime(9f); // a quarter through: a loop at 90 degrees, a roll eased to 56.25
        Assert.Equal(pitchDeg, p.CurrentAerobaticPitchOverlayDeg, 2);
        Assert.Equal(rollDeg, p.CurrentAerobaticRollOverlayDeg, 2);
        // With no track attitude, forward.y equals sin(pitch) and up.x equals sin(roll); e.g.
        // pitch 90 gives forward.y 1 and roll 56.25 gives up.x about 0.83.
        Assert.Equal(Math.Sin(pitchDeg * Math.PI / 180), p.modelPivot.forward.y, 3); // nose up for +pitch
        Assert.Equal(Math.Sin(rollDeg * Math.PI / 180), p.modelPivot.up.x, 3); // right wing down for +roll
    }
}
