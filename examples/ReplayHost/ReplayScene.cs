/*
 * Builds the viewer's scene out of plain objects and hands back, in public fields, the components
 * the host drives. A georeference object is the parent of both the flat terrain tileset and the
 * replay root. The replay root's ModelPivot and ModelAnchor children go to the player and to the
 * model selector. The main camera carries the follow camera, which is aimed at the player. A
 * canvas holds the model popup, the view popup and the dropdown that the selector uses. Two
 * placeholder prefabs fill the selector's model list, and a separate object carries the height
 * resolver.
 */
using CesiumForUnity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scene that Unity would load for the viewer, built in code: the objects, names, components
/// and inspector values that the scripts look up. Components get Awake once StartScene runs.
/// </summary>
public sealed class ReplayScene
{
    // Ellipsoid height of the flat terrain stand-in under the whole scene.
    public const double TerrainHeightM = 412.0;

    /// <summary>
    /// These fields are filled only by Build, so a ReplayScene made with new has every field null.
    /// </summary>
    public CesiumGeoreference Georeference;
    public Cesium3DTileset Terrain;
    public CsvVisualizerReplayPlayer Player;
    public CsvVisualizerFollowCamera CameraRig;
    public Camera MainCamera;
    public CsvVisualizerReplayModelSelector Selector;
    public CsvVisualizerCesiumHeightResolver Resolver;

    public static ReplayScene Build()
    {
        var scene = new ReplayScene();
        var georeferenceObject = new GameObject("CesiumGeoreference", typeof(CesiumGeoreference));
        scene.Georeference = georeferenceObject.GetComponent<CesiumGeoreference>();

        var terrainObject = new GameObject("Cesium World Terrain", typeof(Cesium3DTileset));
        // Parenting with worldPositionStays false matters because the stub ground collider finds
        // the georeference with GetComponentInParent to get its origin height and scale. Without
        // this parent, the collider falls back to height 0 and scale 1.
        terrainObject.transform.SetParent(georeferenceObject.transform, false);
        scene.Terrain = terrainObject.GetComponent<Cesium3DTileset>();
        // Set before the scene starts, because the stub terrain answers every height sample and
        // every ground ray with this one height.
        scene.Terrain.terrainHeightM = TerrainHeightM;

        var rootObject = new GameObject("ReplayRoot", typeof(CsvVisualizerReplayPlayer), typeof(CesiumGlobeAnchor));
        rootObject.transform.SetParent(georeferenceObject.transform, false);
        var pivot = new GameObject("ModelPivot");
        pivot.transform.SetParent(rootObject.transform, false);
        var anchor = new GameObject("ModelAnchor");
        anchor.transform.SetParent(pivot.transform, false);
        scene.Player = rootObject.GetComponent<CsvVisualizerReplayPlayer>();
        // The player gets the pivot, and the anchor below it goes to the selector. A chosen model
        // therefore sits under ModelAnchor and follows every move of the pivot.
        scene.Player.modelPivot = pivot.transform;

        var cameraObject = new GameObject("Main Camera", typeof(Camera), typeof(AudioListener));
        // The tag that Unity's Camera.main looks for.
        cameraObject.tag = "MainCamera";
        scene.MainCamera = cameraObject.GetComponent<Camera>();
        scene.CameraRig = cameraObject.AddComponent<CsvVisualizerFollowCamera>();
        scene.CameraRig.target = scene.Player;

        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        // AddPopup adds no shift for column 0, so the model popup keeps its default
        // anchoredPosition, while the view popup in column 1 moves to the right.
        AddPopup(canvas, "ModelPopup", CsvVisualizerReplayModelPopup.PopupMode.ModelSelection, 0);
        AddPopup(canvas, "ViewPopup", CsvVisualizerReplayModelPopup.PopupMode.ViewSelection, 1);
        var dropdownObject = new GameObject("ModelDropdown", typeof(RectTransform), typeof(Dropdown));
        dropdownObject.transform.SetParent(canvas.transform, false);
        // Not kept in a field, because once enabled it registers itself as EventSystem.current.
        new GameObject("EventSystem", typeof(EventSystem));

        var selectorObject = new GameObject("ModelSelector");
        scene.Selector = selectorObject.AddComponent<CsvVisualizerReplayModelSelector>();
        scene.Selector.modelAnchor = anchor.transform;
        scene.Selector.dropdownComponent = dropdownObject.GetComponent<Dropdown>();
        // Each entry gives an id, a shown name, a box size, a visual offset and a pilot camera
        // offset. The glider's box is 15 by 0.6 by 7, far wider than the trainer's 1.6 by 0.8 by
        // 1.4.
        scene.Selector.availableModels.Add(ModelEntry("glider", "Segler", new Vector3(15f, 0.6f, 7f), new Vector3(0f, 0.3f, 0f), new Vector3(0f, 0.7f, 0.6f)));
        scene.Selector.availableModels.Add(ModelEntry("trainer", "Trainer", new Vector3(1.6f, 0.8f, 1.4f), new Vector3(0f, 0.5f, 0.1f), new Vector3(0f, 0.4f, 0.3f)));

        var resolverObject = new GameObject("HeightResolver");
        scene.Resolver = resolverObject.AddComponent<CsvVisualizerCesiumHeightResolver>();
        return scene;
    }

    private static void AddPopup(GameObject canvas, string name, CsvVisualizerReplayModelPopup.PopupMode mode, int column)
    {
        var popupObject = new GameObject(name, typeof(RectTransform));
        popupObject.transform.SetParent(canvas.transform, false);
        var popup = popupObject.AddComponent<CsvVisualizerReplayModelPopup>();
        popup.popupMode = mode;
        popup.hudColumnIndex = column;
        // Without a HUD reference both popups would sit at the same fallback spot; the view popup
        // goes one column (popup width plus spacing) to the right, as hudColumnIndex does beside the HUD.
        popup.anchoredPosition += new Vector2(column * (popup.width + popup.hudHorizontalSpacing), 0f);
    }

    // A blank placeholder model: one box renderer and a box collider, kept out of the scene as a prefab.
    private static CsvVisualizerReplayModelSelector.ReplayAircraftModelEntry ModelEntry(string id, string displayName, Vector3 size, Vector3 offset, Vector3 pilotOffset)
    {
        var prefab = new GameObject(displayName);
        var body = new GameObject("Body", typeof(MeshRenderer), typeof(BoxCollider));
        body.transform.SetParent(prefab.transform, false);
        // The renderer bounds and the collider get the same size, both centred on the body's
        // origin, so the visible box and the hit box match.
        body.GetComponent<MeshRenderer>().localBounds = new Bounds(Vector3.zero, size);
        body.GetComponent<BoxCollider>().size = size;
        EngineLoop.MakePrefab(prefab);
        return new CsvVisualizerReplayModelSelector.ReplayAircraftModelEntry
        {
            id = id,
            displayName = displayName,
            prefab = prefab,
            visualOffset = offset,
            pilotCameraLocalOffset = pilotOffset
        };
    }
}
