/*
 * Drives a replay scene built by TestScene.Start through text commands (pointer moves, clicks,
 * presses, wheel steps and waits), then checks the follow camera, the model and view popups, the
 * model selector and the terrain height resolver. Each test starts its own scene from
 * TestScene.SampleJson, some with a setup callback that edits the scene first, and one with a
 * prefs file path shared by two runs. The first group covers one job per test. The second group
 * checks the rules beneath: label mapping, wheel handling over the UI, index mapping past skipped
 * entries, persisted choices and the resolver's limit.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using View = CsvVisualizerFollowCamera.CameraViewMode;

/// <summary>
/// The camera, the popups, the model selection and the height resolver, through the scene as
/// examples/ReplayHost builds it, then the rules they rest on.
/// </summary>
public class CameraAndModelTests
{
    /// <summary>
    /// Hierarchy path prefixes; popup parts such as Header, Panel and Panel/Row_n are appended to
    /// them to find or click objects with GameObject.Find.
    /// </summary>
    private const string ModelPopup = "Canvas/ModelPopupRoot/";
    private const string ViewPopup = "Canvas/ViewPopupRoot/";
    /// <summary>
    /// Parks the pointer at screen point (1500, 100), so no popup lies under it when wheel steps or
    /// view checks follow.
    /// </summary>
    private const string AwayFromUi = "mouse 1500 100";

    // -------- one test per job --------

    [Fact]
    public void CameraFollowsInEachViewZoomsOnTheWheelAndShowsTheInsetOutsideChase()
    {
        ReplayScene s = TestScene.Start(TestScene.SampleJson);
        CsvVisualizerFollowCamera rig = s.CameraRig;
        Transform cam = s.MainCamera.transform;
        // The pointer leaves the UI first, so the scroll below reaches the camera and not a popup.
        TestScene.Command(s, AwayFromUi);
        TestScene.Command(s, "wait 0.5");
        Vector3 root = s.Player.transform.position;
        Assert.True(cam.position.z < root.z - 5f && cam.position.y > root.y, "chase camera behind and above the model");
        // In chase view no inset camera object exists; it appears in the pilot and ground views
        // below.
        Assert.Null(Inset());

        TestScene.Command(s, "scroll 3");
        // The wait gives the zoom time to reach its new value, which is read as a range rather
        // than an exact number.
        TestScene.Command(s, "wait 1");
        Assert.InRange(s.MainCamera.fieldOfView, 33f, 33.5f); // 60° less 3 notches of 9°

        rig.SetViewMode(View.Pilot);
        TestScene.Command(s, "wait 0.1");
        Transform pivot = s.Player.modelPivot;
        // In pilot view the camera sits at the current entry's pilotCameraLocalOffset, taken
        // through the model pivot into world space.
        Near(pivot.TransformPoint(s.Selector.GetCurrentEntry().pilotCameraLocalOffset), cam.position);
        Assert.True(pivot.forward.y > 0.2f && Vector3.Dot(pivot.forward, cam.forward) > 0.996f, "horizon on: the view pitches with the model");
        // Turning the horizon option off levels the camera, so its forward vector has no vertical
        // part while the model still pitches.
        rig.TogglePilotHorizonEnabled();
        TestScene.Command(s, "wait 0.1");
        Assert.Equal(0f, cam.forward.y, 3);

        Camera inset = Inset().GetComponent<Camera>();
        // The inset camera renders into the texture the rig exposes, not to the screen.
        Assert.Same(rig.PictureInPictureTexture, inset.targetTexture);
        Assert.True(inset.transform.position.z < pivot.position.z - 5f, "the inset shows the chase view");
        // Hiding the window removes the inset camera object; the second toggle restores it, so the
        // ground view below starts with the window visible.
        rig.TogglePictureInPictureWindowVisible();
        TestScene.Command(s, "wait 0.1");
        Assert.Null(Inset());
        rig.TogglePictureInPictureWindowVisible();

        rig.SetViewMode(View.Ground);
        TestScene.Command(s, "wait 0.1");
        Assert.NotNull(Inset());
        Assert.Equal(14f, cam.position.x, 2); // standpoint 14 m right of the take-off track (x = 0)
    }

    [Fact]
    public void PopupsOpenOnTheirHeaderSelectOnARowAndCloseOnAPressOutside()
    {
        ReplayScene s = TestScene.Start(TestScene.SampleJson);
        Assert.Null(GameObject.Find(ModelPopup + "Panel"));
        // Opening the model popup builds a Panel with one row per selectable model, two in the
        // sample.
        TestScene.Command(s, "click " + ModelPopup + "Header");
        Assert.Equal(2, GameObject.Find(ModelPopup + "Panel").transform.childCount);

        Press(s, ModelPopup + "Panel"); // a press on the open list keeps it open for the click
        TestScene.Command(s, "click " + ModelPopup + "Panel/Row_1");
        Assert.Equal("trainer", s.Selector.GetCurrentEntry().id);
        // Choosing a row also moves the plain Dropdown's value, and the header shows the display
        // name while the id stays lower case.
        Assert.Equal(1, ((Dropdown)s.Selector.dropdownComponent).value);
        Assert.Null(GameObject.Find(ModelPopup + "Panel"));
        Assert.Equal("Trainer", GameObject.Find(ModelPopup + "Header/HeaderLabel").GetComponent<TextMeshProUGUI>().text);

        // The view rows follow GetViewModeLabels order, so Row_2 is the ground view.
        TestScene.Command(s, "click " + ViewPopup + "Header");
        TestScene.Command(s, "click " + ViewPopup + "Panel/Row_2");
        Assert.Equal(View.Ground, s.CameraRig.CurrentViewMode);
        Assert.Null(GameObject.Find(ViewPopup + "Panel"));

        TestScene.Command(s, "click " + ModelPopup + "Header");
        // A press on the other popup's header closes the open model list.
        Press(s, ViewPopup + "Header");
        Assert.Null(GameObject.Find(ModelPopup + "Panel"));
        TestScene.Command(s, AwayFromUi);
    }

    [Fact]
    public void ModelsSwapUnderTheAnchorWithTheirOffsetsAndWithoutPhysics()
    {
        ReplayScene s = TestScene.Start(TestScene.SampleJson);
        Transform anchor = s.Selector.modelAnchor;
        Dropdown dropdown = (Dropdown)s.Selector.dropdownComponent;
        // Dropdown options list the model entries by display name, in list order.
        Assert.Equal(new[] { "Segler", "Trainer" }, dropdown.options.Select(o => o.text));
        s.CameraRig.SetViewMode(View.Pilot);

        // Picking option 1 replaces the anchor's child rather than adding one, so the anchor holds
        // exactly one model.
        TestScene.Command(s, "dropdown Canvas/ModelDropdown 1");
        Transform model = anchor.GetChild(0);
        Assert.Equal(1, anchor.childCount);
        Assert.Equal("Trainer", model.name);
        // The trainer's offset (0, 0.5, 0.1) becomes the model's local position under the anchor.
        Near(new Vector3(0f, 0.5f, 0.1f), model.localPosition);
        // The copy has its box collider disabled while the prefab's own collider stays enabled, so
        // only the instance loses physics.
        Assert.False(model.GetComponentInChildren<BoxCollider>(true).enabled);
        Assert.True(s.Selector.availableModels[1].prefab.GetComponentInChildren<BoxCollider>().enabled);
        // The pilot camera follows the new entry's offset, (0, 0.4, 0.3) for the trainer, without
        // pilot view being set again.
        Near(s.Player.modelPivot.TransformPoint(new Vector3(0f, 0.4f, 0.3f)), s.MainCamera.transform.position);

        // SelectNextModel wraps from the last entry, index 1, back to the first.
        s.Selector.SelectNextModel();
        TestScene.Command(s, "wait 0.1");
        Assert.Equal("Segler", anchor.GetChild(0).name);
        Assert.Equal(0, dropdown.value);
        // The glider's pilot offset is (0, 0.7, 0.6).
        Near(s.Player.modelPivot.TransformPoint(new Vector3(0f, 0.7f, 0.6f)), s.MainCamera.transform.position);
        // SelectPreviousModel wraps from index 0 to the last entry, and SelectModelById ignores
        // case: GLIDER finds glider.
        s.Selector.SelectPreviousModel();
        Assert.Equal("trainer", s.Selector.GetCurrentEntry().id);
        s.Selector.SelectModelById("GLIDER");
        Assert.Equal("glider", s.Selector.GetCurrentEntry().id);
    }

    [Fact]
    public void ResolverPutsTheModelsLowestPoint5cmAboveTheSampledTerrain()
    {
        // The player's own start normalisation and playback are off, so only the resolver moves the replay.
        ReplayScene s = TestScene.Start(TestScene.SampleJson, NoPlayerNormalisation);
        // Right after start the resolver has not yet run; 1.5 s of scene time are enough for it to
        // sample the terrain.
        Assert.Equal("idle", s.Resolver.lastStatus);
        TestScene.Command(s, "wait 1.5");
        Assert.Equal("resolved", s.Resolver.lastStatus);
        // The sampled height must match the ground that a downward ray finds at the origin, to two
        // decimals.
        Assert.Equal(GroundY(), s.Resolver.lastSampledTerrainUnityY, 2);
        // Playback jumps to the resolver's reference time, so the model stands where the resolver
        // measured it before its lowest point is compared.
        s.Player.SetPlaybackTime(s.Resolver.lastReferenceTimeS, true);
        // With the ground at 0 m, for example, the lowest renderer bound must be at 0.05 m.
        Assert.Equal(GroundY() + 0.05f, ModelBottomY(s), 2);
    }

    // -------- the rules they rest on --------

    [Fact]
    public void ViewLabelsMapToViewsInThePopupsRowOrderAndCycleAround()
    {
        CsvVisualizerFollowCamera rig = TestScene.Start(TestScene.SampleJson).CameraRig;
        // These three labels serve both as the popup rows and as the order CycleViewMode steps
        // through.
        Assert.Equal(new[] { "Verfolgung", "Pilotensicht", "Bodensicht" }, rig.GetViewModeLabels());
        // Matching ignores case and surrounding spaces, accepts English words such as Chase and
        // follow, and a label holding two view words, as in the last pair, selects pilot.
        foreach ((string label, View view) in new[] { ("Pilotensicht", View.Pilot), (" GROUND ", View.Ground), ("Chase", View.Chase),
                     ("Bodensicht", View.Ground), ("follow", View.Chase), ("pilot on the ground", View.Pilot) })
        {
            Assert.True(rig.SetViewModeFromLabel(label), label);
            Assert.Equal(view, rig.CurrentViewMode);
        }

        // Unknown or blank labels return false and leave the view as it was, pilot from the last
        // loop entry.
        Assert.False(rig.SetViewModeFromLabel("Cockpit"));
        Assert.False(rig.SetViewModeFromLabel(" "));
        Assert.Equal(View.Pilot, rig.CurrentViewMode);
        // Cycling runs Pilot, Ground, Chase and wraps after the last label.
        rig.CycleViewMode();
        Assert.Equal(View.Ground, rig.CurrentViewMode);
        rig.CycleViewMode();
        Assert.Equal(View.Chase, rig.CurrentViewMode);
    }

    [Fact]
    public void WheelZoomIsLeftToThePopupsUnderThePointerAndOverridesTheGroundViewsAutoZoom()
    {
        ReplayScene s = TestScene.Start(TestScene.SampleJson);
        // With the pointer over the model popup header the wheel goes to the UI, so the field of
        // view stays at its 60° default.
        MoveMouse(s, Center(ModelPopup + "Header"));
        TestScene.Command(s, "scroll 3");
        TestScene.Command(s, "wait 0.5");
        Assert.Equal(60f, s.MainCamera.fieldOfView, 1);

        TestScene.Command(s, AwayFromUi);
        // In ground view the camera sets its own zoom from the distance to the model; a wheel step
        // below takes over from it.
        s.CameraRig.SetViewMode(View.Ground);
        TestScene.Command(s, "scroll 240"); // a wheel that counts 120 per notch: 2 notches, 18° in from 60°
        TestScene.Command(s, "wait 1.5");
        Assert.Equal(42f, s.MainCamera.fieldOfView, 0); // the auto zoom alone would widen to 62° this close
    }

    [Fact]
    public void ModelIndexMapSkipsDisabledAndPrefablessEntries()
    {
        // One entry is inserted at index 1 with enabled false and one at index 2 with no prefab,
        // so the list reads glider, off, empty, trainer.
        ReplayScene s = TestScene.Start(TestScene.SampleJson, scene =>
        {
            var models = scene.Selector.availableModels;
            models.Insert(1, new CsvVisualizerReplayModelSelector.ReplayAircraftModelEntry { id = "off", prefab = models[0].prefab, enabled = false });
            models.Insert(2, new CsvVisualizerReplayModelSelector.ReplayAircraftModelEntry { id = "empty" });
        });
        CsvVisualizerReplayModelSelector selector = s.Selector;
        TestScene.Command(s, "click " + ModelPopup + "Header");
        // Only the two usable entries get rows.
        Assert.Equal(2, GameObject.Find(ModelPopup + "Panel").transform.childCount);

        TestScene.Command(s, "click " + ModelPopup + "Panel/Row_1");
        // CurrentSelectableIndex counts usable entries only: row 1 is selectable index 1 but list
        // index 3.
        Assert.Equal(1, selector.CurrentSelectableIndex);
        Assert.Same(selector.availableModels[3], selector.GetCurrentEntry());
        // Asking for the disabled id does not select it; the current entry ends up as glider.
        selector.SelectModelById("off");
        Assert.Equal("glider", selector.GetCurrentEntry().id);
        // An index past the selectable range still lands on an entry: 7 gives trainer, the second
        // of the two selectable entries.
        selector.SelectModelByIndex(7);
        Assert.Equal("trainer", selector.GetCurrentEntry().id);
    }

    [Fact]
    public void ModelAndCameraChoicesComeBackInTheNextRunFromPlayerPrefs()
    {
        // Both runs read and write their PlayerPrefs through this temporary file, which is deleted
        // at the end.
        string prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".json");
        ReplayScene first = TestScene.Start(TestScene.SampleJson, null, prefs);
        first.Selector.SelectModelById("trainer");
        // A side offset of 40 m shows up later as the ground camera's x, in place of the 14 m seen
        // in the first test.
        first.CameraRig.SetGroundSideOffset(40f);
        first.CameraRig.SetGroundEyeHeight(5f);
        first.CameraRig.SetPilotHorizonEnabled(false);
        first.CameraRig.SetPictureInPictureWindowVisible(false);

        // The next run lists the models the other way round: the saved id, not the position, brings the trainer back.
        ReplayScene second = TestScene.Start(TestScene.SampleJson, scene => scene.Selector.availableModels.Reverse(), prefs);
        Assert.Equal("trainer", second.Selector.GetCurrentEntry().id);
        // The reversed list puts trainer first, so its selectable index is 0 while the saved id
        // still matches.
        Assert.Equal(0, second.Selector.CurrentSelectableIndex);
        Assert.Equal(5f, second.CameraRig.GroundEyeHeight);
        Assert.False(second.CameraRig.PilotHorizonEnabled);
        Assert.False(second.CameraRig.PictureInPictureWindowVisible);
        second.CameraRig.SetViewMode(View.Ground);
        TestScene.Command(second, "wait 0.1");
        Assert.Equal(40f, second.MainCamera.transform.position.x, 2);
        // The saved hidden window keeps the inset camera away even in ground view.
        Assert.Null(Inset());
        File.Delete(prefs);
    }

    [Fact]
    public void ResolverRefusesAnOffsetBeyondItsLimitAndLeavesTheReplayWhereItWas()
    {
        ReplayScene s = TestScene.Start(TestScene.SampleJson, scene =>
        {
            NoPlayerNormalisation(scene);
            // A terrain height of 2500 m pushes the needed offset past the resolver's limit.
            scene.Terrain.terrainHeightM = 2500.0;
        });
        float rootY = s.Player.transform.position.y;
        TestScene.Command(s, "wait 1.5");
        Assert.Equal("offset-out-of-range", s.Resolver.lastStatus);
        // The player root keeps its y to three decimals, so a refused offset is not applied in
        // part.
        Assert.Equal(rootY, s.Player.transform.position.y, 3);
    }

    // -------- helpers --------

    private static void NoPlayerNormalisation(ReplayScene scene)
    {
        // Turns off the player's own start placement and autoplay, so only the resolver moves the
        // replay.
        scene.Player.autoNormalizeReplayStartToTerrain = false;
        scene.Player.playOnStart = false;
    }

    private static GameObject Inset()
    {
        // Finds the inset camera by its object name; null means no inset is shown.
        return GameObject.Find("ReplayPictureInPictureCamera");
    }

    // The terrain's height under the scene as a downward ray finds it.
    private static float GroundY()
    {
        // Casts from 10000 m down over 20000 m against every layer, ignoring triggers, and keeps
        // the lowest hit, so objects above the terrain at the origin do not count.
        return Physics.RaycastAll(new Vector3(0f, 10000f, 0f), Vector3.down, 20000f, ~0, QueryTriggerInteraction.Ignore).Min(h => h.point.y);
    }

    private static float ModelBottomY(ReplayScene s)
    {
        // Lowest world-space point of all renderer bounds under the model pivot.
        return s.Player.modelPivot.GetComponentsInChildren<Renderer>().Min(r => r.bounds.min.y);
    }

    private static Vector2 Center(string path)
    {
        var corners = new Vector3[4];
        GameObject.Find(path).GetComponent<RectTransform>().GetWorldCorners(corners);
        // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right, so corners 0
        // and 2 are opposite and their mean is the centre, which is then used as the pointer
        // position.
        return (corners[0] + corners[2]) / 2f;
    }

    private static void Press(ReplayScene s, string path)
    {
        MoveMouse(s, Center(path));
        TestScene.Command(s, "press");
    }

    private static void MoveMouse(ReplayScene s, Vector2 point)
    {
        // Invariant culture keeps a dot as the decimal separator in the command text, whatever the
        // machine's locale.
        TestScene.Command(s, string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", point.x, point.y));
    }

    private static void Near(Vector3 expected, Vector3 actual)
    {
        // Positions count as equal within 1 cm.
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", was " + actual);
    }
}
