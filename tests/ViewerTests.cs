using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewerTests
{
    /// <summary>
    /// Three track points whose last timeS is 4.5, so the expected duration is 4.5 seconds.
    /// </summary>
    private const string ThreePoints = "{\"meta\":{\"originLongitudeDeg\":8.5,\"originLatitudeDeg\":47.3,\"originAltitudeM\":420},"
        + "\"track\":[{\"timeS\":0,\"xM\":0,\"yM\":0,\"zM\":0},{\"timeS\":2,\"xM\":10,\"yM\":0,\"zM\":0},{\"timeS\":4.5,\"xM\":20,\"yM\":0,\"zM\":1}]}";

    [Fact]
    public void PlayerStartedByTheEngineLoopLoadsItsReplayJson()
    {
        // Engine loop state is static, so it is cleared first; test parallelization is disabled
        // for the same reason.
        EngineLoop.Reset();
        // Points PlayerPrefs at a fresh temp file instead of a shared one.
        PlayerPrefs.FilePath = Path.GetTempFileName();
        var root = new GameObject("ReplayRoot");
        var player = root.AddComponent<CsvVisualizerReplayPlayer>();
        player.replayJson = new TextAsset(ThreePoints);
        // The replay is assigned before the scene starts, and one frame runs before the
        // assertions.
        EngineLoop.StartScene();
        EngineLoop.Frame(0.02f);

        Assert.True(player.HasReplay);
        Assert.Equal(3, player.TrackCount);
        Assert.Equal(4.5f, player.DurationS, 3);
    }
}
