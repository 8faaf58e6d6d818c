/*
 * Keeps one replay aircraft model instantiated under a configured anchor transform, chosen from an
 * inspector list through a UI dropdown, by ID, or by stepping forward and back. Entries that are
 * null, disabled or have no prefab are filtered into a map of selectable indices. Public selection
 * calls, dropdown option values and the saved PlayerPrefs index all refer to positions in that
 * filtered map, not in availableModels. Selecting spawns the prefab, applies the entry's visual
 * offset, rotation and scale, optionally switches off its physics components, and hands the
 * entry's root height offset to the replay player before asking it to realign. In play mode,
 * LateUpdate reapplies these values whenever the entry or the instance transform no longer matches
 * what was last applied.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using TMPro;

using Dropdown = UnityEngine.UI.Dropdown;

/// <summary>
/// Replay-Flugzeugmodell-Auswahl mit Dropdown / Popup.
///
/// Funktion:
/// - Hängt immer genau ein aktives Modell unter den Model Anchor.
/// - Fügt die über das Dropdown gewählten Modelle hinzu, entfernt das vorherige Modell und kalibriert neu.
/// - Unterstützt TMP_Dropdown und Legacy-Dropdown.
/// - Optional Auswahl persistent über PlayerPrefs speichern.
/// - Unterstützt modellspezifische Positionsausgleiche relativ zum Model Anchor:
///     - Visual Offset
///     - Visual Rotation
///     - Visual Scale
///   Das ist wichtig, weil je nach importiertem Prefab die Höhenachse lokal nach Z statt Y zeigen kann.
/// - Modellspezifischer Höhenversatz für den Replay-Root sowie Pilotenkamera-Offsets.
/// - Optional Deaktivierung von Physik-Komponenten am instanziierten Modell.
/// - Optionaler Live-Preview-Modus für diese Visual-Alignment-Werte im Play Mode.
/// </summary>
[DisallowMultipleComponent]
public class CsvVisualizerReplayModelSelector : MonoBehaviour
{
    /// <summary>
    /// Per-model configuration edited in the inspector. FormerlySerializedAs makes Unity load
    /// values stored under the listed field names into the current fields.
    /// </summary>
    [Serializable]
    public class ReplayAircraftModelEntry
    {
        /// <summary>
        /// The id is matched case-insensitively by SelectModelById and by the saved selection. A
        /// blank displayName falls back to id for the dropdown label and to the prefab name for the
        /// instance name.
        /// </summary>
        public string id = "model";
        public string displayName = "Model";
        public GameObject prefab;
        /// <summary>
        /// A false value here, or a null prefab, keeps the entry out of the selectable map, so it
        /// never appears in the dropdown.
        /// </summary>
        public bool enabled = true;

        [Header("Visual Alignment")]
        [Tooltip("Modellspezifischer visueller Positionsausgleich relativ zum Model Anchor. Wichtig: Je nach importiertem Prefab kann die sichtbare Höhenachse lokal auch auf Z statt Y liegen.")]
        [FormerlySerializedAs("localPosition")]
        public Vector3 visualOffset = Vector3.zero;

        [Tooltip("Modellspezifische visuelle Rotation relativ zum Model Anchor.")]
        [FormerlySerializedAs("localEulerAngles")]
        public Vector3 visualRotation = Vector3.zero;

        [Tooltip("Modellspezifische visuelle Skalierung.")]
        [FormerlySerializedAs("localScale")]
        public Vector3 visualScale = Vector3.one;

        [Header("Replay Root Alignment")]
        [Tooltip("Zusätzlicher Höhenversatz in Metern für den gesamten Replay-Root dieses Modells. Diesen Wert für Boden-/Verfolgeransicht verwenden, wenn das Modell trotz passendem Visual Offset nicht sauber auf dem Terrain liegt.")]
        public float replayRootHeightOffsetM;

        /// <summary>
        /// This default is the same vector CurrentPilotCameraLocalOffset returns when no entry is
        /// selected.
        /// </summary>
        [Header("Pilot Camera")]
        [Tooltip("Lokale Cockpit-Kameraposition relativ zum instanzierten Modell. X = rechts/links, Y = hoch/runter, Z = vor/zurück.")]
        public Vector3 pilotCameraLocalOffset = new Vector3(0f, 0.9f, 0.75f);

        [Tooltip("Zusätzlicher lokaler Blickpunkt für die Pilotensicht. Z positiv = weiter nach vorne.")]
        public Vector3 pilotCameraLookOffset = new Vector3(0f, 0.95f, 22f);

        /// <summary>
        /// These properties read and write the same backing fields as the visual alignment values.
        /// Writing through them in play mode is therefore picked up by the LateUpdate change check.
        /// </summary>
        public Vector3 LocalPosition
        {
            get => visualOffset;
            set => visualOffset = value;
        }

        public Vector3 LocalEulerAngles
        {
            get => visualRotation;
            set => visualRotation = value;
        }

        public Vector3 LocalScale
        {
            get => visualScale;
            set => visualScale = value;
        }

        public float ReplayRootHeightOffsetM
        {
            get => replayRootHeightOffsetM;
            set => replayRootHeightOffsetM = value;
        }
    }

    [Header("Scene References")]
    [Tooltip("Unter dieses Transform wird immer genau ein aktives Modell instanziiert.")]
    public Transform modelAnchor;

    [Tooltip("Optional: TMP_Dropdown oder Legacy Dropdown. Für das Popup leer lassen.")]
    public Component dropdownComponent;

    [Tooltip("Optionaler Verweis auf den Replay Player. Wenn gesetzt, wird nach Modellwechsel die Höhen-/Bodenausrichtung für das aktuelle Modell neu berechnet. Live-Änderungen an Visual Offset/Rotation/Scale lösen das bewusst nicht aus, damit diese Werte sichtbar wirksam bleiben.")]
    public CsvVisualizerReplayPlayer replayPlayer;

    [Header("Available Models")]
    public List<ReplayAircraftModelEntry> availableModels = new List<ReplayAircraftModelEntry>();

    [Header("Selection")]
    public int defaultSelectableIndex = 0;
    public bool rememberSelection = true;
    /// <summary>
    /// Used as a prefix only: ".id" and ".index" are appended to form the two stored keys.
    /// </summary>
    public string playerPrefsKey = "CsvVisualizerReplay.SelectedModel";

    [Header("Behaviour")]
    public bool populateDropdownOnStart = true;
    public bool bindDropdownOnStart = true;
    public bool applySelectionOnStart = true;
    /// <summary>
    /// When true, clearing destroys every child of the anchor, not just the instance this component
    /// spawned.
    /// </summary>
    public bool clearAllChildrenFromAnchor = true;

    [Header("Live Preview")]
    [Tooltip("Wenn aktiv, werden Änderungen an Visual Offset / Visual Rotation / Visual Scale des aktuell gewählten Modells im Play Mode sofort sichtbar.")]
    public bool livePreviewCurrentModel = true;

    [Tooltip("Schreibt bei Änderungen der Visual-Alignment-Werte eine Debug-Meldung in die Console.")]
    public bool logLivePreviewChanges = false;

    [Header("Replay Model Physics")]
    [Tooltip("Deaktiviert Physik-Komponenten am instanzierten Replay-Modell, damit es nicht vom Terrain abgestoßen wird.")]
    public bool sanitizeSpawnedModelPhysics = true;

    [Tooltip("Deaktiviert Collider am instanzierten Replay-Modell. Für den Replay-Player meist sinnvoll, da das Modell nur visuell verwendet wird.")]
    public bool disableSpawnedModelColliders = true;

    [Tooltip("Setzt gefundene Rigidbody-Komponenten auf kinematic und deaktiviert die Gravitation.")]
    public bool forceSpawnedRigidbodiesKinematic = true;

    [Tooltip("Deaktiviert CharacterController-Komponenten am instanzierten Replay-Modell.")]
    public bool disableSpawnedCharacterControllers = true;

    /// <summary>
    /// Maps a selectable index to an index in availableModels. For example, entries [A enabled, B
    /// disabled, C enabled] give [0, 2], so selectable index 1 is C.
    /// </summary>
    private readonly List<int> _selectableModelIndices = new List<int>();
    private GameObject _currentInstance;
    /// <summary>
    /// -1 means no model is selected. GetCurrentEntry returns null for it.
    /// </summary>
    private int _currentSelectableIndex = -1;

    private TMP_Dropdown _tmpDropdown;
    private Dropdown _legacyDropdown;
    /// <summary>
    /// Lets UnbindDropdownListener skip removal when nothing was added.
    /// </summary>
    private bool _dropdownEventsBound;

    /// <summary>
    /// These start as NaN because NaN never compares equal to any value. The first LateUpdate check
    /// therefore always counts as a change.
    /// </summary>
    private Vector3 _lastAppliedVisualOffset = new Vector3(float.NaN, float.NaN, float.NaN);
    private Vector3 _lastAppliedVisualRotation = new Vector3(float.NaN, float.NaN, float.NaN);
    private Vector3 _lastAppliedVisualScale = new Vector3(float.NaN, float.NaN, float.NaN);
    private float _lastAppliedReplayRootHeightOffsetM = float.NaN;

    /// <summary>
    /// Aktuell ausgewählter logischer Index innerhalb der nur aktiven Modelle.
    /// </summary>
    public int CurrentSelectableIndex => _currentSelectableIndex;

    /// <summary>
    /// Aktuell instanziiertes Modell.
    /// </summary>
    public GameObject CurrentInstance => _currentInstance;

    /// <summary>
    /// Lokale Pilotenkamera-Position des aktuell gewählten Modells.
    /// </summary>
    public Vector3 CurrentPilotCameraLocalOffset
    {
        get
        {
            // With no valid selection, a fallback equal to the entry's default offset is returned.
            ReplayAircraftModelEntry entry = GetCurrentEntry();
            if (entry == null)
                return new Vector3(0f, 0.9f, 0.75f);

            return entry.pilotCameraLocalOffset;
        }
    }

    /// <summary>
    /// Lokaler Blickpunkt der Pilotenkamera des aktuell gewählten Modells.
    /// </summary>
    public Vector3 CurrentPilotCameraLookOffset
    {
        get
        {
            ReplayAircraftModelEntry entry = GetCurrentEntry();
            if (entry == null)
                return new Vector3(0f, 0.95f, 22f);

            return entry.pilotCameraLookOffset;
        }
    }

    /// <summary>
    /// Höhenversatz des Replay-Roots für das aktuell gewählte Modell.
    /// </summary>
    public float CurrentReplayRootHeightOffsetM
    {
        get
        {
            ReplayAircraftModelEntry entry = GetCurrentEntry();
            if (entry == null)
                return 0f;

            return entry.replayRootHeightOffsetM;
        }
    }

    /// <summary>
    /// Builds the selectable map, caches the dropdown and searches for a replay player before any
    /// Start runs.
    /// </summary>
    private void Awake()
    {
        RebuildSelectableModelIndexMap();
        CacheDropdownReferences();
        ResolveReplayPlayerReference();
    }

    private void Start()
    {
        CacheDropdownReferences();

        if (bindDropdownOnStart)
            BindDropdownListener();

        if (populateDropdownOnStart)
            PopulateDropdownOptions();

        // The saved selection takes precedence over defaultSelectableIndex when rememberSelection
        // is set.
        int initialIndex = ResolveInitialSelectableIndex();

        if (applySelectionOnStart)
        {
            SelectModelByIndex(initialIndex);
        }
        else
        {
            // Without spawning, the index is only recorded and shown in the dropdown. With no
            // selectable models, Max(0, -1) makes it 0, and GetCurrentEntry still returns null
            // because 0 is not below a count of 0.
            _currentSelectableIndex = Mathf.Clamp(
                initialIndex,
                0,
                Mathf.Max(0, _selectableModelIndices.Count - 1));

            SyncDropdownValue();
        }
    }

    /// <summary>
    /// Runs after Update, so values edited in the inspector or changed by scripts during the frame
    /// are checked once per frame.
    /// </summary>
    private void LateUpdate()
    {
        if (!Application.isPlaying)
            return;

        if (!livePreviewCurrentModel)
            return;

        if (_currentInstance == null)
            return;

        ReplayAircraftModelEntry entry = GetCurrentEntry();
        if (entry == null)
            return;

        Transform instanceTransform = _currentInstance.transform;

        // All three flags are computed before anything is applied. Applying the transform, which
        // also updates the stored root offset, therefore cannot hide a root offset change detected
        // in the same frame.
        bool inspectorChanged =
            _lastAppliedVisualOffset != entry.visualOffset ||
            _lastAppliedVisualRotation != entry.visualRotation ||
            _lastAppliedVisualScale != entry.visualScale;

        bool rootOffsetChanged =
            !Mathf.Approximately(_lastAppliedReplayRootHeightOffsetM, entry.replayRootHeightOffsetM);

        // Also catches changes made directly to the instance transform. localEulerAngles is read
        // back from the rotation, so an entry angle such as -90 reads back as 270, keeping this
        // flag true and reapplying the values every frame.
        bool transformDeviatesFromInspector =
            instanceTransform.localPosition != entry.visualOffset ||
            instanceTransform.localEulerAngles != entry.visualRotation ||
            instanceTransform.localScale != entry.visualScale;

        if (inspectorChanged || transformDeviatesFromInspector)
            ApplyEntryTransformToCurrentInstance(entry);

        // Only the root height offset is pushed, with a pose rebuild and no full alignment
        // refresh. This matches the replayPlayer tooltip, which says live edits do not trigger
        // realignment.
        if (rootOffsetChanged)
            ApplyReplayRootOffsetToReplayPlayer(entry, true, false);

        if (logLivePreviewChanges && (inspectorChanged || rootOffsetChanged))
        {
            Debug.Log(
                $"CsvVisualizerReplayModelSelector Live Preview [{entry.displayName}]: " +
                $"Visual Offset {entry.visualOffset} " +
                $"Visual Rotation {entry.visualRotation} " +
                $"Visual Scale {entry.visualScale} " +
                $"Replay Root Height Offset M {entry.replayRootHeightOffsetM}",
                this);
        }
    }

    private void OnEnable()
    {
        // The listener removed in OnDisable is bound again when the component is re-enabled.
        if (bindDropdownOnStart)
            BindDropdownListener();
    }

    private void OnDisable()
    {
        UnbindDropdownListener();
    }

    /// <summary>
    /// Runs in the editor when inspector values change. It keeps the default index non-negative and
    /// restores a usable key prefix.
    /// </summary>
    private void OnValidate()
    {
        if (defaultSelectableIndex < 0)
            defaultSelectableIndex = 0;

        if (string.IsNullOrWhiteSpace(playerPrefsKey))
            playerPrefsKey = "CsvVisualizerReplay.SelectedModel";

        CacheDropdownReferences();
    }

    /// <summary>
    /// Resolves dropdownComponent to a TMP or legacy dropdown. It first checks the component's own
    /// type, then looks on the same GameObject, preferring TMP_Dropdown. Both references end up
    /// null when neither is found.
    /// </summary>
    private void CacheDropdownReferences()
    {
        _tmpDropdown = null;
        _legacyDropdown = null;

        if (dropdownComponent == null)
            return;

        if (dropdownComponent is TMP_Dropdown tmpDropdown)
        {
            _tmpDropdown = tmpDropdown;
            return;
        }

        if (dropdownComponent is Dropdown legacyDropdown)
        {
            _legacyDropdown = legacyDropdown;
            return;
        }

        GameObject go = dropdownComponent.gameObject;
        if (go == null)
            return;

        _tmpDropdown = go.GetComponent<TMP_Dropdown>();
        if (_tmpDropdown == null)
            _legacyDropdown = go.GetComponent<Dropdown>();
    }

    /// <summary>
    /// Baut die Liste nur der aktiven Modelle neu auf.
    /// </summary>
    public void RebuildSelectableModelIndexMap()
    {
        // Rebuilds the map in list order. Most public calls run this first, so edits to
        // availableModels take effect without any extra step.
        _selectableModelIndices.Clear();

        for (int i = 0; i < availableModels.Count; i++)
        {
            ReplayAircraftModelEntry entry = availableModels[i];
            if (entry == null)
                continue;

            if (!entry.enabled)
                continue;

            if (entry.prefab == null)
                continue;

            _selectableModelIndices.Add(i);
        }
    }

    /// <summary>
    /// Befüllt das Dropdown mit den aktiven Modellen.
    /// </summary>
    public void PopulateDropdownOptions()
    {
        // Labels are added in map order, so dropdown option i corresponds to selectable index i.
        // The value is synced before RefreshShownValue so the caption matches the current
        // selection.
        CacheDropdownReferences();
        RebuildSelectableModelIndexMap();

        if (!HasSupportedDropdown())
            return;

        List<string> labels = new List<string>();

        for (int i = 0; i < _selectableModelIndices.Count; i++)
        {
            ReplayAircraftModelEntry entry = availableModels[_selectableModelIndices[i]];
            string label = string.IsNullOrWhiteSpace(entry.displayName) ? entry.id : entry.displayName;
            labels.Add(label);
        }

        if (_tmpDropdown != null)
        {
            _tmpDropdown.ClearOptions();
            _tmpDropdown.AddOptions(labels);
            SyncDropdownValue();
            _tmpDropdown.RefreshShownValue();
            return;
        }

        if (_legacyDropdown != null)
        {
            _legacyDropdown.ClearOptions();
            _legacyDropdown.AddOptions(labels);
            SyncDropdownValue();
            _legacyDropdown.RefreshShownValue();
        }
    }

    /// <summary>
    /// Wählt ein Modell anhand des logischen Index innerhalb der aktiven Modelle.
    /// </summary>
    public void SelectModelByIndex(int selectableIndex)
    {
        // Refreshes the selectable map first. With no valid models, it logs a warning, resets the
        // index to -1 and clears the anchor.
        RebuildSelectableModelIndexMap();

        if (_selectableModelIndices.Count == 0)
        {
            Debug.LogWarning("CsvVisualizerReplayModelSelector: Keine gültigen Modelle konfiguriert.", this);
            _currentSelectableIndex = -1;
            ClearCurrentModel();
            return;
        }

        // Out-of-range requests are clamped rather than rejected. For example, 5 with three
        // selectable models becomes 2, and -1 becomes 0.
        selectableIndex = Mathf.Clamp(selectableIndex, 0, _selectableModelIndices.Count - 1);

        int modelIndex = _selectableModelIndices[selectableIndex];
        ReplayAircraftModelEntry entry = availableModels[modelIndex];

        if (entry == null || entry.prefab == null)
        {
            Debug.LogWarning(
                $"CsvVisualizerReplayModelSelector: Modell an Index {selectableIndex} ist ungültig.",
                this);
            return;
        }

        if (modelAnchor == null)
        {
            Debug.LogError("CsvVisualizerReplayModelSelector: Model Anchor ist nicht gesetzt.", this);
            return;
        }

        // The new index is set before spawning, so the Current… properties already report the new
        // entry while SpawnModel and the replay player run. If spawning throws, the old index is
        // restored and the exception is rethrown.
        int previousIndex = _currentSelectableIndex;
        _currentSelectableIndex = selectableIndex;

        try
        {
            SpawnModel(entry);
        }
        catch
        {
            _currentSelectableIndex = previousIndex;
            throw;
        }

        // The dropdown and PlayerPrefs are updated only after a successful spawn.
        SyncDropdownValue();

        if (rememberSelection)
            SaveSelection(entry, selectableIndex);
    }

    /// <summary>
    /// Wählt ein Modell anhand seiner ID.
    /// </summary>
    public void SelectModelById(string modelId)
    {
        // A blank id selects the default index. Otherwise, the loop index i is the selectable
        // index passed on.
        RebuildSelectableModelIndexMap();

        if (string.IsNullOrWhiteSpace(modelId))
        {
            SelectModelByIndex(defaultSelectableIndex);
            return;
        }

        for (int i = 0; i < _selectableModelIndices.Count; i++)
        {
            ReplayAircraftModelEntry entry = availableModels[_selectableModelIndices[i]];
            if (entry == null)
                continue;

            if (string.Equals(entry.id, modelId, StringComparison.OrdinalIgnoreCase))
            {
                SelectModelByIndex(i);
                return;
            }
        }

        // An unknown id logs a warning and falls back to the default selection instead of keeping
        // the current model.
        Debug.LogWarning(
            $"CsvVisualizerReplayModelSelector: Kein Modell mit ID '{modelId}' gefunden.",
            this);

        SelectModelByIndex(defaultSelectableIndex);
    }

    /// <summary>
    /// Wählt das nächste aktive Modell.
    /// </summary>
    public void SelectNextModel()
    {
        // The map is rebuilt here only when it is empty, because SelectModelByIndex rebuilds it
        // anyway.
        if (_selectableModelIndices.Count == 0)
            RebuildSelectableModelIndexMap();

        if (_selectableModelIndices.Count == 0)
            return;

        // Wraps around. With three models, current index 2 gives 0, and an unset index of -1 also
        // starts at 0.
        int nextIndex = _currentSelectableIndex < 0
            ? 0
            : (_currentSelectableIndex + 1) % _selectableModelIndices.Count;

        SelectModelByIndex(nextIndex);
    }

    /// <summary>
    /// Wählt das vorherige aktive Modell.
    /// </summary>
    public void SelectPreviousModel()
    {
        if (_selectableModelIndices.Count == 0)
            RebuildSelectableModelIndexMap();

        if (_selectableModelIndices.Count == 0)
            return;

        // An index of 0, or an unset -1, wraps to the last model. For example, with three models
        // it gives 2.
        int prevIndex = _currentSelectableIndex <= 0
            ? _selectableModelIndices.Count - 1
            : _currentSelectableIndex - 1;

        SelectModelByIndex(prevIndex);
    }

    /// <summary>
    /// Lädt das aktuell gewählte Modell neu.
    /// </summary>
    public void ReloadCurrentModel()
    {
        // The current model is always destroyed and respawned, even when the index is unchanged.
        // With nothing selected, the saved or default index is used instead.
        if (_currentSelectableIndex < 0)
        {
            SelectModelByIndex(ResolveInitialSelectableIndex());
            return;
        }

        SelectModelByIndex(_currentSelectableIndex);
    }

    /// <summary>
    /// Löscht die gespeicherte Auswahl.
    /// </summary>
    public void ClearSavedSelection()
    {
        // Removes both keys written by SaveSelection. Afterwards, ResolveInitialSelectableIndex
        // falls back to defaultSelectableIndex.
        PlayerPrefs.DeleteKey(playerPrefsKey + ".id");
        PlayerPrefs.DeleteKey(playerPrefsKey + ".index");
    }

    /// <summary>
    /// Rebuildet Dropdown-Optionen nach Änderungen an availableModels.
    /// </summary>
    public void RebuildDropdownAndRefresh()
    {
        RebuildSelectableModelIndexMap();
        PopulateDropdownOptions();
        // Reloads by selectable index. If the list changed, the same index may now point to a
        // different entry, or be clamped to the last one.
        ReloadCurrentModel();
    }

    /// <summary>
    /// Liefert das aktuell gewählte Modell-Entry zurück.
    /// </summary>
    public ReplayAircraftModelEntry GetCurrentEntry()
    {
        // Both indices are bounds-checked because availableModels can change after the map was
        // built. The returned slot is whatever the list currently holds there.
        if (_currentSelectableIndex < 0 || _currentSelectableIndex >= _selectableModelIndices.Count)
            return null;

        int modelIndex = _selectableModelIndices[_currentSelectableIndex];
        if (modelIndex < 0 || modelIndex >= availableModels.Count)
            return null;

        return availableModels[modelIndex];
    }

    private void ResolveReplayPlayerReference()
    {
        // Searches the scene only while the reference is null. Each call made with no replay
        // player present repeats the search.
        if (replayPlayer == null)
            replayPlayer = FindAnyObjectByType<CsvVisualizerReplayPlayer>();
    }

    /// <summary>
    /// The offset is sent without a pose rebuild, because RefreshModelDependentAlignment follows
    /// and recomputes the alignment for the new model.
    /// </summary>
    private void NotifyReplayPlayerModelChangedIfNeeded(ReplayAircraftModelEntry entry)
    {
        ResolveReplayPlayerReference();

        if (replayPlayer == null)
            return;

        float heightOffset = entry != null ? entry.replayRootHeightOffsetM : 0f;
        replayPlayer.SetExternalModelReplayRootHeightOffset(heightOffset, false);
        replayPlayer.RefreshModelDependentAlignment();
    }

    private void ApplyReplayRootOffsetToReplayPlayer(
        ReplayAircraftModelEntry entry,
        bool rebuildCurrentPose,
        bool refreshModelAlignment)
    {
        // Recorded even when no replay player exists, so LateUpdate stops reporting the same
        // change every frame.
        _lastAppliedReplayRootHeightOffsetM = entry != null ? entry.replayRootHeightOffsetM : 0f;

        ResolveReplayPlayerReference();
        if (replayPlayer == null)
            return;

        // A pose rebuild is requested only when no full alignment refresh follows, so one change
        // never causes both.
        replayPlayer.SetExternalModelReplayRootHeightOffset(
            _lastAppliedReplayRootHeightOffsetM,
            rebuildCurrentPose && !refreshModelAlignment);

        if (refreshModelAlignment)
            replayPlayer.RefreshModelDependentAlignment();
    }

    /// <summary>
    /// Order matters here. Clearing comes first so exactly one model stays under the anchor. The
    /// transform is applied before the physics components are switched off and the replay player is
    /// told about the new model.
    /// </summary>
    private void SpawnModel(ReplayAircraftModelEntry entry)
    {
        ClearCurrentModel();

        // Instantiated as a child of the anchor, so visualOffset, visualRotation and visualScale
        // act in the anchor's local space.
        _currentInstance = Instantiate(entry.prefab, modelAnchor);
        _currentInstance.name = string.IsNullOrWhiteSpace(entry.displayName)
            ? entry.prefab.name
            : entry.displayName;

        ApplyEntryTransformToCurrentInstance(entry);
        SanitizeSpawnedModelPhysicsIfNeeded();
        ApplyReplayRootOffsetToReplayPlayer(entry, false, false);
        NotifyReplayPlayerModelChangedIfNeeded(entry);

        // Nochmals sicherstellen, dass die explizit konfigurierten Werte aus der Inspector-Liste
        // unmittelbar nach dem Spawn darüber liegen.
        ApplyEntryTransformToCurrentInstance(entry);
    }

    /// <summary>
    /// Wendet die im Model Selector hinterlegten modellspezifischen Positions-/Rotations-/Skalenwerte
    /// auf das aktuell instanziierte Modell an.
    ///
    /// Bewusst wird KEIN Auto-Alignment gegen Renderer/Collider-Bounds oder Zielhöhe angewendet.
    /// </summary>
    private void ApplyEntryTransformToCurrentInstance(ReplayAircraftModelEntry entry)
    {
        // Rotation is built with Quaternion.Euler from the entry. The stored last-applied values
        // include the root height offset, although this method does not send it to the replay
        // player.
        if (_currentInstance == null || entry == null)
            return;

        Transform instanceTransform = _currentInstance.transform;
        instanceTransform.localPosition = entry.visualOffset;
        instanceTransform.localRotation = Quaternion.Euler(entry.visualRotation);
        instanceTransform.localScale = entry.visualScale;

        _lastAppliedVisualOffset = entry.visualOffset;
        _lastAppliedVisualRotation = entry.visualRotation;
        _lastAppliedVisualScale = entry.visualScale;
        _lastAppliedReplayRootHeightOffsetM = entry.replayRootHeightOffsetM;
    }

    private void SanitizeSpawnedModelPhysicsIfNeeded()
    {
        // All three switches only take effect while sanitizeSpawnedModelPhysics is true.
        if (!sanitizeSpawnedModelPhysics || _currentInstance == null)
            return;

        if (disableSpawnedCharacterControllers)
        {
            // Passing true includes components on inactive children, so parts that are enabled
            // later are also covered.
            foreach (CharacterController controller in _currentInstance.GetComponentsInChildren<CharacterController>(true))
            {
                if (controller != null)
                    controller.enabled = false;
            }
        }

        if (forceSpawnedRigidbodiesKinematic)
        {
            foreach (Rigidbody body in _currentInstance.GetComponentsInChildren<Rigidbody>(true))
            {
                if (body == null)
                    continue;

                // Making the body kinematic and zeroing its velocities leaves its pose to the
                // transforms set by this component and the replay player.
                body.isKinematic = true;
                body.useGravity = false;
                body.linearVelocity = Vector3.zero;
                body.angularVelocity = Vector3.zero;
            }
        }

        if (disableSpawnedModelColliders)
        {
            foreach (Collider modelCollider in _currentInstance.GetComponentsInChildren<Collider>(true))
            {
                if (modelCollider != null)
                    modelCollider.enabled = false;
            }
        }
    }

    private void ClearCurrentModel()
    {
        // With no anchor, nothing is destroyed and _currentInstance is kept.
        if (modelAnchor == null)
            return;

        if (clearAllChildrenFromAnchor)
        {
            // Iterates backwards because SafeDestroy detaches each child in play mode, which
            // shifts the indices of the remaining children.
            for (int i = modelAnchor.childCount - 1; i >= 0; i--)
                SafeDestroy(modelAnchor.GetChild(i).gameObject);

            _currentInstance = null;
            return;
        }

        if (_currentInstance != null)
        {
            SafeDestroy(_currentInstance);
            _currentInstance = null;
        }
    }

    private void SafeDestroy(GameObject go)
    {
        if (go == null)
            return;

        // Destroy only takes effect later, so the object is deactivated and detached first. That
        // hides it and takes it out of the anchor's children immediately. Edit mode uses
        // DestroyImmediate instead.
        if (Application.isPlaying)
        {
            go.SetActive(false);
            go.transform.SetParent(null, false);

            Destroy(go);
            return;
        }

        DestroyImmediate(go);
    }

    /// <summary>
    /// Resolves in this order: saved id, then saved index, then the clamped default. For example,
    /// if the saved id is not found and the saved index is 4 with three models, the result is the
    /// default.
    /// </summary>
    private int ResolveInitialSelectableIndex()
    {
        RebuildSelectableModelIndexMap();

        // An empty map returns 0, and SelectModelByIndex then handles the no-model case.
        if (_selectableModelIndices.Count == 0)
            return 0;

        if (rememberSelection)
        {
            string savedId = PlayerPrefs.GetString(playerPrefsKey + ".id", string.Empty);

            if (!string.IsNullOrWhiteSpace(savedId))
            {
                for (int i = 0; i < _selectableModelIndices.Count; i++)
                {
                    ReplayAircraftModelEntry entry = availableModels[_selectableModelIndices[i]];
                    if (entry == null)
                        continue;

                    if (string.Equals(entry.id, savedId, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }

            int savedIndex = PlayerPrefs.GetInt(playerPrefsKey + ".index", -1);
            if (savedIndex >= 0 && savedIndex < _selectableModelIndices.Count)
                return savedIndex;
        }

        return Mathf.Clamp(defaultSelectableIndex, 0, _selectableModelIndices.Count - 1);
    }

    private void SaveSelection(ReplayAircraftModelEntry entry, int selectableIndex)
    {
        // A null id is stored as an empty string, so on restore the id lookup is skipped and the
        // saved index decides.
        PlayerPrefs.SetString(playerPrefsKey + ".id", entry.id ?? string.Empty);
        PlayerPrefs.SetInt(playerPrefsKey + ".index", selectableIndex);
        PlayerPrefs.Save();
    }

    private void SyncDropdownValue()
    {
        CacheDropdownReferences();

        // Clamping turns an unset -1 into 0, because a dropdown cannot show "none".
        // SetValueWithoutNotify avoids firing OnDropdownValueChanged and respawning the model.
        int safeValue = Mathf.Clamp(
            _currentSelectableIndex,
            0,
            Mathf.Max(0, _selectableModelIndices.Count - 1));

        if (_tmpDropdown != null)
        {
            _tmpDropdown.SetValueWithoutNotify(safeValue);
            _tmpDropdown.RefreshShownValue();
            return;
        }

        if (_legacyDropdown != null)
        {
            _legacyDropdown.SetValueWithoutNotify(safeValue);
            _legacyDropdown.RefreshShownValue();
        }
    }

    private bool HasSupportedDropdown()
    {
        if (_legacyDropdown != null)
            return true;

        return _tmpDropdown != null;
    }

    private void BindDropdownListener()
    {
        // Unbinding first keeps one listener when both OnEnable and Start bind. It also runs
        // before recaching, so removal uses the dropdown the listener was added to.
        UnbindDropdownListener();
        CacheDropdownReferences();

        if (_tmpDropdown != null)
        {
            _tmpDropdown.onValueChanged.AddListener(OnDropdownValueChanged);
            _dropdownEventsBound = true;
            return;
        }

        if (_legacyDropdown != null)
        {
            _legacyDropdown.onValueChanged.AddListener(OnDropdownValueChanged);
            _dropdownEventsBound = true;
        }
    }

    private void UnbindDropdownListener()
    {
        if (!_dropdownEventsBound)
            return;

        if (_tmpDropdown != null)
            _tmpDropdown.onValueChanged.RemoveListener(OnDropdownValueChanged);

        if (_legacyDropdown != null)
            _legacyDropdown.onValueChanged.RemoveListener(OnDropdownValueChanged);

        _dropdownEventsBound = false;
    }

    /// <summary>
    /// The option index equals the selectable index because PopulateDropdownOptions builds the
    /// labels in map order.
    /// </summary>
    private void OnDropdownValueChanged(int selectableIndex)
    {
        SelectModelByIndex(selectableIndex);
    }
}
