/*
 * Regression checks build a scene with TestScene.Start, push it through the player, resolver,
 * selector and terrain, then assert on visible state: status strings, playing flags, popup row
 * counts and the model's clearance over the terrain. Clearance compares the model's lowest
 * renderer bound with the terrain height, moved into Unity y by subtracting the georeference
 * height. AssertResolvedWithDesiredClearance pauses and seeks to the resolver's reference time
 * before measuring, so the result does not depend on where playback had got to. Most tests change
 * flags in the configure callback, which runs before the scene starts, then advance time with host
 * commands such as wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Faults that were mended in the viewer, each through the path where it showed.
/// </summary>
public class RegressionTests
{
    // The model's lowest point above the flat terrain stand-in, in Unity metres.
    private static float Clearance(ReplayScene scene)
    {
        // The true argument also collects renderers on inactive children, and the minimum
        // bounds.min.y across all of them is taken as the model's lowest world point.
        float bottom = scene.Player.modelPivot.GetComponentsInChildren<Renderer>(true).Min(r => r.bounds.min.y);
        // Subtracting the georeference height puts the terrain height in the same frame as Unity
        // y; e.g. terrain 420 m with the origin at 425 m gives terrain y -5, and a bottom at y -3
        // then gives 2 m clearance.
        return bottom - (float)(scene.Terrain.terrainHeightM - scene.Georeference.height);
    }

    // The resolver is done and, seen at its reference time, the model's lowest point sits at the desired clearance.
    private static void AssertResolvedWithDesiredClearance(ReplayScene scene)
    {
        // Checked first, so a failed resolve reports its own status instead of a clearance
        // mismatch.
        Assert.Equal("resolved", scene.Resolver.lastStatus);
        // Paused so the following seek leaves the model posed at exactly the resolver's reference
        // time, the moment its measurement belongs to.
        scene.Player.PausePlayback();
        scene.Player.SetPlaybackTime(scene.Resolver.lastReferenceTimeS);

        // Precision 2 compares to two decimal places, so agreement to about a centimetre is
        // required.
        Assert.Equal(scene.Resolver.desiredGroundClearanceM, Clearance(scene), 2);
    }

    [Fact]
    public void GpsDiagnosticsBetweenTwoFieldsIsStrippedAndTheReplayLoads()
    {
        // The gpsDiagnostics object sits between meta and track on its own line; the replay must
        // still load with all three track points.
        string json = "{\"meta\":{\"originLongitudeDeg\":8.5},\n\"gpsDiagnostics\":{\"fixCount\":3},\n"
            + "\"track\":[{\"timeS\":0,\"xM\":0},{\"timeS\":2,\"xM\":10},{\"timeS\":4,\"xM\":20}]}";
        ReplayScene scene = TestScene.Start(json);

        Assert.True(scene.Player.HasReplay);
        Assert.Equal(3, scene.Player.TrackCount);
    }

    [Fact]
    public void ReceptionWarningIsOffAfterSeekingBackBeforeALaterEvent()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson);
        scene.Player.SetPlaybackTime(40f);
        // At 40 s the sample's reception warning is active, which gives the later seek a state to
        // clear.
        Assert.True(scene.Player.ReceptionWarningActive);

        scene.Player.SetPlaybackTime(20f);

        // Seeking backwards must re-evaluate the warning for 20 s rather than keep the state from
        // the later time.
        Assert.False(scene.Player.ReceptionWarningActive);
    }

    [Fact]
    public void StartNormalisationRetryAfterAModelSwapKeepsTheModelOnTheTerrain()
    {
        // With the resolver off, only the player's own start normalisation and its retry move the
        // model; the model swap falls between the first run and the retry.
        ReplayScene scene = TestScene.Start(TestScene.SampleJson, s => s.Resolver.runOnStart = false);
        TestScene.Command(scene, "wait 2");
        scene.Selector.SelectNextModel();
        TestScene.Command(scene, "wait 2");
        scene.Player.PausePlayback();
        scene.Player.SetPlaybackTime(scene.Player.ReplayStartTerrainReferenceTimeS);

        // Measured at the player's start-terrain reference time, where the retry must have placed
        // the new model's bottom at replayStartTerrainClearanceM.
        Assert.Equal(scene.Player.replayStartTerrainClearanceM, Clearance(scene), 2);
    }

    [Fact]
    public void HeightResolverMeasuresAPlayingReplayAtItsReferenceTime()
    {
        // With the player's normalisation off, only the resolver sets the height, and it must
        // measure correctly while the replay keeps playing.
        ReplayScene scene = TestScene.Start(TestScene.SampleJson, s => s.Player.autoNormalizeReplayStartToTerrain = false);
        TestScene.Command(scene, "wait 2");
        AssertResolvedWithDesiredClearance(scene);
    }

    [Fact]
    public void HeightResolverAddsToThePlayersOwnStartNormalisation()
    {
        // Playback stays paused but start normalisation stays on, so the resolver's result has to
        // land on top of the player's own adjustment and still give the desired clearance.
        ReplayScene scene = TestScene.Start(TestScene.SampleJson, s => s.Player.playOnStart = false);
        TestScene.Command(scene, "wait 2");
        AssertResolvedWithDesiredClearance(scene);
    }

    [Fact]
    public void HeightResolverMeasuresAtItsReferenceTimeWhenTheUserSeeksWhileItWaits()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson, s => s.Player.autoNormalizeReplayStartToTerrain = false);
        TestScene.Command(scene, "wait 1");
        // End jumps to the suggested start and PageDown to the next reception event, so the replay
        // is seeked twice while the resolver waits.
        TestScene.Command(scene, "key End");
        TestScene.Command(scene, "key PageDown");
        TestScene.Command(scene, "wait 1");
        AssertResolvedWithDesiredClearance(scene);
    }

    [Fact]
    public void HeightResolverResumesAPlayingReplayWhenALaterAttemptResolves()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson, s =>
        {
            s.Player.autoNormalizeReplayStartToTerrain = false;
            // Terrain at 2500 m is far from the track, so the first attempt is expected to end
            // with offset-out-of-range.
            s.Terrain.terrainHeightM = 2500.0;
        });
        TestScene.Command(scene, "wait 1.2");
        Assert.Equal("offset-out-of-range", scene.Resolver.lastStatus);

        // Restoring the scene's default terrain height lets a later attempt resolve; playback must
        // then be running again.
        scene.Terrain.terrainHeightM = ReplayScene.TerrainHeightM;
        TestScene.Command(scene, "wait 1");

        Assert.Equal("resolved", scene.Resolver.lastStatus);
        Assert.True(scene.Player.IsPlaying);
    }

    [Fact]
    public void ModelPopupRowsFollowTheModelListWhenItChangesAfterStart()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson);
        // The entry is disabled after start and the popup opened only afterwards, so its panel
        // must be built from the current list and hold one row.
        scene.Selector.availableModels[1].enabled = false;
        TestScene.Command(scene, "wait 0.1");
        TestScene.Command(scene, "click Canvas/ModelPopupRoot/Header");

        Assert.Equal(1, GameObject.Find("Canvas/ModelPopupRoot/Panel").transform.childCount);
    }

    [Fact]
    public void ModelDropdownStillSelectsAfterTheSelectorIsDisabledAndEnabledAgain()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson);
        // Disabling the selector for a frame and enabling it again must leave the dropdown wired,
        // so choosing option 1 still selects the entry with id trainer.
        scene.Selector.enabled = false;
        TestScene.Command(scene, "wait 0.1");
        scene.Selector.enabled = true;
        TestScene.Command(scene, "dropdown Canvas/ModelDropdown 1");

        Assert.Equal("trainer", scene.Selector.GetCurrentEntry().id);
    }

    [Fact]
    public void RuntimeVisualTrimStaysTheSameWhenTheUserSeeksToTheSameTimeAgain()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson, s =>
        {
            // Every automatic height correction starts off, so only the runtime trim, switched on
            // below, moves the model.
            s.Player.useSingleRootHeightCorrection = false;
            s.Player.useRuntimeVisualTrim = false;
            s.Player.autoNormalizeReplayStartToTerrain = false;
            s.Player.playOnStart = false;
            s.Resolver.runOnStart = false;
        });
        // The terrain is moved to 1 m above the model's lowest point at 20 s.
        scene.Player.SetPlaybackTime(20f);
        // Worked case: if the model's bottom is 3 m above the terrain, the terrain is raised by 4
        // m and ends 1 m above the bottom.
        scene.Terrain.terrainHeightM += Clearance(scene) + 1.0;
        scene.Player.useRuntimeVisualTrim = true;

        // Three seeks to the same time must not stack the trim; each has to give the same
        // correction.
        scene.Player.SetPlaybackTime(20f);
        scene.Player.SetPlaybackTime(20f);
        scene.Player.SetPlaybackTime(20f);

        // The trim lifts the model by the target clearance plus the 1 m the terrain sits above the
        // bottom, after which the measured clearance equals the target.
        Assert.Equal(scene.Player.runtimeVisualTargetClearanceM + 1f, scene.Player.RuntimeVisualTrimM, 2);
        Assert.Equal(scene.Player.runtimeVisualTargetClearanceM, Clearance(scene), 2);
    }
}
