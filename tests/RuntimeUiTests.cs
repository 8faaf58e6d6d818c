/*
 * HUD and input tests start the scene, find UI objects by their hierarchy path, read their
 * TextMeshPro text and drive them with click and key host commands, then check that the player and
 * camera rig react. Texts are German from the sample's language code, and English where a test
 * switches it.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class RuntimeUiTests
{
    /// <summary>
    /// Looks the object up by its full path, so a renamed or missing object fails the test at this
    /// lookup.
    /// </summary>
    private static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<TextMeshProUGUI>().text;
    }

    [Fact]
    public void HudShowsTheReplayStateAndItsButtonsCallThePlayer()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson);
        CsvVisualizerReplayPlayer player = scene.Player;

        // Header, time with its running state, view name and button label are checked while the
        // replay plays.
        Assert.StartsWith("Flug-Replay\n", Text("ReplayHud/Text"));
        Assert.Contains("Zeit: " + player.CurrentTimeS.ToString("0.0") + " / 60.0 s (läuft)", Text("ReplayHud/Text"));
        Assert.Contains("Ansicht: Verfolgung", Text("ReplayHud/Text"));
        Assert.Equal("Pause", Text("ReplayHud/PlayPause/Label"));

        TestScene.Command(scene, "click ReplayHud/PlayPause");
        Assert.False(player.IsPlaying);
        // Clicking pauses playback and switches the button label from Pause to Start.
        Assert.Equal("Start", Text("ReplayHud/PlayPause/Label"));

        // The banner object exists only once a warning is selected.
        Assert.Null(GameObject.Find("ReplayHud/Banner"));
        TestScene.Command(scene, "click ReplayHud/NextWarning");
        // From no selection, the next-warning button selects index 0 and shows the banner.
        Assert.Equal(0, player.SelectedReceptionEventIndex);
        Assert.StartsWith("⚠ Empfangswarnung  ", Text("ReplayHud/Banner/Label"));

        TestScene.Command(scene, "click ReplayHud/Reset");
        Assert.Equal(0f, player.CurrentTimeS);

        bool tracking = scene.CameraRig.PictureInPictureWindowVisible;
        TestScene.Command(scene, "click ReplayHud/ShowTracking");
        // The tracking button toggles the picture-in-picture window, compared against its state
        // before the click.
        Assert.NotEqual(tracking, scene.CameraRig.PictureInPictureWindowVisible);

        TestScene.Start("{}");
        // A new scene on empty JSON has no replay, so the HUD shows only its not-ready line.
        Assert.Equal("Flug-Replay\nReplay noch nicht bereit.", Text("ReplayHud/Text"));
    }

    [Fact]
    public void KeysTogglePlaybackSeekAndStepThroughWarnings()
    {
        ReplayScene scene = TestScene.Start(TestScene.SampleJson);
        CsvVisualizerReplayPlayer player = scene.Player;

        TestScene.Command(scene, "key Space");
        // The wait lets the key press take effect over a few frames before playback is checked.
        TestScene.Command(scene, "wait 0.2");
        Assert.False(player.IsPlaying);
        float time = player.CurrentTimeS;

        TestScene.Command(scene, "key RightArrow");
        Assert.Equal(time + 5f, player.CurrentTimeS, 3);
        TestScene.Command(scene, "key LeftArrow");
        TestScene.Command(scene, "key LeftArrow");
        // Arrows step 5 s: one right and two left end 5 s before the starting time.
        Assert.Equal(time - 5f, player.CurrentTimeS, 3);
        TestScene.Command(scene, "key Home");
        Assert.Equal(0f, player.CurrentTimeS);
        TestScene.Command(scene, "key End");
        // Home goes to 0 and End to the suggested start.
        Assert.Equal(player.SuggestedStartTimeS, player.CurrentTimeS, 3);

        TestScene.Command(scene, "key PageDown");
        TestScene.Command(scene, "key PageDown");
        // Two PageDowns from no selection reach index 1.
        Assert.Equal(1, player.SelectedReceptionEventIndex);
        TestScene.Command(scene, "key PageUp");
        Assert.Equal(0, player.SelectedReceptionEventIndex);
        Assert.True(player.ReceptionWarningActive);
        TestScene.Command(scene, "key Escape");
        // Escape dismisses the selected warning.
        Assert.False(player.ReceptionWarningActive);
    }

    [Fact]
    public void CockpitShowsOnlyInPilotViewAndTogglesTheHorizon()
    {
        // The language code is switched to English, so the cockpit texts compared below are in
        // English.
        ReplayScene scene = TestScene.Start(TestScene.SampleJson.Replace("\"languageCode\": \"de\"", "\"languageCode\": \"en\""));
        Assert.Null(GameObject.Find("ReplayHud/PilotCockpit"));

        TestScene.Command(scene, "click ViewPopupRoot/Header");
        // Row_1 of the view popup selects the pilot view, which adds the cockpit panel.
        TestScene.Command(scene, "click ViewPopupRoot/Panel/Row_1");
        Assert.Contains("Heading: ", Text("ReplayHud/PilotCockpit/Text"));
        bool horizon = scene.CameraRig.PilotHorizonEnabled;
        Assert.Equal(horizon ? "Pilot view: horizon on" : "Pilot view: horizon off", Text("ReplayHud/PilotCockpit/Horizon/Label"));

        TestScene.Command(scene, "click ReplayHud/PilotCockpit/Horizon");
        Assert.NotEqual(horizon, scene.CameraRig.PilotHorizonEnabled);
        // The horizon button flips the camera rig's horizon and its label together.
        Assert.Equal(horizon ? "Pilot view: horizon off" : "Pilot view: horizon on", Text("ReplayHud/PilotCockpit/Horizon/Label"));

        TestScene.Command(scene, "click ViewPopupRoot/Header");
        TestScene.Command(scene, "click ViewPopupRoot/Panel/Row_2");
        // Row_2 selects another view, and the cockpit panel is removed again.
        Assert.Null(GameObject.Find("ReplayHud/PilotCockpit"));
    }
}
