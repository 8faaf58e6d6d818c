/*
 * Replays a recorded flight track from JSON in a Cesium-georeferenced Unity scene. It moves this
 * object along an interpolated path and turns a model pivot to match heading, pitch, roll and
 * marked aerobatic manoeuvres. Awake finds and parses the replay (command-line file, fallback
 * files, then a TextAsset), merges inline and sidecar manoeuvre markers and scans the track for
 * low-signal reception events. Start then derives a zero-height reference, places the georeference
 * origin and runs the model and terrain height alignment before showing the first pose. During
 * playback Update advances _time, and RebuildPoseAtCurrentTime turns it into a spline position
 * plus summed root height offsets and a smoothed orientation; alignment routines seek to a
 * reference time, raycast for ground clearance and then restore the earlier time and play state.
 * Tr, TrFormat and the Localize helpers supply HUD text in English, Spanish or German, chosen from
 * the replay's language code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Unity.Mathematics;
using UnityEngine;
using CesiumForUnity;

/// <summary>
/// The component's own transform carries the track position in its parent's local space, while
/// modelPivot receives orientation and the vertical shifts that place the model's geometry relative
/// to that root.
/// </summary>
public class CsvVisualizerReplayPlayer : MonoBehaviour
{
    /// <summary>
    /// Last replay source; it is read only when no command-line .json argument and no fallback file
    /// could be loaded.
    /// </summary>
    public TextAsset replayJson;
    /// <summary>
    /// Rotated on every pose rebuild and shifted vertically by bottom alignment and start trim;
    /// with no pivot assigned, rotation, alignment and every terrain measurement are skipped.
    /// </summary>
    public Transform modelPivot;

    /// <summary>
    /// Lets ApplyModelBottomAlignmentIfNeeded move the pivot so the lowest enabled renderer bound
    /// sits just above the root's world height.
    /// </summary>
    public bool autoAlignModelBottomToRoot = true;
    /// <summary>
    /// Honoured only when useSingleRootHeightCorrection is false; the trim then lifts the pivot,
    /// and never lowers it, when the measured terrain gap is below modelBottomClearanceM.
    /// </summary>
    public bool autoTrimModelToTerrainAtStart = true;
    /// <summary>
    /// Target gap in metres for both the bottom alignment and the start terrain trim; negative
    /// values are treated as 0.
    /// </summary>
    public float modelBottomClearanceM = 0.05f;
    /// <summary>
    /// Upper bound for the start terrain trim, with an effective floor of 0.5 m even if set lower.
    /// </summary>
    public float maxStartTerrainTrimM = 20f;

    /// <summary>
    /// When true, which is the default, the pivot start trim, the final-trim auto calibration and
    /// the runtime visual trim all return early, so the root's vertical correction comes from the
    /// start terrain offset, the manual final trim and the external and preserved offsets.
    /// </summary>
    [Header("Vertical Alignment Strategy")]
    public bool useSingleRootHeightCorrection = true;

    /// <summary>
    /// The runtime visual trim is remeasured on each pose rebuild and added on top of the root
    /// position, lifting the model toward runtimeVisualTargetClearanceM above terrain but never
    /// pushing it down.
    /// </summary>
    [Header("Final Runtime Visual Alignment")]
    public bool useRuntimeVisualTrim = true;
    /// <summary>
    /// Shared target: the runtime trim aims for this gap, and the final-trim auto calibration
    /// raises finalVisualRootTrimM until this gap would be reached.
    /// </summary>
    public float runtimeVisualTargetClearanceM = 0.2f;
    /// <summary>
    /// Exponential approach rate per second for the non-snapped runtime trim; values under 0.25 are
    /// raised to 0.25.
    /// </summary>
    public float runtimeVisualTrimResponsiveness = 8f;
    /// <summary>
    /// Cap for a single runtime trim value; the effective cap is at least 0.5 m.
    /// </summary>
    public float runtimeVisualTrimMaxM = 50f;
    /// <summary>
    /// When true, Awake skips the ground baseline rewrite of track heights and Start skips both the
    /// simple clamp and the terrain ground-lock branch, only recording a status string.
    /// </summary>
    public bool disableLegacyTrackMutation = true;

    /// <summary>
    /// Runs only when useSingleRootHeightCorrection is false; it then adds to finalVisualRootTrimM
    /// at start and after each successful terrain normalization.
    /// </summary>
    public bool autoCalibrateFinalVisualRootTrim = true;
    /// <summary>
    /// Ceiling for the auto-calibrated final trim; anything below 1 m is treated as 1 m.
    /// </summary>
    public float maxAutoCalibratedFinalVisualRootTrimM = 60f;
    /// <summary>
    /// Manual or calibrated height added to every root position through
    /// GetReplayRootRuntimeOffsetM; relative altitude readouts leave it out unless the caller asks
    /// to include it.
    /// </summary>
    public float finalVisualRootTrimM = 0f;
    /// <summary>
    /// Copied into _isPlaying at the end of Start, after all alignment has run.
    /// </summary>
    public bool playOnStart = true;
    /// <summary>
    /// When false, reaching the end pauses on the last sample; when true, playback snaps back to
    /// the configured start time instead of wrapping.
    /// </summary>
    public bool loop = true;
    /// <summary>
    /// Multiplier on real time, so 2 plays a 60 s track in 30 s.
    /// </summary>
    public float playbackSpeed = 1f;
    /// <summary>
    /// Minimum length in metres of the blended displacement vector for a new heading to be taken;
    /// shorter movement keeps the previous heading.
    /// </summary>
    public float minForwardDistance = 1.5f;
    /// <summary>
    /// Exponential smoothing rate per second for the root position; it applies only when the pose
    /// is not snapped, and larger values follow the target faster.
    /// </summary>
    public float positionSmooth = 7.5f;
    /// <summary>
    /// Rate for slerping the pivot rotation, used only when no aerobatic overlay is active, because
    /// overlays set the rotation directly.
    /// </summary>
    public float rotationSmooth = 5.5f;
    /// <summary>
    /// Rate for LerpAngle on roll, so a change from 179° to -179° takes the short way across 180°.
    /// </summary>
    public float rollSmooth = 4f;
    /// <summary>
    /// Rate for LerpAngle on the pitch after it has been scaled and clamped by GetReplayPitchDeg.
    /// </summary>
    public float pitchSmooth = 4f;

    [Header("Replay Attitude")]
    public bool applyReplayPitchToModel = true;
    /// <summary>
    /// Scale applied to the recorded pitch before clamping; 0.5 turns a recorded 30° into 15°.
    /// </summary>
    public float replayPitchInfluence = 1f;
    /// <summary>
    /// Symmetric pitch limit; its absolute value is used, so -45 behaves like 45.
    /// </summary>
    public float maxReplayPitchDeg = 45f;
    /// <summary>
    /// Sets the medium half-window of ComputeForwardAtTime; the short and long windows are derived
    /// from it.
    /// </summary>
    public float directionWindowSeconds = 2.4f;
    /// <summary>
    /// Exponential rate for slerping the stored heading toward the newly computed direction.
    /// </summary>
    public float forwardSmooth = 5f;
    /// <summary>
    /// Factor on the vertical part of each displacement before blending; 0 would give a purely
    /// horizontal heading.
    /// </summary>
    public float verticalDirectionScale = 0.22f;

    /// <summary>
    /// Chooses SuggestedStartTimeS instead of 0 for the first pose, for loop restarts and for the
    /// fallback zero-height reference.
    /// </summary>
    public bool startAtSuggestedTime = true;
    /// <summary>
    /// When true, ConfigureWindowMode switches to windowed mode during Awake.
    /// </summary>
    public bool forceWindowedMode = true;
    /// <summary>
    /// Requested window size in pixels, used only when forceWindowedMode is on.
    /// </summary>
    public int startWindowWidth = 1600;
    public int startWindowHeight = 900;
    /// <summary>
    /// File name looked up in streamingAssetsPath, in the data folder's StreamingAssets and in the
    /// folder that contains the data folder.
    /// </summary>
    public string fallbackJsonFileName = "flight_replay.json";

    /// <summary>
    /// Picks the terrain ground-lock coroutine in Start, but only when legacy track mutation is
    /// allowed, the replay has no prepared terrain and the simple clamp is off.
    /// </summary>
    [Header("Terrain Ground Lock")]
    public bool useTerrainGroundLock;
    /// <summary>
    /// Seconds waited, after one skipped frame, before the first asynchronous start-terrain
    /// normalization attempt.
    /// </summary>
    public float terrainResolveDelay = 1f;
    /// <summary>
    /// Number of retries after the first asynchronous attempt, so 6 gives 7 attempts in total.
    /// </summary>
    public int terrainProbeRetries = 6;
    /// <summary>
    /// Pause between normalization attempts, floored at 0.05 s.
    /// </summary>
    public float terrainProbeRetryDelay = 0.75f;
    public int terrainGroundSamples = 24;
    /// <summary>
    /// Height above the pivot from which each downward probe ray starts.
    /// </summary>
    public float terrainProbeHeight = 2000f;
    /// <summary>
    /// Added to the probe height to give the ray length, and also sets the sideways probe spread at
    /// 2 % of its value.
    /// </summary>
    public float terrainProbeMaxDistance = 6000f;
    public float groundSampleMaxSpeedKmh = 8f;
    public float groundSampleMaxVarioMs = 1.5f;
    public float maxGroundClearanceToApply = 120f;
    public float targetGroundClearanceM = 0.35f;
    public float conservativeClearancePercentile = 0.25f;

    [Header("Reception Analysis")]
    public bool enableReceptionAnalysis = true;
    /// <summary>
    /// Includes both RSSI channels when deciding whether a sample is critical.
    /// </summary>
    public bool useRssiForReceptionWarnings = true;
    /// <summary>
    /// Includes both LQI channels (the tql fields) when deciding whether a sample is critical.
    /// </summary>
    public bool useTqlForReceptionWarnings = true;
    /// <summary>
    /// A sample is critical when an RSSI reading is positive and below this value; the HUD setter
    /// keeps it within 1..100.
    /// </summary>
    public float receptionRssiThreshold = 35f;
    /// <summary>
    /// Same rule for LQI readings; the setter keeps it within 50..100.
    /// </summary>
    public float receptionTqlThreshold = 60f;
    /// <summary>
    /// A critical stretch must last at least this long to become an event; the setter keeps it
    /// within 0.05..5 s.
    /// </summary>
    public float receptionMinimumDurationS = 0.4f;
    /// <summary>
    /// Minimum gap in seconds between the end of one kept event and the start of the next; the
    /// setter keeps it within 0..10.
    /// </summary>
    public float receptionCooldownS = 0.8f;
    /// <summary>
    /// Seconds a warning stays shown after its event's end time; negative values act as 0.
    /// </summary>
    public float receptionWarningHoldS = 1.2f;
    /// <summary>
    /// Events whose worst sample has a raw track height within this value of 0, and a speed below
    /// the next limit, count as ground warnings; both limits are floored at 0.1.
    /// </summary>
    public float receptionGroundWarningMaxAltitudeM = 2f;
    public float receptionGroundWarningMaxSpeedKmh = 3f;

    [Header("Simple Replay Ground Clamp")]
    public bool useSimpleReplayGroundClamp;
    public float simpleGroundClearanceM = 0.2f;
    public float simplePreflightMaxSpeedKmh = 18f;
    public float simplePreflightMaxVarioMs = 2.5f;
    public float simplePreflightExtraSeconds = 8f;
    public int simpleMinimumSamples = 8;

    [Header("Cesium Georeference From Replay")]
    public bool useReplayDerivedGeoreferenceHeight = true;
    /// <summary>
    /// Samples at or below this speed, with vertical speed inside the next limit, feed the start
    /// altitude median in ComputeGeoreferenceHeightFromReplay.
    /// </summary>
    public float georefStableMaxSpeedKmh = 12f;
    public float georefStableMaxVarioMs = 1.5f;
    /// <summary>
    /// Seconds after a suggested start above 1 s that are still searched for those stable samples.
    /// </summary>
    public float georefExtraSecondsAfterStart = 5f;

    [Header("Replay Zero Height Reference")]
    public bool useReplayStartHeightAsZero = true;

    [Header("Stable Start Ground Reference")]
    public bool useStableStartGroundReference = true;
    /// <summary>
    /// Speed and vertical-speed limits for quiet preflight samples; samples with non-finite speed
    /// or vario values are still accepted.
    /// </summary>
    public float stableStartReferenceMaxSpeedKmh = 12f;
    public float stableStartReferenceMaxVarioMs = 1.5f;
    /// <summary>
    /// Seconds after a suggested start above 1 s that still count as preflight.
    /// </summary>
    public float stableStartReferenceExtraSeconds = 8f;
    /// <summary>
    /// Fewest quiet samples accepted before falling back to the first finite heights of the track;
    /// values under 1 act as 1.
    /// </summary>
    public int stableStartReferenceMinimumSamples = 6;

    [Header("Aerobatic Overlay From JSON")]
    public bool enableAerobaticOverlay = true;
    /// <summary>
    /// Logs sidecar loading and every accepted marker during Awake.
    /// </summary>
    public bool logAerobaticMarkers = true;
    /// <summary>
    /// When false the sidecar list is cleared and only markers inside the replay JSON are used.
    /// </summary>
    public bool loadAerobaticSidecar = true;
    /// <summary>
    /// Sidecar name tried beside the loaded replay and in the standard fallback folders.
    /// </summary>
    public string fallbackManeuversFileName = "flight_replay_maneuvers.json";
    /// <summary>
    /// Scales every overlay angle; negative values are treated as 0, so 0.5 turns a 360° loop into
    /// 180°.
    /// </summary>
    [Range(0f, 1.5f)] public float aerobaticOverlayInfluence = 1f;
    /// <summary>
    /// Pitch sweep of a loop marker without its own rotationDeg; the absolute value is used.
    /// </summary>
    public float loopOverlayPitchDeg = 360f;
    /// <summary>
    /// Flips every roll overlay direction.
    /// </summary>
    public bool invertAerobaticRollDirection = false;
    /// <summary>
    /// Flips every loop and vertical-arc overlay direction.
    /// </summary>
    public bool invertAerobaticLoopDirection = false;

    [Header("Aerobatic Overlay Naturalness")]
    public bool useNaturalAerobaticLoopProgress = true;
    /// <summary>
    /// Fraction of the manoeuvre span at each end that is eased and over which recorded attitude
    /// fades out; every user clamps it to 0.02..0.30.
    /// </summary>
    [Range(0.02f, 0.30f)] public float aerobaticLoopEdgeEaseFraction = 0.12f;
    /// <summary>
    /// Share of recorded pitch still applied at full loop weight; 1 keeps all of it, 0 leaves only
    /// the overlay.
    /// </summary>
    [Range(0f, 1f)] public float aerobaticLoopEstimatedPitchBlend = 0.35f;
    /// <summary>
    /// Same share for recorded roll.
    /// </summary>
    [Range(0f, 1f)] public float aerobaticLoopEstimatedRollBlend = 0.15f;

    [Header("Replay Start Terrain Normalization")]
    public bool autoNormalizeReplayStartToTerrain = true;
    /// <summary>
    /// When false the normalization only raises the root; a measured gap larger than the target is
    /// kept.
    /// </summary>
    public bool allowReplayStartTerrainDownwardAdjustment = true;
    /// <summary>
    /// Gap the normalization aims for between the model's lowest bound and terrain; negative values
    /// act as 0.
    /// </summary>
    public float replayStartTerrainClearanceM = 0.05f;
    /// <summary>
    /// Per-attempt correction limit in metres, scaled as described at the clamp in
    /// TryApplyReplayStartTerrainNormalization.
    /// </summary>
    public float maxReplayStartTerrainNormalizeM = 120f;

    /// <summary>
    /// Parsed replay; AddManeuverIfValid and the legacy ground baseline edit its objects in place,
    /// so the data can differ from the file after Awake.
    /// </summary>
    private CsvVisualizerReplayFile _replay;
    /// <summary>
    /// Start index of the track segment around _time; the searches in UpdateIndexForTime,
    /// SamplePointAtTime and EvaluatePositionAtTime begin here.
    /// </summary>
    private int _index;
    /// <summary>
    /// Playback time in seconds, held within [0, DurationS] by the seek and end-of-track handling.
    /// </summary>
    private float _time;
    /// <summary>
    /// Last applied heading; it is also the fallback when a newly computed direction is too short
    /// or not finite.
    /// </summary>
    private Vector3 _currentForward = Vector3.forward;
    /// <summary>
    /// Smoothed roll and pitch fed to ApplyModelRotation; snapping copies the targets directly.
    /// </summary>
    private float _smoothedRollDeg;
    private float _smoothedPitchDeg;
    private bool _isPlaying;
    /// <summary>
    /// Last bottom alignment shift, kept for readout only and reset at the start of each alignment.
    /// </summary>
    private float _modelBottomOffsetAppliedM;
    /// <summary>
    /// Last start terrain trim applied to the pivot, zero when skipped.
    /// </summary>
    private float _terrainStartTrimAppliedM;
    /// <summary>
    /// Trim currently added to the root height after each rebuild; it stays zero while
    /// useSingleRootHeightCorrection is set.
    /// </summary>
    private float _runtimeVisualTrimM;
    /// <summary>
    /// Path, or "TextAsset:" plus the asset name, of the loaded replay; empty until Awake finds
    /// one, and used to locate the sidecar.
    /// </summary>
    private string _loadedJsonPath = string.Empty;
    /// <summary>
    /// Height subtracted from every track z while the zero reference is active; Start adds the same
    /// amount to the georeference height.
    /// </summary>
    private float _replayZeroHeightOffsetM;
    /// <summary>
    /// Time of the sample the zero reference was taken from.
    /// </summary>
    private float _replayZeroReferenceTimeS;
    /// <summary>
    /// Accumulated root shift from start-terrain normalization; each successful attempt adds its
    /// delta.
    /// </summary>
    private float _replayStartTerrainOffsetM;
    /// <summary>
    /// Clearance measured by the last successful normalization, NaN until then.
    /// </summary>
    private float _replayStartTerrainMeasuredClearanceM = float.NaN;
    private float _replayStartTerrainReferenceTimeS;
    /// <summary>
    /// Becomes true only through a successful normalization attempt; Start uses it to decide
    /// whether to schedule retries.
    /// </summary>
    private bool _replayStartTerrainNormalizationResolved;
    /// <summary>
    /// Offset set from outside through SetExternalModelReplayRootHeightOffset and added to the root
    /// like the other offsets.
    /// </summary>
    private float _externalModelReplayRootHeightOffsetM;
    /// <summary>
    /// Accumulates RefreshModelDependentAlignment's compensation so a model swap keeps the root
    /// height; only InitializeReplayZeroHeightReference resets it.
    /// </summary>
    private float _modelAlignmentPreservedRootOffsetM;
    /// <summary>
    /// Pivot local position before any offset, captured once together with the flag below.
    /// </summary>
    private Vector3 _modelPivotBaseLocalPosition = Vector3.zero;
    private bool _modelPivotBaseLocalPositionCaptured;
    /// <summary>
    /// Stable ground reference found at start; its time drives realignment and normalization.
    /// </summary>
    private float _stableStartGroundReferenceTimeS;
    private float _stableStartGroundReferenceHeightM;
    private bool _stableStartGroundReferenceResolved;
    /// <summary>
    /// Merged inline and sidecar markers, sorted by start time.
    /// </summary>
    private readonly List<CsvVisualizerReplayManeuver> _aerobaticManeuvers = new List<CsvVisualizerReplayManeuver>();
    /// <summary>
    /// Markers read from the sidecar file before merging.
    /// </summary>
    private readonly List<CsvVisualizerReplayManeuver> _sidecarAerobaticManeuvers = new List<CsvVisualizerReplayManeuver>();
    /// <summary>
    /// Overlay state of the last ApplyModelRotation call, exposed for the HUD.
    /// </summary>
    private string _currentAerobaticManeuverType = string.Empty;
    private float _currentAerobaticPitchOverlayDeg = 0f;
    private float _currentAerobaticRollOverlayDeg = 0f;
    /// <summary>
    /// 0..1 fade weight of the strongest active loop marker, used to replace recorded attitude.
    /// </summary>
    private float _currentAerobaticLoopWeight = 0f;
    /// <summary>
    /// Values from the georeference height calculation, kept for display only.
    /// </summary>
    private double _diagOriginAltitudeM;
    private double _diagStartMedianAltitudeM;
    private double _diagComputedGeorefHeightM;
    private double _diagAppliedAnchorHeightM;
    private int _diagStableAltitudeSampleCount;
    private string _diagGeorefFormula = "-";
    /// <summary>
    /// Height last passed to the georeference and globe anchor in Start.
    /// </summary>
    private double _appliedGeoreferenceHeightM;
    /// <summary>
    /// Ground-lock readouts, filled from precomputed terrain metadata when present.
    /// </summary>
    private bool _groundLockAttempted;
    private bool _groundLockApplied;
    private int _groundLockCandidateCount;
    private int _groundLockHitCount;
    private int _groundLockAttemptCount;
    private float _groundLockMedianClearance = float.NaN;
    private float _groundLockAppliedOffset;
    /// <summary>
    /// Short status tag such as "idle", "runtime" or "json-precomputed", shown for diagnostics.
    /// </summary>
    private string _groundLockStatus = "idle";
    /// <summary>
    /// Events in track order; each event's index equals its list position, which
    /// DismissCurrentReceptionWarning keeps by renumbering.
    /// </summary>
    private readonly List<ReceptionEventInfo> _receptionEvents = new List<ReceptionEventInfo>();
    /// <summary>
    /// Muted events keyed by ReceptionEventInfo.index rather than by object; cleared on each
    /// rebuild.
    /// </summary>
    private readonly HashSet<int> _mutedReceptionEventIndices = new HashSet<int>();
    /// <summary>
    /// -1 means no event selected.
    /// </summary>
    private int _selectedReceptionEventIndex = -1;
    private bool _receptionWarningActive;
    /// <summary>
    /// End of the current warning hold window; -1 initially and after a dismiss.
    /// </summary>
    private float _receptionWarningUntilS = -1f;
    private ReceptionEventInfo _activeReceptionEvent;
    private string _activeReceptionWarningText = string.Empty;
    /// <summary>
    /// True when any sample has a positive finite reception value; warnings are shown only while
    /// this is set.
    /// </summary>
    private bool _hasReceptionTelemetry;

    /// <summary>
    /// One contiguous low-signal stretch; the stored readings and position come from its most
    /// severe sample.
    /// </summary>
    [System.Serializable]
    public class ReceptionEventInfo
    {
        /// <summary>
        /// Position in _receptionEvents, also the key used for muting.
        /// </summary>
        public int index;
        public float startTimeS;
        public float endTimeS;
        /// <summary>
        /// Time of the most severe sample; jumps seek here.
        /// </summary>
        public float peakTimeS;
        public float rssi;
        public float rssi2;
        public float tql;
        public float tql2;
        /// <summary>
        /// Track-local position of that sample from ToReplayLocalPosition, without root offsets.
        /// </summary>
        public Vector3 localPosition;
        /// <summary>
        /// 0..1 relative shortfall below the threshold at the worst sample.
        /// </summary>
        public float severity;
        /// <summary>
        /// Channels that were below threshold, joined with " / ", e.g. "RSSI / LQI min".
        /// </summary>
        public string trigger;
        /// <summary>
        /// Set when the worst sample was near the ground and slow; dismissing such an event deletes
        /// it.
        /// </summary>
        public bool isGroundWarning;
    }

    /// <summary>
    /// Returns the stored track point at the cached segment index, not an interpolated sample, so
    /// between samples it is the earlier point.
    /// </summary>
    public CsvVisualizerReplayPoint CurrentPoint
    {
        get
        {
            if (_replay == null || _replay.track == null || _replay.track.Count <= 0)
            {
                return null;
            }

            return _replay.track[Mathf.Clamp(_index, 0, _replay.track.Count - 1)];
        }
    }

    /// <summary>
    /// Normalised last heading, or the root's forward when that heading is unusable.
    /// </summary>
    public Vector3 CurrentForward
    {
        get
        {
            if (IsFiniteVector(_currentForward) && _currentForward.sqrMagnitude > 0.0001f)
            {
                return _currentForward.normalized;
            }
            return transform.forward;
        }
    }

    /// <summary>
    /// Prefers the pivot's actual forward, which includes pitch, roll and overlays, over the
    /// heading-only CurrentForward.
    /// </summary>
    public Vector3 CurrentModelForward
    {
        get
        {
            if (modelPivot != null && IsFiniteVector(modelPivot.forward) && modelPivot.forward.sqrMagnitude > 0.0001f)
            {
                return modelPivot.forward.normalized;
            }
            return CurrentForward;
        }
    }

    /// <summary>
    /// World position of the root after all offsets and trims.
    /// </summary>
    public Vector3 CurrentPosition
    {
        get { return transform.position; }
    }

    /// <summary>
    /// Needs two points because playback interpolates between neighbours; a single point counts as
    /// no replay.
    /// </summary>
    public bool HasReplay
    {
        get { return _replay != null && _replay.track != null && _replay.track.Count > 1; }
    }

    public float CurrentTimeS
    {
        get { return _time; }
    }

    /// <summary>
    /// The last point's timeS is taken as the duration and seeks clamp into [0, DurationS]; a track
    /// whose first timestamp is above 0 holds its first point until then.
    /// </summary>
    public float DurationS
    {
        get
        {
            if (_replay == null || _replay.track == null || _replay.track.Count <= 0)
            {
                return 0f;
            }

            return _replay.track[_replay.track.Count - 1].timeS;
        }
    }

    /// <summary>
    /// Clamped so callers get a valid index even before the first update.
    /// </summary>
    public int CurrentIndex
    {
        get { return Mathf.Clamp(_index, 0, Mathf.Max(0, TrackCount - 1)); }
    }

    public int TrackCount
    {
        get
        {
            if (_replay == null || _replay.track == null)
            {
                return 0;
            }
            return _replay.track.Count;
        }
    }

    public string LoadedJsonPath
    {
        get { return _loadedJsonPath; }
    }

    public float ModelBottomOffsetAppliedM
    {
        get { return _modelBottomOffsetAppliedM; }
    }

    public float TerrainStartTrimAppliedM
    {
        get { return _terrainStartTrimAppliedM; }
    }

    public float RuntimeVisualTrimM
    {
        get { return _runtimeVisualTrimM; }
    }

    public float FinalVisualRootTrimM
    {
        get { return finalVisualRootTrimM; }
    }

    public float ReplayZeroHeightOffsetM
    {
        get { return _replayZeroHeightOffsetM; }
    }

    public float ReplayZeroReferenceTimeS
    {
        get { return _replayZeroReferenceTimeS; }
    }

    /// <summary>
    /// True when the zero-height option is on, a replay exists and the offset is finite; the offset
    /// may still be 0.
    /// </summary>
    public bool IsReplayZeroHeightReferenceActive
    {
        get { return useReplayStartHeightAsZero && HasReplay && IsFinite(_replayZeroHeightOffsetM); }
    }

    /// <summary>
    /// Interpolated track height minus the zero offset, leaving the final trim out.
    /// </summary>
    public float CurrentReplayRelativeAltitudeM
    {
        get { return GetReplayRelativeAltitudeAtTime(_time, false); }
    }

    /// <summary>
    /// Re-runs the whole start alignment for a swapped model while keeping the current playback
    /// time and the root height the viewer already sees.
    /// </summary>
    public void RefreshModelDependentAlignment()
    {
        // Without a replay there is nothing to measure, so only the pivot base is captured for
        // later.
        if (!HasReplay)
        {
            CaptureModelPivotBaseLocalPositionIfNeeded();
            return;
        }

        CaptureModelPivotBaseLocalPositionIfNeeded();

        // Time and root height are read before anything moves, since every step below seeks the
        // replay.
        float preservedReplayTime = Mathf.Clamp(_time, 0f, DurationS);
        bool wasPlaying = _isPlaying;
        float preservedRootRelativeHeight = transform.localPosition.y;
        bool hasPreservedRootRelativeHeight = IsFinite(preservedRootRelativeHeight);

        // Playback is paused during realignment so Update cannot move the pose between the
        // measurement steps.
        _isPlaying = false;
        // The pivot is returned to its captured base before alignment so earlier bottom and trim
        // offsets are not stacked on top of new ones.
        ResetModelPivotLocalPositionToBase();

        // All start-alignment results are cleared so they are measured afresh;
        // _modelAlignmentPreservedRootOffsetM is not, so compensation from earlier swaps carries
        // over.
        _modelBottomOffsetAppliedM = 0f;
        _terrainStartTrimAppliedM = 0f;
        _runtimeVisualTrimM = 0f;
        _replayStartTerrainOffsetM = 0f;
        _replayStartTerrainMeasuredClearanceM = float.NaN;
        _replayStartTerrainReferenceTimeS = 0f;
        _replayStartTerrainNormalizationResolved = false;

        ResetModelPivotLocalPositionToBase();

        // Alignment is measured at the stable ground reference time, where the model should sit on
        // the ground, not at the current playback time.
        float realignmentReferenceTimeS = GetReplayStartReferenceTimeS();
        InitializeAtTime(realignmentReferenceTimeS, true);

        // Bottom alignment goes first because the terrain gap measured next is taken from the
        // model's lowest renderer bound.
        ApplyModelBottomAlignmentIfNeeded();
        TryApplyReplayStartTerrainNormalization(true);
        ApplyTerrainStartTrimIfNeeded();

        // Runtime trim is cleared again because the alignment steps above re-run it through
        // SetPlaybackTime.
        _runtimeVisualTrimM = 0f;

        // Seeks back with a snap so the root shows the preserved time with the new offsets.
        SetPlaybackTime(preservedReplayTime, true);

        // Compensates any height change the realignment caused, so the root does not jump: if it
        // sat at 3.0 and now sits at 2.6, 0.4 is added to the preserved offset and the pose is
        // rebuilt.
        if (hasPreservedRootRelativeHeight)
        {
            float measuredRootRelativeHeight = transform.localPosition.y;
            if (IsFinite(measuredRootRelativeHeight))
            {
                float preservationDelta = preservedRootRelativeHeight - measuredRootRelativeHeight;
                if (Mathf.Abs(preservationDelta) > 0.001f)
                {
                    _modelAlignmentPreservedRootOffsetM += preservationDelta;
                    SetPlaybackTime(preservedReplayTime, true);
                }
            }
        }

        // Terrain tiles may still be loading, so the normalization is retried asynchronously after
        // the synchronous attempt.
        if (autoNormalizeReplayStartToTerrain)
        {
            StartCoroutine(ResolveReplayStartTerrainNormalization());
        }

        // The coroutine started above runs later and restores the play state itself after each
        // attempt.
        _isPlaying = wasPlaying;
    }

    public float ModelAlignmentPreservedRootOffsetM
    {
        get { return _modelAlignmentPreservedRootOffsetM; }
    }

    public float ReplayStartTerrainOffsetM
    {
        get { return _replayStartTerrainOffsetM; }
    }

    public float ReplayStartTerrainMeasuredClearanceM
    {
        get { return _replayStartTerrainMeasuredClearanceM; }
    }

    public float ReplayStartTerrainReferenceTimeS
    {
        get { return _replayStartTerrainReferenceTimeS; }
    }

    public bool IsReplayStartTerrainNormalizationResolved
    {
        get { return _replayStartTerrainNormalizationResolved; }
    }

    public float ExternalModelReplayRootHeightOffsetM
    {
        get { return _externalModelReplayRootHeightOffsetM; }
    }

    /// <summary>
    /// The base is captured only once; later calls never overwrite it, so it always reflects the
    /// pivot's authored position.
    /// </summary>
    private void CaptureModelPivotBaseLocalPositionIfNeeded()
    {
        if (_modelPivotBaseLocalPositionCaptured || modelPivot == null)
        {
            return;
        }

        _modelPivotBaseLocalPosition = modelPivot.localPosition;
        _modelPivotBaseLocalPositionCaptured = true;
    }

    /// <summary>
    /// Returns the pivot to its captured base so a new alignment starts from the authored pivot
    /// height.
    /// </summary>
    private void ResetModelPivotLocalPositionToBase()
    {
        CaptureModelPivotBaseLocalPositionIfNeeded();
        if (!_modelPivotBaseLocalPositionCaptured || modelPivot == null)
        {
            return;
        }

        modelPivot.localPosition = _modelPivotBaseLocalPosition;
    }

    public bool HasAerobaticManeuvers
    {
        get { return _aerobaticManeuvers.Count > 0; }
    }

    public string CurrentAerobaticManeuverType
    {
        get { return _currentAerobaticManeuverType; }
    }

    public float CurrentAerobaticPitchOverlayDeg
    {
        get { return _currentAerobaticPitchOverlayDeg; }
    }

    public float CurrentAerobaticRollOverlayDeg
    {
        get { return _currentAerobaticRollOverlayDeg; }
    }

    public double DiagnosticOriginAltitudeM
    {
        get { return _diagOriginAltitudeM; }
    }

    public double DiagnosticStartMedianAltitudeM
    {
        get { return _diagStartMedianAltitudeM; }
    }

    public double DiagnosticComputedGeorefHeightM
    {
        get { return _diagComputedGeorefHeightM; }
    }

    public double DiagnosticAppliedAnchorHeightM
    {
        get { return _diagAppliedAnchorHeightM; }
    }

    public int DiagnosticStableAltitudeSampleCount
    {
        get { return _diagStableAltitudeSampleCount; }
    }

    public string DiagnosticGeorefFormula
    {
        get { return _diagGeorefFormula; }
    }

    public bool IsPlaying
    {
        get { return _isPlaying; }
    }

    /// <summary>
    /// Clamped into the track; 0 when there is no metadata.
    /// </summary>
    public float SuggestedMotionStartTimeS
    {
        get
        {
            if (_replay == null || _replay.meta == null)
            {
                return 0f;
            }

            return Mathf.Clamp(_replay.meta.suggestedMotionStartTimeS, 0f, DurationS);
        }
    }

    /// <summary>
    /// Non-positive metadata values mean no airborne start and yield 0.
    /// </summary>
    public float SuggestedAirborneStartTimeS
    {
        get
        {
            if (_replay == null || _replay.meta == null || _replay.meta.suggestedAirborneStartTimeS <= 0f)
            {
                return 0f;
            }

            return Mathf.Clamp(_replay.meta.suggestedAirborneStartTimeS, 0f, DurationS);
        }
    }

    /// <summary>
    /// Falls back to "suggested" when metadata gives no kind.
    /// </summary>
    public string SuggestedStartKind
    {
        get
        {
            if (_replay == null || _replay.meta == null || string.IsNullOrWhiteSpace(_replay.meta.suggestedStartKind))
            {
                return "suggested";
            }

            return _replay.meta.suggestedStartKind;
        }
    }

    /// <summary>
    /// Priority is explicit start, airborne start, then motion start; a 0 in any of them means
    /// unset, so explicit 0 with airborne 12.5 gives 12.5.
    /// </summary>
    public float SuggestedStartTimeS
    {
        get
        {
            if (_replay == null || _replay.meta == null)
            {
                return 0f;
            }

            float explicitStart = Mathf.Clamp(_replay.meta.suggestedStartTimeS, 0f, DurationS);
            if (explicitStart > 0f)
            {
                return explicitStart;
            }

            float airborneStart = SuggestedAirborneStartTimeS;
            if (airborneStart > 0f)
            {
                return airborneStart;
            }

            float motionStart = SuggestedMotionStartTimeS;
            if (motionStart > 0f)
            {
                return motionStart;
            }

            return 0f;
        }
    }

    public bool HasPreparedTerrain
    {
        get { return ReplayHasPreparedTerrain(); }
    }

    /// <summary>
    /// "-" when metadata names no source.
    /// </summary>
    public string PreparedTerrainSource
    {
        get
        {
            if (_replay == null || _replay.meta == null || string.IsNullOrWhiteSpace(_replay.meta.terrainPrecomputedSource))
            {
                return "-";
            }
            return _replay.meta.terrainPrecomputedSource;
        }
    }

    /// <summary>
    /// NaN when metadata carries no finite ground altitude.
    /// </summary>
    public double PreparedGroundAltitudeM
    {
        get { return GetPreparedGroundAltitudeM(); }
    }

    public float PreparedGroundOffsetM
    {
        get
        {
            if (_replay == null || _replay.meta == null)
            {
                return 0f;
            }
            return _replay.meta.terrainPrecomputedGroundOffsetM;
        }
    }

    public bool PreparedGlobalLiftApplied
    {
        get { return _replay != null && _replay.meta != null && _replay.meta.terrainPrecomputedGlobalLiftApplied; }
    }

    public float PreparedGlobalLiftM
    {
        get
        {
            if (_replay == null || _replay.meta == null)
            {
                return 0f;
            }
            return _replay.meta.terrainPrecomputedGlobalLiftM;
        }
    }

    public int PreparedFastNegativeCount
    {
        get
        {
            if (_replay == null || _replay.meta == null)
            {
                return 0;
            }
            return _replay.meta.terrainPrecomputedFastNegativeCount;
        }
    }

    /// <summary>
    /// Same text that Awake stores as the ground-lock status for prepared replays.
    /// </summary>
    public string PreparedTerrainStatus
    {
        get { return BuildPreparedTerrainStatus(); }
    }

    public bool GroundLockAttempted
    {
        get { return _groundLockAttempted; }
    }

    public bool GroundLockApplied
    {
        get { return _groundLockApplied; }
    }

    public int GroundLockCandidateCount
    {
        get { return _groundLockCandidateCount; }
    }

    public int GroundLockHitCount
    {
        get { return _groundLockHitCount; }
    }

    public int GroundLockAttemptCount
    {
        get { return _groundLockAttemptCount; }
    }

    public float GroundLockMedianClearance
    {
        get { return _groundLockMedianClearance; }
    }

    public float GroundLockAppliedOffset
    {
        get { return _groundLockAppliedOffset; }
    }

    public string GroundLockStatus
    {
        get { return _groundLockStatus; }
    }

    public IReadOnlyList<ReceptionEventInfo> ReceptionEvents
    {
        get { return _receptionEvents; }
    }

    public int ReceptionEventCount
    {
        get { return _receptionEvents.Count; }
    }

    public int SelectedReceptionEventIndex
    {
        get { return _selectedReceptionEventIndex; }
    }

    public ReceptionEventInfo SelectedReceptionEvent
    {
        get
        {
            if (_selectedReceptionEventIndex < 0 || _selectedReceptionEventIndex >= _receptionEvents.Count)
            {
                return null;
            }
            return _receptionEvents[_selectedReceptionEventIndex];
        }
    }

    public ReceptionEventInfo ActiveReceptionEvent
    {
        get { return _activeReceptionEvent; }
    }

    public bool ReceptionWarningActive
    {
        get { return _receptionWarningActive; }
    }

    public string ActiveReceptionWarningText
    {
        get { return _activeReceptionWarningText; }
    }

    public bool HasReceptionTelemetry
    {
        get { return _hasReceptionTelemetry; }
    }

    public bool HasReceptionWarnings
    {
        get { return _receptionEvents.Count > 0; }
    }

    /// <summary>
    /// Checked in order: analysis switched off, no telemetry found, no events, then the event
    /// count.
    /// </summary>
    public string ReceptionStatusText
    {
        get
        {
            if (!enableReceptionAnalysis)
            {
                return Tr("reception_analysis_off");
            }
            if (!_hasReceptionTelemetry)
            {
                return Tr("reception_no_telemetry");
            }
            if (_receptionEvents.Count == 0)
            {
                return Tr("reception_no_warnings");
            }
            return TrFormat("reception_warnings_detected", _receptionEvents.Count);
        }
    }

    /// <summary>
    /// Any code other than "en" or "es", including a missing one, selects German.
    /// </summary>
    public string CurrentLanguageCode
    {
        get
        {
            var raw = _replay != null && _replay.meta != null ? (_replay.meta.languageCode ?? string.Empty) : string.Empty;
            raw = raw.Trim().ToLowerInvariant();
            return raw == "en" || raw == "es" ? raw : "de";
        }
    }

    /// <summary>
    /// Each language is a switch over the same keys; an unknown key comes back as the key itself,
    /// so missing translations show up as raw keys.
    /// </summary>
    public string Tr(string key)
    {
        string lang = CurrentLanguageCode;

        if (lang == "en")
        {
            switch (key)
            {
                case "reception_analysis_off": return "Reception analysis off";
                case "reception_no_telemetry": return "No RSSI/LQI telemetry detected";
                case "reception_no_warnings": return "No warnings available";
                // The {0} placeholder is filled by TrFormat with the event count.
                case "reception_warnings_detected": return "Warnings detected: {0}";
                case "signal_generic": return "Signal";
                case "signal_critical": return "Signal critical";
                case "hud_title": return "Flight replay";
                case "hud_timeline": return "Timeline / Position";
                case "hud_player": return "Player";
                case "hud_play": return "Play";
                case "hud_pause": return "Pause";
                case "hud_reset": return "Reset";
                case "hud_flight_start": return "Flight start";
                case "hud_model_selection": return "Model selection";
                case "hud_flight_view": return "Flight view";
                case "hud_ground_adjust": return "Adjust ground view";
                case "hud_ground_set": return "Ground view settings";
                case "hud_pilot_horizon_on": return "Pilot view: horizon on";
                case "hud_pilot_horizon_off": return "Pilot view: horizon off";
                case "hud_ground_side": return "Side";
                case "hud_ground_forward": return "Forward / Back";
                case "hud_ground_anchor_height": return "Site height";
                case "hud_ground_eye_height": return "Eye height";
                case "hud_ground_look_height": return "Look height";
                case "hud_ground_camera_vertical": return "Camera up / down";
                case "hud_tracking": return "Tracking";
                case "hud_show_tracking": return "Show tracking";
                case "hud_size": return "Size";
                case "hud_reception_analysis": return "Reception analysis";
                case "hud_prev_warning": return "← Warning";
                case "hud_next_warning": return "Warning →";
                case "hud_rssi_threshold": return "RSSI threshold";
                case "hud_tql_threshold": return "Warn when LQI drops below";
                case "hud_lqi_minimum": return "Min. LQI";
                case "hud_min_duration": return "Warning from";
                case "hud_cooldown": return "Gap between warnings";
                case "hud_scale_left_low": return "low";
                case "hud_scale_right_high": return "high";
                case "hud_scale_left_short": return "short";
                case "hud_scale_right_long": return "long";
                case "hud_scale_left_50": return "50 %";
                case "hud_scale_right_100": return "100 %";
                case "hud_reception_hint": return "LQI slider: left 50 %, right 100 % | Time sliders: left short, right long";
                case "hud_warning_banner": return "⚠ Reception warning  ";
                case "hud_warning_label": return "Warning";
                case "hud_time": return "Time";
                case "hud_missing_player": return "HUD active\nPlayer not assigned or not found yet.";
                case "hud_replay_not_ready": return "Replay not ready yet.";
                case "hud_no_replay_data": return "No replay data available.";
                case "hud_motor_off": return "off";
                case "hud_status_running": return "running";
                case "hud_status_pause": return "pause";
                case "hud_file": return "File";
                case "hud_altitude": return "Altitude";
                case "hud_altitude_zero": return "Altitude (0 = start)";
                case "hud_speed": return "Speed";
                case "hud_vario": return "Vario";
                case "hud_attitude": return "Attitude";
                case "hud_view": return "View";
                case "hud_motor": return "Motor";
                case "hud_status": return "Status";
                case "hud_reception": return "Reception";
                case "hud_roll": return "Roll";
                case "hud_pitch": return "Pitch";
                case "hud_heading": return "Heading";
                case "hud_debug": return "Debug";
                case "hud_json_source": return "JSON source";
                case "hud_start_times": return "Start times";
                case "hud_start_roll": return "Roll";
                case "hud_start_flight": return "Flight";
                case "hud_start_used": return "used";
                case "hud_local_position": return "Local position";
                case "hud_terrain_prep": return "Terrain prep";
                case "hud_yes": return "yes";
                case "hud_no": return "no";
                case "hud_source": return "Source";
                case "hud_ground_alt": return "Ground alt";
                case "hud_runtime_visual_trim": return "Runtime visual trim";
                case "hud_ground_clearance": return "Ground clearance";
                case "hud_telemetry_detected": return "Telemetry detected";
                case "hud_no_telemetry_short": return "no telemetry";
                case "view_ground": return "Ground view";
                case "view_pilot": return "Pilot view";
                case "view_tracking": return "Tracking";
                case "view_follow": return "Tracking";
                case "view_free": return "Free camera";
                case "view_unknown": return "View";
                case "start_kind_motion": return "motion";
                case "start_kind_airborne": return "airborne";
                case "start_kind_suggested": return "suggested";
                case "start_kind_manual": return "manual";
                default: return key;
            }
        }

        // This switch has no default, so a key not listed here falls through to the German table
        // and, if unknown there too, to the key itself.
        if (lang == "es")
        {
            switch (key)
            {
                case "reception_analysis_off": return "Análisis de recepción desactivado";
                case "reception_no_telemetry": return "No se detectó telemetría RSSI/LQI";
                case "reception_no_warnings": return "No hay advertencias";
                case "reception_warnings_detected": return "Advertencias detectadas: {0}";
                case "signal_generic": return "Señal";
                case "signal_critical": return "Señal crítica";
                case "hud_title": return "Reproducción de vuelo";
                case "hud_timeline": return "Tiempo / Posición";
                case "hud_player": return "Reproductor";
                case "hud_play": return "Iniciar";
                case "hud_pause": return "Pausa";
                case "hud_reset": return "Restablecer";
                case "hud_flight_start": return "Inicio de vuelo";
                case "hud_model_selection": return "Selección de modelo";
                case "hud_flight_view": return "Vista de vuelo";
                case "hud_ground_adjust": return "Ajustar vista desde tierra";
                case "hud_ground_set": return "Configurar vista desde tierra";
                case "hud_pilot_horizon_on": return "Vista de piloto: horizonte activado";
                case "hud_pilot_horizon_off": return "Vista de piloto: horizonte desactivado";
                case "hud_ground_side": return "Lateral";
                case "hud_ground_forward": return "Adelante / Atrás";
                case "hud_ground_anchor_height": return "Altura del lugar";
                case "hud_ground_eye_height": return "Altura de los ojos";
                case "hud_ground_look_height": return "Altura de la mirada";
                case "hud_ground_camera_vertical": return "Cámara arriba / abajo";
                case "hud_tracking": return "Seguimiento";
                case "hud_show_tracking": return "Mostrar seguimiento";
                case "hud_size": return "Tamaño";
                case "hud_reception_analysis": return "Análisis de recepción";
                case "hud_prev_warning": return "← Aviso";
                case "hud_next_warning": return "Aviso →";
                case "hud_rssi_threshold": return "Umbral RSSI";
                case "hud_tql_threshold": return "Avisar si LQI baja de";
                case "hud_lqi_minimum": return "LQI mín.";
                case "hud_min_duration": return "Avisar a partir de";
                case "hud_cooldown": return "Distancia entre avisos";
                case "hud_scale_left_low": return "bajo";
                case "hud_scale_right_high": return "alto";
                case "hud_scale_left_short": return "corto";
                case "hud_scale_right_long": return "largo";
                case "hud_scale_left_50": return "50 %";
                case "hud_scale_right_100": return "100 %";
                case "hud_reception_hint": return "Control LQI: izquierda 50 %, derecha 100 % | Tiempos: izquierda corto, derecha largo";
                case "hud_warning_banner": return "⚠ Advertencia de recepción  ";
                case "hud_warning_label": return "Aviso";
                case "hud_time": return "Tiempo";
                case "hud_missing_player": return "HUD activo\nEl reproductor no está asignado o aún no se ha encontrado.";
                case "hud_replay_not_ready": return "La reproducción todavía no está lista.";
                case "hud_no_replay_data": return "No hay datos de reproducción disponibles.";
                case "hud_motor_off": return "apagado";
                case "hud_status_running": return "en marcha";
                case "hud_status_pause": return "pausa";
                case "hud_file": return "Archivo";
                case "hud_altitude": return "Altura";
                case "hud_altitude_zero": return "Altura (0 = inicio)";
                case "hud_speed": return "Velocidad";
                case "hud_vario": return "Vario";
                case "hud_attitude": return "Actitud";
                case "hud_view": return "Vista";
                case "hud_motor": return "Motor";
                case "hud_status": return "Estado";
                case "hud_reception": return "Recepción";
                case "hud_roll": return "Alabeo";
                case "hud_pitch": return "Cabeceo";
                case "hud_heading": return "Rumbo";
                case "hud_debug": return "Depuración";
                case "hud_json_source": return "Origen JSON";
                case "hud_start_times": return "Tiempos de inicio";
                case "hud_start_roll": return "Rodaje";
                case "hud_start_flight": return "Vuelo";
                case "hud_start_used": return "usado";
                case "hud_local_position": return "Posición local";
                case "hud_terrain_prep": return "Terreno preparado";
                case "hud_yes": return "sí";
                case "hud_no": return "no";
                case "hud_source": return "Fuente";
                case "hud_ground_alt": return "Altitud del suelo";
                case "hud_runtime_visual_trim": return "Ajuste visual en tiempo real";
                case "hud_ground_clearance": return "Distancia al suelo";
                case "hud_telemetry_detected": return "Telemetría detectada";
                case "hud_no_telemetry_short": return "sin telemetría";
                case "view_ground": return "Vista desde tierra";
                case "view_pilot": return "Vista de piloto";
                case "view_tracking": return "Seguimiento";
                case "view_follow": return "Seguimiento";
                case "view_free": return "Cámara libre";
                case "view_unknown": return "Vista";
                case "start_kind_motion": return "movimiento";
                case "start_kind_airborne": return "en vuelo";
                case "start_kind_suggested": return "sugerido";
                case "start_kind_manual": return "manual";
            }
        }

        // The German table serves "de" and every unrecognised code.
        switch (key)
        {
            case "reception_analysis_off": return "Empfangsanalyse aus";
            case "reception_no_telemetry": return "Keine RSSI-/LQI-Telemetrie erkannt";
            case "reception_no_warnings": return "Keine Warnungen vorhanden";
            case "reception_warnings_detected": return "Warnungen erkannt: {0}";
            case "signal_generic": return "Signal";
            case "signal_critical": return "Signal kritisch";
            case "hud_title": return "Flug-Replay";
            case "hud_timeline": return "Vorlauf / Position";
            case "hud_player": return "Player";
            case "hud_play": return "Start";
            case "hud_pause": return "Pause";
            case "hud_reset": return "Zurücksetzen";
            case "hud_flight_start": return "Flugbeginn";
            case "hud_model_selection": return "Modellauswahl";
            case "hud_flight_view": return "Flugansicht";
            case "hud_ground_adjust": return "Bodensicht anpassen";
            case "hud_ground_set": return "Bodensicht einstellen";
            case "hud_pilot_horizon_on": return "Pilotensicht: Horizont EIN";
            case "hud_pilot_horizon_off": return "Pilotensicht: Horizont AUS";
            case "hud_ground_side": return "Seitlich";
            case "hud_ground_forward": return "Vor / Zurück";
            case "hud_ground_anchor_height": return "Standort-Höhe";
            case "hud_ground_eye_height": return "Augenhöhe";
            case "hud_ground_look_height": return "Blickhöhe";
            case "hud_ground_camera_vertical": return "Kamera hoch / tief";
            case "hud_tracking": return "Verfolgung";
            case "hud_show_tracking": return "Verfolgung zeigen";
            case "hud_size": return "Größe";
            case "hud_reception_analysis": return "Empfangsanalyse";
            case "hud_prev_warning": return "← Warnung";
            case "hud_next_warning": return "Warnung →";
            case "hud_rssi_threshold": return "RSSI-Schwelle";
            case "hud_tql_threshold": return "Warnung ab LQI unter";
            case "hud_lqi_minimum": return "Min. LQI";
            case "hud_min_duration": return "Warnung erst ab";
            case "hud_cooldown": return "Abstand Warnungen";
            case "hud_scale_left_low": return "niedrig";
            case "hud_scale_right_high": return "hoch";
            case "hud_scale_left_short": return "kurz";
            case "hud_scale_right_long": return "lang";
            case "hud_scale_left_50": return "50 %";
            case "hud_scale_right_100": return "100 %";
            case "hud_reception_hint": return "LQI-Regler: links 50 %, rechts 100 % | Zeitregler: links kurz, rechts lang";
            case "hud_warning_banner": return "⚠ Empfangswarnung  ";
            case "hud_warning_label": return "Warnung";
            case "hud_time": return "Zeit";
            case "hud_missing_player": return "HUD aktiv\nPlayer nicht zugewiesen oder noch nicht gefunden.";
            case "hud_replay_not_ready": return "Replay noch nicht bereit.";
            case "hud_no_replay_data": return "Keine Replay-Daten verfügbar.";
            case "hud_motor_off": return "aus";
            case "hud_status_running": return "läuft";
            case "hud_status_pause": return "Pause";
            case "hud_file": return "Datei";
            case "hud_altitude": return "Höhe";
            case "hud_altitude_zero": return "Höhe (0 = Start)";
            case "hud_speed": return "Geschwindigkeit";
            case "hud_vario": return "Vario";
            case "hud_attitude": return "Fluglage";
            case "hud_view": return "Ansicht";
            case "hud_motor": return "Motor";
            case "hud_status": return "Status";
            case "hud_reception": return "Empfang";
            case "hud_roll": return "Roll";
            case "hud_pitch": return "Nick";
            case "hud_heading": return "Kurs";
            case "hud_debug": return "Debug";
            case "hud_json_source": return "JSON-Quelle";
            case "hud_start_times": return "Startzeiten";
            case "hud_start_roll": return "Roll";
            case "hud_start_flight": return "Flug";
            case "hud_start_used": return "genutzt";
            case "hud_local_position": return "Position lokal";
            case "hud_terrain_prep": return "Terrain prep";
            case "hud_yes": return "ja";
            case "hud_no": return "nein";
            case "hud_source": return "Quelle";
            case "hud_ground_alt": return "Ground alt";
            case "hud_runtime_visual_trim": return "Runtime visual trim";
            case "hud_ground_clearance": return "Bodenfreiheit";
            case "hud_telemetry_detected": return "Telemetrie erkannt";
            case "hud_no_telemetry_short": return "keine Telemetrie";
            case "view_ground": return "Bodensicht";
            case "view_pilot": return "Pilotensicht";
            case "view_tracking": return "Verfolgung";
            case "view_follow": return "Verfolgung";
            case "view_free": return "Freie Kamera";
            case "view_unknown": return "Ansicht";
            case "start_kind_motion": return "Bewegung";
            case "start_kind_airborne": return "Flug";
            case "start_kind_suggested": return "empfohlen";
            case "start_kind_manual": return "manuell";
            default: return key;
        }
    }

    /// <summary>
    /// A pattern whose placeholders do not match args is returned unformatted instead of throwing.
    /// </summary>
    public string TrFormat(string key, params object[] args)
    {
        string pattern = Tr(key);
        try
        {
            return string.Format(pattern, args);
        }
        catch
        {
            return pattern;
        }
    }

    /// <summary>
    /// Accepts English and German labels case-insensitively; unknown labels come back unchanged
    /// rather than translated.
    /// </summary>
    public string LocalizeViewLabel(string rawLabel)
    {
        if (string.IsNullOrWhiteSpace(rawLabel))
        {
            return "-";
        }

        string key = rawLabel.Trim().ToLowerInvariant();
        switch (key)
        {
            case "ground":
            case "ground view":
            case "bodensicht":
                return Tr("view_ground");
            case "pilot":
            case "pilot view":
            case "pilotensicht":
            case "cockpit":
                return Tr("view_pilot");
            case "tracking":
            case "follow":
            case "verfolgung":
                return Tr("view_tracking");
            case "free":
            case "free camera":
            case "freie kamera":
                return Tr("view_free");
            default:
                return rawLabel;
        }
    }

    /// <summary>
    /// Empty or unknown kinds map to the "suggested" text, and "flight" or "flug" count as
    /// airborne.
    /// </summary>
    public string LocalizeStartKind(string rawKind)
    {
        if (string.IsNullOrWhiteSpace(rawKind))
        {
            return Tr("start_kind_suggested");
        }

        string key = rawKind.Trim().ToLowerInvariant();
        switch (key)
        {
            case "motion":
            case "bewegung":
                return Tr("start_kind_motion");
            case "airborne":
            case "flight":
            case "flug":
                return Tr("start_kind_airborne");
            case "manual":
            case "manuell":
                return Tr("start_kind_manual");
            default:
                return Tr("start_kind_suggested");
        }
    }

    /// <summary>
    /// Loading happens in Awake so other components can read HasReplay, the language and reception
    /// data in their Start.
    /// </summary>
    private void Awake()
    {
        // Window mode is set before any file access.
        ConfigureWindowMode();
        CaptureModelPivotBaseLocalPositionIfNeeded();

        // _loadedJsonPath is filled here and later used to find the sidecar next to the replay.
        string json = TryLoadReplayJsonText(out _loadedJsonPath);
        if (string.IsNullOrWhiteSpace(json))
        {
            // The component disables itself, so Update does not run without data.
            Debug.LogWarning("Replay JSON fehlt.");
            enabled = false;
            return;
        }

        // The gpsDiagnostics block is stripped before JsonUtility parsing.
        json = SanitizeReplayJson(json);
        // JsonUtility only fills fields declared on CsvVisualizerReplayFile; other fields are
        // ignored.
        _replay = JsonUtility.FromJson<CsvVisualizerReplayFile>(json);
        // At least two points are required; interpolation, direction and HasReplay all assume a
        // segment exists.
        if (_replay == null || _replay.track == null || _replay.track.Count < 2)
        {
            Debug.LogWarning("Replay JSON enthält zu wenige Punkte.");
            enabled = false;
            return;
        }

        // The sidecar must load before BuildAerobaticManeuverList, which merges both sources.
        LoadAerobaticManeuverSidecar();
        // Reception events are built from the track as parsed, before any optional ground baseline
        // rewrite of heights.
        BuildReceptionAnalysis();
        BuildAerobaticManeuverList();

        // When the JSON carries precomputed terrain data, the runtime ground lock state is filled
        // from meta and no track mutation happens.
        if (ReplayHasPreparedTerrain())
        {
            // Ground-lock fields mirror the precomputed terrain metadata so the HUD reads the same
            // set of values either way.
            _groundLockAttempted = true;
            _groundLockApplied = _replay.meta != null && _replay.meta.terrainPrecomputedGlobalLiftApplied;
            _groundLockCandidateCount = _replay != null && _replay.meta != null ? _replay.meta.terrainPrecomputedCandidateCount : 0;
            _groundLockHitCount = 0;
            _groundLockAttemptCount = 0;
            _groundLockMedianClearance = _replay != null && _replay.meta != null ? _replay.meta.terrainPrecomputedGroundPostMedianZM : float.NaN;
            _groundLockAppliedOffset = _replay != null && _replay.meta != null && _replay.meta.terrainPrecomputedGlobalLiftApplied ? _replay.meta.terrainPrecomputedGlobalLiftM : 0f;
            _groundLockStatus = BuildPreparedTerrainStatus();
            // Returning here skips the legacy baseline for prepared replays.
            return;
        }

        if (!disableLegacyTrackMutation)
        {
            ApplyGroundBaselineIfNeeded();
        }
        else
        {
            _groundLockStatus = "json-track-no-legacy-mutation";
        }
    }

    /// <summary>
    /// Order matters: the zero-height reference must exist before the georeference height is
    /// computed, because that height is shifted by the same offset.
    /// </summary>
    private void Start()
    {
        // Guards against running on a missing or single-point track.
        if (!HasReplay)
        {
            enabled = false;
            return;
        }

        InitializeReplayZeroHeightReference();

        // Without metadata the georeference and anchor are left as they are.
        if (_replay.meta != null)
        {
            double computedGeorefHeight = useReplayDerivedGeoreferenceHeight ? ComputePreferredGeoreferenceHeight() : _replay.meta.originAltitudeM;
            // The replay track is lowered by the zero offset, so the origin is raised by the same
            // amount to keep absolute heights unchanged.
            computedGeorefHeight = ApplyReplayZeroReferenceToGeoreferenceHeight(computedGeorefHeight);
            _diagComputedGeorefHeightM = computedGeorefHeight;
            _diagAppliedAnchorHeightM = computedGeorefHeight;
            _appliedGeoreferenceHeightM = computedGeorefHeight;

            // Whichever CesiumGeoreference FindAnyObjectByType returns is moved to the replay
            // origin.
            CesiumGeoreference geo = FindAnyObjectByType<CesiumGeoreference>();
            if (geo != null)
            {
                geo.SetOriginLongitudeLatitudeHeight(
                    _replay.meta.originLongitudeDeg,
                    _replay.meta.originLatitudeDeg,
                    computedGeorefHeight
                );
            }

            // A globe anchor on this object is moved to the same longitude, latitude and height as
            // the origin.
            CesiumGlobeAnchor anchor = GetComponent<CesiumGlobeAnchor>();
            if (anchor != null)
            {
                _diagAppliedAnchorHeightM = computedGeorefHeight;
                _appliedGeoreferenceHeightM = computedGeorefHeight;
                anchor.longitudeLatitudeHeight = new double3(
                    _replay.meta.originLongitudeDeg,
                    _replay.meta.originLatitudeDeg,
                    computedGeorefHeight
                );
            }
        }

        // Prepared terrain takes precedence over both legacy options.
        if (ReplayHasPreparedTerrain())
        {
            _groundLockStatus = BuildPreparedTerrainStatus();
        }
        else if (!disableLegacyTrackMutation && useSimpleReplayGroundClamp)
        {
            ApplySimpleReplayGroundClamp();
        }
        else if (!disableLegacyTrackMutation && useTerrainGroundLock)
        {
            StartCoroutine(ResolveGroundOffsetFromTerrain());
        }
        else
        {
            _groundLockStatus = disableLegacyTrackMutation ? "json-track-no-legacy-mutation" : "runtime-ground-adjust-disabled";
        }

        // First pose is set so model bounds and raycasts are measured at the start position.
        InitializeAtTime(startAtSuggestedTime ? SuggestedStartTimeS : 0f, true);
        // Bottom alignment, start normalization, start trim and trim calibration run in this order
        // because each later step measures clearance with the pivot and root positions the earlier
        // ones produced.
        ApplyModelBottomAlignmentIfNeeded();
        TryApplyReplayStartTerrainNormalization(true);
        ApplyTerrainStartTrimIfNeeded();
        AutoCalibrateFinalVisualRootTrimIfNeeded();
        // Cleared so the next snap cannot reapply a trim left over from the alignment seeks if its
        // own measurement fails.
        _runtimeVisualTrimM = 0f;
        // Re-initialised after the alignment steps so the first visible pose includes all offsets
        // they produced.
        InitializeAtTime(startAtSuggestedTime ? SuggestedStartTimeS : 0f, true);
        // Only schedules the retry coroutine when the synchronous attempt found no terrain yet.
        if (autoNormalizeReplayStartToTerrain && !_replayStartTerrainNormalizationResolved)
        {
            StartCoroutine(ResolveReplayStartTerrainNormalization());
        }
        // Playback starts only after alignment, so the first Update moves an already aligned
        // model.
        _isPlaying = playOnStart;
    }

    private void Update()
    {
        if (!HasReplay || !_isPlaying)
        {
            return;
        }

        // The 0.05 floor keeps playback moving forward; zero or negative speeds would freeze or
        // reverse time.
        _time += Time.deltaTime * Mathf.Max(0.05f, playbackSpeed);
        // Crossing the end is checked once per frame after advancing.
        if (_time > DurationS)
        {
            if (!loop)
            {
                _isPlaying = false;
                // Non-looping playback parks on the last sample; the pose is still smoothed toward
                // it below.
                _time = DurationS;
            }
            else
            {
                // Looping re-snaps to the start instead of wrapping _time, so smoothing state is
                // reset and the model does not glide back across the whole track.
                InitializeAtTime(startAtSuggestedTime ? SuggestedStartTimeS : 0f, true);
                return;
            }
        }

        // Non-snapped rebuild, so position and attitude glide toward the new targets.
        RebuildPoseAtCurrentTime(false);
        // Warnings follow the new time every frame.
        UpdateReceptionWarningState();
    }

    public void PlayPlayback()
    {
        // Stays false without a replay.
        _isPlaying = HasReplay;
    }

    public void PausePlayback()
    {
        _isPlaying = false;
    }

    public void TogglePlayback()
    {
        if (!HasReplay)
        {
            return;
        }
        _isPlaying = !_isPlaying;
    }

    public void ResetPlayback()
    {
        _isPlaying = false;
        // Resets to time 0 even when startAtSuggestedTime is set.
        InitializeAtTime(0f, true);
    }

    public void JumpToSuggestedStart()
    {
        _isPlaying = false;
        // Pauses first, so the view stays on the suggested start.
        InitializeAtTime(SuggestedStartTimeS, true);
    }

    public void SetPlaybackPositionNormalized(float normalized)
    {
        if (!HasReplay)
        {
            return;
        }

        normalized = Mathf.Clamp01(normalized);
        // E.g. 0.25 on a 120 s track seeks to 30 s.
        SetPlaybackTime(DurationS * normalized, true);
    }

    public void SetPlaybackTime(float timeS, bool snapTransform = true)
    {
        if (!HasReplay)
        {
            return;
        }

        // All public seeks funnel through here, so time is always kept in [0, DurationS].
        _time = Mathf.Clamp(timeS, 0f, DurationS);
        // With snapTransform false the pose is smoothed from wherever it currently is.
        RebuildPoseAtCurrentTime(snapTransform);
        UpdateReceptionWarningState();
    }

    public Vector3 GetPositionAtTime(float timeS)
    {
        if (!HasReplay)
        {
            return transform.position;
        }

        // The runtime visual trim is not part of this offset set, since it exists only on the live
        // transform.
        Vector3 evaluated = EvaluatePositionAtTime(Mathf.Clamp(timeS, 0f, DurationS));
        // Applies the same root offsets as the live pose, so callers see positions consistent with
        // where the model is drawn.
        return ApplyReplayRootRuntimeOffsets(evaluated);
    }

    public void SetExternalModelReplayRootHeightOffset(float offsetM, bool rebuildCurrentPose = true)
    {
        float sanitized = IsFinite(offsetM) ? offsetM : 0f;
        // An unchanged value still rebuilds when asked, so callers can force a pose refresh.
        if (Mathf.Approximately(_externalModelReplayRootHeightOffsetM, sanitized))
        {
            if (rebuildCurrentPose && HasReplay)
            {
                RebuildPoseAtCurrentTime(true);
            }
            return;
        }

        _externalModelReplayRootHeightOffsetM = sanitized;
        if (rebuildCurrentPose && HasReplay)
        {
            RebuildPoseAtCurrentTime(true);
        }
    }

    /// <summary>
    /// Sum of all vertical corrections applied to the replay root; non-finite parts are skipped one
    /// by one so a single NaN cannot poison the total.
    /// </summary>
    private float GetReplayRootRuntimeOffsetM()
    {
        float offset = 0f;

        if (IsFinite(_replayStartTerrainOffsetM))
        {
            offset += _replayStartTerrainOffsetM;
        }

        if (IsFinite(finalVisualRootTrimM))
        {
            offset += finalVisualRootTrimM;
        }

        if (IsFinite(_externalModelReplayRootHeightOffsetM))
        {
            offset += _externalModelReplayRootHeightOffsetM;
        }

        if (IsFinite(_modelAlignmentPreservedRootOffsetM))
        {
            offset += _modelAlignmentPreservedRootOffsetM;
        }

        return offset;
    }

    /// <summary>
    /// Offsets are only height shifts; x/z of the track are never altered here.
    /// </summary>
    private Vector3 ApplyReplayRootRuntimeOffsets(Vector3 position)
    {
        if (!IsFiniteVector(position))
        {
            return position;
        }

        position.y += GetReplayRootRuntimeOffsetM();
        return position;
    }

    /// <summary>
    /// Falls back first to the current heading, then to world forward, so a unit vector is returned
    /// in every case.
    /// </summary>
    public Vector3 GetForwardAtTime(float timeS)
    {
        if (!HasReplay)
        {
            return CurrentForward;
        }

        Vector3 forward = ComputeForwardAtTime(Mathf.Clamp(timeS, 0f, DurationS));
        if (!IsFiniteVector(forward) || forward.sqrMagnitude < 0.0001f)
        {
            forward = CurrentForward;
        }
        if (!IsFiniteVector(forward) || forward.sqrMagnitude < 0.0001f)
        {
            forward = Vector3.forward;
        }
        return forward.normalized;
    }

    /// <summary>
    /// Resets index and smoothing state before seeking so the cached index search and Lerp filters
    /// start from a known state.
    /// </summary>
    private void InitializeAtTime(float timeS, bool snapTransform)
    {
        _index = 0;
        _time = 0f;
        _smoothedRollDeg = 0f;
        _smoothedPitchDeg = 0f;
        _currentForward = Vector3.forward;
        SetPlaybackTime(timeS, snapTransform);
    }

    private void RebuildPoseAtCurrentTime(bool snapTransform)
    {
        if (!HasReplay)
        {
            return;
        }

        // The index is updated first because both sampling methods below start their neighbour
        // search from it.
        UpdateIndexForTime(_time);

        CsvVisualizerReplayPoint point = SamplePointAtTime(_time);
        Vector3 rawPosition = EvaluatePositionAtTime(_time);
        Vector3 position = ApplyReplayRootRuntimeOffsets(rawPosition);
        Vector3 forward = ComputeForwardAtTime(_time);
        // A non-finite position keeps the current root position instead of moving to NaN.
        if (!IsFiniteVector(position))
        {
            position = transform.localPosition;
        }
        if (!IsFiniteVector(forward) || forward.sqrMagnitude < 0.0001f)
        {
            forward = _currentForward.sqrMagnitude > 0.0001f ? _currentForward : Vector3.forward;
        }

        // Pitch comes from the interpolated sample, scaled and clamped; roll is taken from the
        // sample without scaling or limit.
        float pitchDeg = GetReplayPitchDeg(point);

        // Snapping copies targets directly so seeks and restarts show the exact pose without a
        // visible lerp from the old position.
        if (snapTransform)
        {
            transform.localPosition = position;
            _currentForward = forward.normalized;
            _smoothedRollDeg = point != null ? point.rollDeg : 0f;
            _smoothedPitchDeg = pitchDeg;
            ApplyModelRotation(_currentForward, _smoothedPitchDeg, _smoothedRollDeg, true);
            // The trim runs after the position is written, because it measures from the pose just
            // set.
            UpdateAndApplyRuntimeVisualTrim(true);
        }
        else
        {
            // Frame-rate independent exponential smoothing: fraction = 1 - e^(-k·dt); with k=7.5
            // and dt=1/60 about 11.8 % of the gap closes per frame.
            float posT = 1f - Mathf.Exp(-positionSmooth * Time.deltaTime);
            transform.localPosition = Vector3.Lerp(transform.localPosition, position, posT);
            float forwardT = 1f - Mathf.Exp(-forwardSmooth * Time.deltaTime);
            // Slerp is fed normalized vectors; a zero stored heading restarts from world forward.
            _currentForward = Vector3.Slerp(_currentForward.sqrMagnitude > 0.0001f ? _currentForward.normalized : Vector3.forward, forward.normalized, forwardT).normalized;
            float rollT = 1f - Mathf.Exp(-rollSmooth * Time.deltaTime);
            float pitchT = 1f - Mathf.Exp(-pitchSmooth * Time.deltaTime);
            _smoothedRollDeg = Mathf.LerpAngle(_smoothedRollDeg, point != null ? point.rollDeg : 0f, rollT);
            _smoothedPitchDeg = Mathf.LerpAngle(_smoothedPitchDeg, pitchDeg, pitchT);
            ApplyModelRotation(_currentForward, _smoothedPitchDeg, _smoothedRollDeg, false);
            UpdateAndApplyRuntimeVisualTrim(false);
        }
    }

    private void UpdateIndexForTime(float sampleTime)
    {
        if (!HasReplay)
        {
            return;
        }

        // Times outside the track pin the index to the first or last point.
        if (sampleTime <= _replay.track[0].timeS)
        {
            _index = 0;
            return;
        }

        if (sampleTime >= _replay.track[_replay.track.Count - 1].timeS)
        {
            _index = _replay.track.Count - 1;
            return;
        }

        // Walks from the cached index instead of searching from zero; playback moves forward in
        // small steps, so this is usually zero or one iteration, and backward seeks still work.
        while (_index > 0 && _replay.track[_index].timeS > sampleTime)
        {
            _index--;
        }

        // Stops at Count-2 so _index+1 is always a valid neighbour for interpolation.
        while (_index < _replay.track.Count - 2 && _replay.track[_index + 1].timeS <= sampleTime)
        {
            _index++;
        }
    }

    /// <summary>
    /// Lookup order: first .json command-line argument (player builds only), then the fixed
    /// fallback file paths, then the assigned TextAsset.
    /// </summary>
    private string TryLoadReplayJsonText(out string loadedPath)
    {
        loadedPath = string.Empty;

        string[] args = Environment.GetCommandLineArgs();
        // In the editor the command-line arguments are not searched.
        if (!Application.isEditor && args != null)
        {
            // Index 0 is the executable path, so scanning starts at 1.
            for (int i = 1; i < args.Length; i++)
            {
                string candidate = args[i];
                if (string.IsNullOrWhiteSpace(candidate))
                {
                    continue;
                }

                // Only arguments with a .json extension, in any letter case, are considered.
                if (!string.Equals(Path.GetExtension(candidate), ".json", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (!File.Exists(candidate))
                {
                    continue;
                }

                try
                {
                    // loadedPath is set before reading, so a path whose read fails is still
                    // reported if no later candidate succeeds.
                    loadedPath = candidate;
                    Debug.Log("Replay JSON geladen aus Argument: " + candidate);
                    return File.ReadAllText(candidate);
                }
                catch (Exception argEx)
                {
                    Debug.LogWarning("Replay JSON aus Argument konnte nicht gelesen werden: " + argEx.Message);
                }
            }
        }

        // Folder that contains the data folder; empty when dataPath has no parent.
        string dataParentFolder = Path.GetDirectoryName(Application.dataPath) ?? string.Empty;
        string[] candidatePaths = new string[]
        {
            Path.Combine(Application.streamingAssetsPath, fallbackJsonFileName),
            Path.Combine(Application.dataPath, "StreamingAssets", fallbackJsonFileName),
            Path.Combine(dataParentFolder, fallbackJsonFileName)
        };

        for (int i = 0; i < candidatePaths.Length; i++)
        {
            string path = candidatePaths[i];
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                continue;
            }

            try
            {
                loadedPath = path;
                Debug.Log("Replay JSON geladen aus Datei: " + path);
                return File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                Debug.LogWarning("Replay JSON aus Datei konnte nicht gelesen werden: " + ex.Message);
            }
        }

        // The TextAsset is used only if its text is not blank.
        if (replayJson != null && !string.IsNullOrWhiteSpace(replayJson.text))
        {
            loadedPath = "TextAsset:" + replayJson.name;
            Debug.Log("Replay JSON geladen aus TextAsset-Fallback: " + replayJson.name);
            return replayJson.text;
        }

        // An empty result makes Awake disable the component.
        return string.Empty;
    }

    private void LoadAerobaticManeuverSidecar()
    {
        // Cleared first so a disabled or failed load leaves no old markers.
        _sidecarAerobaticManeuvers.Clear();
        if (!loadAerobaticSidecar)
        {
            return;
        }

        string loadedPath;
        string sidecarJson = TryLoadAerobaticSidecarJsonText(out loadedPath);
        if (string.IsNullOrWhiteSpace(sidecarJson))
        {
            if (logAerobaticMarkers)
            {
                Debug.Log("Aerobatic maneuver sidecar not found; normal replay continues.");
            }
            return;
        }

        try
        {
            sidecarJson = SanitizeReplayJson(sidecarJson);
            // The sidecar is parsed with the same file structure as a replay, and only its
            // maneuvers list is taken; null entries are dropped.
            CsvVisualizerReplayFile sidecarReplay = JsonUtility.FromJson<CsvVisualizerReplayFile>(sidecarJson);
            if (sidecarReplay != null && sidecarReplay.maneuvers != null)
            {
                for (int i = 0; i < sidecarReplay.maneuvers.Count; i++)
                {
                    var m = sidecarReplay.maneuvers[i];
                    if (m != null)
                    {
                        _sidecarAerobaticManeuvers.Add(m);
                    }
                }
            }

            if (logAerobaticMarkers)
            {
                Debug.Log("Aerobatic maneuver sidecar loaded: " + _sidecarAerobaticManeuvers.Count + " marker(s) from " + loadedPath);
            }
        }
        catch (Exception ex)
        {
            // Any parse error drops all sidecar markers; playback continues with the inline
            // markers only.
            _sidecarAerobaticManeuvers.Clear();
            Debug.LogWarning("Aerobatic maneuver sidecar could not be read; normal replay continues. " + ex.Message);
        }
    }

    /// <summary>
    /// Sidecar candidates: "&lt;replay name&gt;_maneuvers.json" and the fallback name beside the
    /// loaded replay, then the standard fallback folders; TextAsset sources have no folder and are
    /// skipped.
    /// </summary>
    private string TryLoadAerobaticSidecarJsonText(out string loadedPath)
    {
        loadedPath = string.Empty;
        List<string> candidatePaths = new List<string>();

        // TextAsset sources are recognised by their "TextAsset:" prefix and have no folder to
        // search.
        if (!string.IsNullOrWhiteSpace(_loadedJsonPath) && !_loadedJsonPath.StartsWith("TextAsset:", StringComparison.OrdinalIgnoreCase))
        {
            try
            {
                string folder = Path.GetDirectoryName(_loadedJsonPath) ?? string.Empty;
                string baseName = Path.GetFileNameWithoutExtension(_loadedJsonPath);
                if (!string.IsNullOrWhiteSpace(folder))
                {
                    if (!string.IsNullOrWhiteSpace(baseName))
                    {
                        candidatePaths.Add(Path.Combine(folder, baseName + "_maneuvers.json"));
                    }
                    candidatePaths.Add(Path.Combine(folder, fallbackManeuversFileName));
                }
            }
            catch
            {
            }
        }

        string dataParentFolder = Path.GetDirectoryName(Application.dataPath) ?? string.Empty;
        candidatePaths.Add(Path.Combine(Application.streamingAssetsPath, fallbackManeuversFileName));
        candidatePaths.Add(Path.Combine(Application.dataPath, "StreamingAssets", fallbackManeuversFileName));
        candidatePaths.Add(Path.Combine(dataParentFolder, fallbackManeuversFileName));

        // Paths are de-duplicated case-insensitively because the folder candidates can resolve to
        // the same file.
        HashSet<string> seenPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < candidatePaths.Count; i++)
        {
            string path = candidatePaths[i];
            // HashSet.Add returns false for a path seen before, which skips the repeat.
            if (string.IsNullOrWhiteSpace(path) || !seenPaths.Add(path))
            {
                continue;
            }
            if (!File.Exists(path))
            {
                continue;
            }

            try
            {
                loadedPath = path;
                return File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                Debug.LogWarning("Aerobatic maneuver sidecar file could not be read: " + path + " | " + ex.Message);
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Blank input is returned as is; otherwise only the gpsDiagnostics object is cut out.
    /// </summary>
    private static string SanitizeReplayJson(string jsonText)
    {
        if (string.IsNullOrWhiteSpace(jsonText))
        {
            return jsonText;
        }

        return RemoveTopLevelObjectField(jsonText, "gpsDiagnostics");
    }

    /// <summary>
    /// Text-level removal of one object-valued field, found by its first quoted occurrence; values
    /// that are not objects are left untouched.
    /// </summary>
    private static string RemoveTopLevelObjectField(string jsonText, string fieldName)
    {
        string quotedField = "\"" + fieldName + "\"";
        int fieldIndex = jsonText.IndexOf(quotedField, StringComparison.Ordinal);
        if (fieldIndex < 0)
        {
            return jsonText;
        }

        // The value starts after the next colon and any whitespace.
        int colonIndex = jsonText.IndexOf(':', fieldIndex + quotedField.Length);
        if (colonIndex < 0)
        {
            return jsonText;
        }

        int valueStart = colonIndex + 1;
        while (valueStart < jsonText.Length && char.IsWhiteSpace(jsonText[valueStart]))
        {
            valueStart++;
        }

        // A null, string, number or array value leaves the text unchanged.
        if (valueStart >= jsonText.Length || jsonText[valueStart] != '{')
        {
            return jsonText;
        }

        int objectEnd = FindMatchingBrace(jsonText, valueStart);
        if (objectEnd < 0)
        {
            return jsonText;
        }

        // Also removes the surrounding whitespace and one adjacent comma so the remaining JSON
        // keeps valid separators.
        int removeStart = fieldIndex;
        while (removeStart > 0 && char.IsWhiteSpace(jsonText[removeStart - 1]))
        {
            removeStart--;
        }
        // E.g. in {"a":1, "gpsDiagnostics":{...}, "b":2} removal starts at the comma after 1 and
        // stops before the comma after the object, leaving {"a":1, "b":2}.
        if (removeStart > 0 && jsonText[removeStart - 1] == ',')
        {
            removeStart--;
        }

        int removeEnd = objectEnd + 1;
        while (removeEnd < jsonText.Length && char.IsWhiteSpace(jsonText[removeEnd]))
        {
            removeEnd++;
        }
        // When no comma precedes the field, as in {"gpsDiagnostics":{...}, "b":2}, the following
        // comma is taken instead, giving { "b":2}.
        if (jsonText[removeStart] != ',' && removeEnd < jsonText.Length && jsonText[removeEnd] == ',')
        {
            removeEnd++;
        }

        string result = jsonText.Remove(removeStart, removeEnd - removeStart);
        // Cleans a trailing comma left before a closing brace indented by two spaces, for both
        // line-ending styles.
        result = result.Replace(",\r\n  }", "\r\n  }");
        result = result.Replace(",\n  }", "\n  }");
        // "{," can remain when the removed field was first and its trailing comma stayed.
        result = result.Replace("{,", "{");
        return result;
    }

    /// <summary>
    /// Brace matching skips braces inside strings and honours backslash escapes; returns -1 for
    /// unbalanced input.
    /// </summary>
    private static int FindMatchingBrace(string text, int openIndex)
    {
        int depth = 0;
        bool inString = false;
        bool escaping = false;

        // The scan starts on the opening brace itself, so depth becomes 1 at once and the result
        // is the brace that brings it back to 0.
        for (int i = openIndex; i < text.Length; i++)
        {
            char c = text[i];

            if (escaping)
            {
                escaping = false;
                continue;
            }

            if (c == '\\')
            {
                escaping = true;
                continue;
            }

            if (c == '"')
            {
                inString = !inString;
                continue;
            }

            if (inString)
            {
                continue;
            }

            if (c == '{')
            {
                depth++;
            }
            else if (c == '}')
            {
                depth--;
                if (depth == 0)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Shifts every track z so the median of quiet early samples becomes 0, then snaps near-zero
    /// ground points to exactly 0.
    /// </summary>
    private void ApplyGroundBaselineIfNeeded()
    {
        // Returns without change when legacy mutation is off, the track is too short or terrain is
        // precomputed.
        if (disableLegacyTrackMutation)
        {
            return;
        }

        if (!HasReplay)
        {
            return;
        }
        if (ReplayHasPreparedTerrain())
        {
            return;
        }

        // The suggested start is read from metadata directly, not through SuggestedStartTimeS, so
        // airborne and motion starts are not considered.
        float suggestedStart = _replay != null && _replay.meta != null
            ? Mathf.Clamp(_replay.meta.suggestedStartTimeS, 0f, DurationS)
            : 0f;

        // The quiet window is 10 s past a suggested start above 1 s, otherwise the first 90 s.
        float endTime = suggestedStart > 1f
            ? Mathf.Min(DurationS, suggestedStart + 10f)
            : Mathf.Min(DurationS, 90f);

        List<float> quietZ = new List<float>();
        foreach (CsvVisualizerReplayPoint point in _replay.track)
        {
            if (point == null)
            {
                continue;
            }
            if (point.timeS > endTime)
            {
                break;
            }
            // Quiet means at most 5 km/h, at most 1.5 m/s vertical speed and a finite height.
            bool quiet = point.speedKmh <= 5f && Mathf.Abs(point.varioMs) <= 1.5f && IsFinite(point.zM);
            if (quiet)
            {
                quietZ.Add(point.zM);
            }
        }

        // Fewer than 8 quiet samples falls back to every finite z in the first 60 s or more.
        if (quietZ.Count < 8)
        {
            quietZ.Clear();
            foreach (CsvVisualizerReplayPoint point in _replay.track)
            {
                if (point == null)
                {
                    continue;
                }
                if (point.timeS > Mathf.Min(DurationS, Mathf.Max(60f, endTime)))
                {
                    break;
                }
                if (IsFinite(point.zM))
                {
                    quietZ.Add(point.zM);
                }
            }
        }

        if (quietZ.Count == 0)
        {
            return;
        }

        quietZ.Sort();
        // E.g. quiet heights 2.1, 2.3, 2.4, 2.6 give a baseline of 2.35.
        float baseline = ComputeMedianSorted(quietZ);
        // Baselines under 0.15 m are ignored, as they would shift the track by less than the
        // ground snap tolerance.
        if (!IsFinite(baseline) || Mathf.Abs(baseline) < 0.15f)
        {
            return;
        }

        for (int i = 0; i < _replay.track.Count; i++)
        {
            CsvVisualizerReplayPoint point = _replay.track[i];
            if (point == null)
            {
                continue;
            }
            // The rewrite changes _replay.track permanently; with baseline 2.35 a slow early point
            // at 2.45 becomes 0.10 and is then snapped to 0.
            point.zM = point.zM - baseline;
            if (point.timeS <= endTime && point.speedKmh <= 5f && Mathf.Abs(point.zM) < 0.15f)
            {
                point.zM = 0f;
            }
        }
    }

    /// <summary>
    /// Input must already be sorted ascending; an empty or null list yields 0.
    /// </summary>
    private static float ComputeMedianSorted(List<float> sortedValues)
    {
        // E.g. 1, 4, 9 gives 4; 1, 4, 9, 10 gives 6.5.
        int count = sortedValues != null ? sortedValues.Count : 0;
        if (count == 0)
        {
            return 0f;
        }

        int mid = count / 2;
        if (count % 2 == 1)
        {
            return sortedValues[mid];
        }

        return 0.5f * (sortedValues[mid - 1] + sortedValues[mid]);
    }

    /// <summary>
    /// Without a finite point z, the root height minus the final trim is used; the zero offset is
    /// then removed in both cases.
    /// </summary>
    private float GetReplayRelativeAltitudeFromPoint(CsvVisualizerReplayPoint point, bool includeFinalVisualTrim = false)
    {
        float deltaFromReplayStart;
        if (point != null && IsFinite(point.zM))
        {
            deltaFromReplayStart = point.zM;
        }
        else
        {
            deltaFromReplayStart = transform.localPosition.y - finalVisualRootTrimM;
        }

        if (useReplayStartHeightAsZero && IsFinite(_replayZeroHeightOffsetM))
        {
            deltaFromReplayStart -= _replayZeroHeightOffsetM;
        }

        // Adding the trim shifts the result by the final visual trim only; the other root offsets
        // stay out.
        if (includeFinalVisualTrim)
        {
            deltaFromReplayStart += finalVisualRootTrimM;
        }

        return deltaFromReplayStart;
    }

    public float GetReplayRelativeAltitudeAtTime(float sampleTime, bool includeFinalVisualTrim = false)
    {
        // Without a replay the root's own height stands in for the track height.
        if (!HasReplay)
        {
            return includeFinalVisualTrim ? transform.localPosition.y : transform.localPosition.y - finalVisualRootTrimM;
        }

        CsvVisualizerReplayPoint point = SamplePointAtTime(Mathf.Clamp(sampleTime, 0f, DurationS));
        return GetReplayRelativeAltitudeFromPoint(point, includeFinalVisualTrim);
    }

    private static bool IsFinite(float value)
    {
        return !float.IsNaN(value) && !float.IsInfinity(value);
    }

    private void ConfigureWindowMode()
    {
        // Keeps playback running when the window loses focus.
        Application.runInBackground = true;

        if (!forceWindowedMode)
        {
            return;
        }

        try
        {
            Screen.fullScreenMode = FullScreenMode.Windowed;
            // The window size is floored at 960×540 whatever the configured values.
            Screen.SetResolution(Mathf.Max(960, startWindowWidth), Mathf.Max(540, startWindowHeight), FullScreenMode.Windowed);
        }
        catch (Exception ex)
        {
            // A failure to change the window is only logged.
            Debug.LogWarning("Fenstermodus konnte nicht gesetzt werden: " + ex.Message);
        }
    }

    /// <summary>
    /// Replay axes map as x→x, z(up)→y, y→z in Unity's y-up space.
    /// </summary>
    private Vector3 ToReplayLocalPosition(CsvVisualizerReplayPoint p, bool applyZeroHeightReference = true)
    {
        Vector3 pos = new Vector3(p.xM, p.zM, p.yM);
        // Passing applyZeroHeightReference false gives the raw recorded height.
        if (applyZeroHeightReference && useReplayStartHeightAsZero && IsFinite(_replayZeroHeightOffsetM))
        {
            pos.y -= _replayZeroHeightOffsetM;
        }
        return pos;
    }

    /// <summary>
    /// Clears every start-dependent offset before recomputing, so a reload never mixes old and new
    /// references.
    /// </summary>
    private void InitializeReplayZeroHeightReference()
    {
        _replayZeroHeightOffsetM = 0f;
        _replayZeroReferenceTimeS = 0f;
        _replayStartTerrainOffsetM = 0f;
        _replayStartTerrainMeasuredClearanceM = float.NaN;
        _replayStartTerrainReferenceTimeS = 0f;
        _replayStartTerrainNormalizationResolved = false;
        _stableStartGroundReferenceTimeS = 0f;
        _stableStartGroundReferenceHeightM = 0f;
        _stableStartGroundReferenceResolved = false;
        _modelAlignmentPreservedRootOffsetM = 0f;

        if (!HasReplay)
        {
            return;
        }

        float referenceTimeS;
        float referenceHeightM;
        // The stable median is preferred; if none is found, the raw point below is used.
        if (!TryGetReplayStartGroundReference(out referenceTimeS, out referenceHeightM))
        {
            // Falls back to the raw height at the start time when no stable ground reference is
            // found.
            referenceTimeS = Mathf.Clamp(startAtSuggestedTime ? SuggestedStartTimeS : 0f, 0f, DurationS);
            CsvVisualizerReplayPoint fallbackPoint = SamplePointAtTime(referenceTimeS);
            if (fallbackPoint == null)
            {
                referenceTimeS = 0f;
                fallbackPoint = SamplePointAtTime(referenceTimeS);
            }
            if (fallbackPoint == null)
            {
                return;
            }

            if (!IsFinite(fallbackPoint.zM))
            {
                return;
            }

            referenceHeightM = fallbackPoint.zM;
        }

        _stableStartGroundReferenceTimeS = referenceTimeS;
        _stableStartGroundReferenceHeightM = referenceHeightM;
        // Resolved only for a finite height, so GetReplayStartReferenceTimeS can rely on the
        // stored time.
        _stableStartGroundReferenceResolved = IsFinite(referenceHeightM);

        // The stable reference is kept even with the zero option off, so realignment still has a
        // reference time.
        if (!useReplayStartHeightAsZero || !IsFinite(referenceHeightM))
        {
            return;
        }

        _replayZeroHeightOffsetM = referenceHeightM;
        _replayZeroReferenceTimeS = referenceTimeS;
    }

    /// <summary>
    /// E.g. a zero offset of 3 m moves every track point 3 m down and the origin 3 m up, so world
    /// heights stay where they were.
    /// </summary>
    private double ApplyReplayZeroReferenceToGeoreferenceHeight(double georeferenceHeightM)
    {
        if (!useReplayStartHeightAsZero || !IsFinite(_replayZeroHeightOffsetM))
        {
            return georeferenceHeightM;
        }

        return georeferenceHeightM + _replayZeroHeightOffsetM;
    }

    /// <summary>
    /// Priority: stable ground reference time, then zero reference time, then the configured start
    /// time; each is clamped to the track.
    /// </summary>
    private float GetReplayStartReferenceTimeS()
    {
        if (_stableStartGroundReferenceResolved && IsFinite(_stableStartGroundReferenceTimeS))
        {
            return Mathf.Clamp(_stableStartGroundReferenceTimeS, 0f, DurationS);
        }

        if (IsFinite(_replayZeroReferenceTimeS))
        {
            return Mathf.Clamp(_replayZeroReferenceTimeS, 0f, DurationS);
        }

        return Mathf.Clamp(startAtSuggestedTime ? SuggestedStartTimeS : 0f, 0f, DurationS);
    }

    /// <summary>
    /// Finds a ground height from quiet preflight samples (slow, little vertical speed) and the
    /// earliest sample closest to their median.
    /// </summary>
    private bool TryGetReplayStartGroundReference(out float referenceTimeS, out float referenceHeightM)
    {
        referenceTimeS = 0f;
        referenceHeightM = 0f;

        if (!HasReplay || _replay == null || _replay.track == null || _replay.track.Count == 0)
        {
            return false;
        }

        // With the stable option off, the first point's height and time are used directly.
        if (!useStableStartGroundReference)
        {
            CsvVisualizerReplayPoint firstPoint = _replay.track[0];
            if (firstPoint == null)
            {
                return false;
            }

            referenceHeightM = firstPoint.zM;
            if (!IsFinite(referenceHeightM))
            {
                return false;
            }

            referenceTimeS = Mathf.Clamp(firstPoint.timeS, 0f, DurationS);
            return true;
        }

        // Preflight ends stableStartReferenceExtraSeconds after a suggested start above 1 s,
        // otherwise at 60 s or track end.
        float preflightEndS = SuggestedStartTimeS > 1f
            ? SuggestedStartTimeS + Mathf.Max(0f, stableStartReferenceExtraSeconds)
            : Mathf.Min(DurationS, 60f);

        List<int> quietIndices = new List<int>();
        List<float> referenceHeights = new List<float>();
        for (int i = 0; i < _replay.track.Count; i++)
        {
            CsvVisualizerReplayPoint point = _replay.track[i];
            if (point == null)
            {
                continue;
            }
            if (point.timeS > preflightEndS)
            {
                break;
            }
            if (!IsFinite(point.zM))
            {
                continue;
            }

            // Missing speed or vario values do not disqualify a point; only finite values over the
            // limits do.
            bool speedOk = !IsFinite(point.speedKmh) || point.speedKmh <= stableStartReferenceMaxSpeedKmh;
            bool varioOk = !IsFinite(point.varioMs) || Mathf.Abs(point.varioMs) <= stableStartReferenceMaxVarioMs;
            if (!speedOk || !varioOk)
            {
                continue;
            }

            quietIndices.Add(i);
            referenceHeights.Add(point.zM);
        }

        // minSamples is at least 1, so the fallback below always gathers at least one height when
        // any finite point exists.
        int minSamples = Mathf.Max(1, stableStartReferenceMinimumSamples);
        // Too few quiet samples falls back to the first minSamples finite heights of the whole
        // track.
        if (quietIndices.Count < minSamples)
        {
            quietIndices.Clear();
            referenceHeights.Clear();
            for (int i = 0; i < _replay.track.Count; i++)
            {
                CsvVisualizerReplayPoint point = _replay.track[i];
                if (point == null || !IsFinite(point.zM))
                {
                    continue;
                }
                quietIndices.Add(i);
                referenceHeights.Add(point.zM);
                if (quietIndices.Count >= minSamples)
                {
                    break;
                }
            }
        }

        if (quietIndices.Count == 0)
        {
            return false;
        }

        List<float> sortedHeights = new List<float>(referenceHeights);
        sortedHeights.Sort();
        int midIndex = sortedHeights.Count / 2;
        // The reference height is the median, which resists short spikes; e.g. heights 1,2,2,3,40
        // give 2.
        float medianHeight = sortedHeights.Count % 2 == 1
            ? sortedHeights[midIndex]
            : 0.5f * (sortedHeights[midIndex - 1] + sortedHeights[midIndex]);

        int bestTrackIndex = quietIndices[0];
        float bestDistance = float.PositiveInfinity;
        float bestTime = float.PositiveInfinity;
        for (int i = 0; i < quietIndices.Count; i++)
        {
            int trackIndex = quietIndices[i];
            CsvVisualizerReplayPoint point = _replay.track[trackIndex];
            if (point == null)
            {
                continue;
            }

            float distanceToMedian = Mathf.Abs(point.zM - medianHeight);
            float pointTime = Mathf.Max(0f, point.timeS);
            // Ties within 0.1 mm pick the earlier sample, so the reference time is stable across
            // runs.
            if (distanceToMedian < bestDistance - 0.0001f ||
                (Mathf.Abs(distanceToMedian - bestDistance) <= 0.0001f && pointTime < bestTime))
            {
                bestDistance = distanceToMedian;
                bestTime = pointTime;
                bestTrackIndex = trackIndex;
            }
        }

        CsvVisualizerReplayPoint bestPoint = _replay.track[bestTrackIndex];
        if (bestPoint == null)
        {
            return false;
        }

        referenceTimeS = Mathf.Clamp(bestPoint.timeS, 0f, DurationS);
        // The returned height is the median itself; only the time comes from the nearest sample.
        referenceHeightM = medianHeight;
        return IsFinite(referenceHeightM);
    }

    /// <summary>
    /// Measures the ground gap at the reference time and adds the difference to the target
    /// clearance to the root height offset.
    /// </summary>
    private bool TryApplyReplayStartTerrainNormalization(bool allowZeroDelta = true)
    {
        // A disabled or impossible normalization marks the state unresolved.
        if (!autoNormalizeReplayStartToTerrain || modelPivot == null || !HasReplay)
        {
            _replayStartTerrainNormalizationResolved = false;
            return false;
        }

        // Playback time and state are restored on every exit path so this can run mid-replay.
        float preservedReplayTime = Mathf.Clamp(_time, 0f, DurationS);
        bool wasPlaying = _isPlaying;
        float referenceTimeS = GetReplayStartReferenceTimeS();

        _isPlaying = false;
        // Snapping puts the model at the reference pose so the rays measure the gap there.
        SetPlaybackTime(referenceTimeS, true);

        float measuredClearance;
        if (!TryMeasureGroundClearance(out measuredClearance) || !IsFinite(measuredClearance))
        {
            SetPlaybackTime(preservedReplayTime, true);
            _isPlaying = wasPlaying;
            return false;
        }

        float targetClearance = Mathf.Max(0f, replayStartTerrainClearanceM);
        // E.g. target 0.05 and measured -1.2 give +1.25, a lift; measured 3.0 gives -2.95 unless
        // downward moves are disabled.
        float deltaM = targetClearance - measuredClearance;
        // Optionally only lifts the model; a model hovering above terrain then keeps its gap.
        if (!allowReplayStartTerrainDownwardAdjustment && deltaM < 0f)
        {
            deltaM = 0f;
        }

        // Clamp is at least 500 m, or four times the configured limit; default 120 gives 500.
        float maxDelta = Mathf.Max(500f, maxReplayStartTerrainNormalizeM * 4f);
        deltaM = Mathf.Clamp(deltaM, -maxDelta, maxDelta);

        // Retries pass allowZeroDelta=false, so a measured zero correction counts as unresolved
        // and the loop tries again.
        if (!allowZeroDelta && Mathf.Abs(deltaM) <= 0.001f)
        {
            SetPlaybackTime(preservedReplayTime, true);
            _isPlaying = wasPlaying;
            return false;
        }

        // The measured gap already includes the earlier offset, so adding the delta moves the gap
        // to the target on each success.
        _replayStartTerrainOffsetM += deltaM;
        _replayStartTerrainMeasuredClearanceM = measuredClearance;
        _replayStartTerrainReferenceTimeS = referenceTimeS;
        _replayStartTerrainNormalizationResolved = true;

        // Re-snaps with the new offset so the start trim and calibration measure the corrected
        // pose.
        SetPlaybackTime(referenceTimeS, true);
        ApplyTerrainStartTrimIfNeeded();
        AutoCalibrateFinalVisualRootTrimIfNeeded();
        SetPlaybackTime(preservedReplayTime, true);
        _isPlaying = wasPlaying;
        return true;
    }

    /// <summary>
    /// Waits one frame plus terrainResolveDelay, then retries terrainProbeRetries+1 times until
    /// terrain is hit.
    /// </summary>
    private IEnumerator ResolveReplayStartTerrainNormalization()
    {
        if (!autoNormalizeReplayStartToTerrain || modelPivot == null || !HasReplay)
        {
            yield break;
        }

        // One frame is skipped before the configured delay.
        yield return null;

        float waitLeft = Mathf.Max(0f, terrainResolveDelay);
        if (waitLeft > 0.001f)
        {
            yield return new WaitForSeconds(waitLeft);
        }

        // E.g. 6 retries give 7 attempts spaced by the retry delay.
        int attempts = Mathf.Max(1, terrainProbeRetries + 1);
        float retryDelay = Mathf.Max(0.05f, terrainProbeRetryDelay);

        for (int attempt = 0; attempt < attempts; attempt++)
        {
            // Only the first attempt accepts a zero delta.
            bool resolved = TryApplyReplayStartTerrainNormalization(attempt == 0);
            if (resolved)
            {
                yield break;
            }

            if (attempt < attempts - 1)
            {
                yield return new WaitForSeconds(retryDelay);
            }
        }
    }

    private Vector3 ComputeForwardAtTime(float sampleTime)
    {
        // With the default 2.4 s window the three half-widths are 1.08 s, 2.4 s and 4.2 s; each
        // Max keeps the windows strictly increasing even for tiny inputs.
        float shortWindow = Mathf.Max(0.35f, directionWindowSeconds * 0.45f);
        float mediumWindow = Mathf.Max(shortWindow + 0.1f, directionWindowSeconds);
        float longWindow = Mathf.Max(mediumWindow + 0.15f, directionWindowSeconds * 1.75f);

        // Each window is clipped at 0 and DurationS, so near the track ends the displacement
        // covers less time and may fall below minForwardDistance.
        Vector3 dirShort =
            EvaluatePositionAtTime(Mathf.Min(DurationS, sampleTime + shortWindow)) -
            EvaluatePositionAtTime(Mathf.Max(0f, sampleTime - shortWindow));

        Vector3 dirMedium =
            EvaluatePositionAtTime(Mathf.Min(DurationS, sampleTime + mediumWindow)) -
            EvaluatePositionAtTime(Mathf.Max(0f, sampleTime - mediumWindow));

        Vector3 dirLong =
            EvaluatePositionAtTime(Mathf.Min(DurationS, sampleTime + longWindow)) -
            EvaluatePositionAtTime(Mathf.Max(0f, sampleTime - longWindow));

        // Vertical motion is damped before blending so climbs and descents tilt the heading less
        // than horizontal travel; with 0.22 a 10 m climb counts like 2.2 m.
        if (IsFiniteVector(dirShort))
        {
            dirShort.y *= verticalDirectionScale;
        }
        if (IsFiniteVector(dirMedium))
        {
            dirMedium.y *= verticalDirectionScale;
        }
        if (IsFiniteVector(dirLong))
        {
            dirLong.y *= verticalDirectionScale;
        }

        // Blend weights sum to 1.0 (0.58+0.30+0.12), so the mix stays in metres and can be
        // compared against minForwardDistance.
        Vector3 direction = dirShort * 0.58f + dirMedium * 0.30f + dirLong * 0.12f;
        // Below minForwardDistance the displacement is mostly noise (hovering on the ground), so
        // the previous heading is held instead of jittering.
        if (!IsFiniteVector(direction) || direction.magnitude < minForwardDistance)
        {
            return _currentForward.sqrMagnitude > 0.0001f ? _currentForward.normalized : Vector3.forward;
        }
        return direction.normalized;
    }

    private CsvVisualizerReplayPoint SamplePointAtTime(float sampleTime)
    {
        if (!HasReplay)
        {
            return null;
        }
        // At or beyond the track ends the stored point object itself is returned, not a copy.
        if (sampleTime <= _replay.track[0].timeS)
        {
            return _replay.track[0];
        }
        if (sampleTime >= _replay.track[_replay.track.Count - 1].timeS)
        {
            return _replay.track[_replay.track.Count - 1];
        }

        int i = _index;
        while (i > 0 && _replay.track[i].timeS > sampleTime)
        {
            i--;
        }
        // Uses a strict < here, unlike UpdateIndexForTime's <=, so a sample exactly on a point's
        // timestamp interpolates from the earlier segment at t=1.
        while (i < _replay.track.Count - 2 && _replay.track[i + 1].timeS < sampleTime)
        {
            i++;
        }

        CsvVisualizerReplayPoint a = _replay.track[i];
        CsvVisualizerReplayPoint b = _replay.track[Mathf.Min(i + 1, _replay.track.Count - 1)];
        // Zero-length segments (duplicate timestamps) are guarded by the minimum span, so t
        // saturates instead of dividing by zero.
        float span = Mathf.Max(0.0001f, b.timeS - a.timeS);
        // E.g. points at 10 s and 12 s sampled at 10.5 s give t = 0.25.
        float t = Mathf.Clamp01((sampleTime - a.timeS) / span);

        // Angles use LerpAngle, so 350° to 10° passes through 0° rather than 180°; longitude,
        // latitude and altitude are interpolated as floats.
        return new CsvVisualizerReplayPoint
        {
            timeS = Mathf.Lerp(a.timeS, b.timeS, t),
            xM = Mathf.Lerp(a.xM, b.xM, t),
            yM = Mathf.Lerp(a.yM, b.yM, t),
            zM = Mathf.Lerp(a.zM, b.zM, t),
            longitudeDeg = Mathf.Lerp((float)a.longitudeDeg, (float)b.longitudeDeg, t),
            latitudeDeg = Mathf.Lerp((float)a.latitudeDeg, (float)b.latitudeDeg, t),
            altitudeM = Mathf.Lerp((float)a.altitudeM, (float)b.altitudeM, t),
            rollDeg = Mathf.LerpAngle(a.rollDeg, b.rollDeg, t),
            pitchDeg = Mathf.LerpAngle(a.pitchDeg, b.pitchDeg, t),
            yawDeg = Mathf.LerpAngle(a.yawDeg, b.yawDeg, t),
            speedKmh = Mathf.Lerp(a.speedKmh, b.speedKmh, t),
            varioMs = Mathf.Lerp(a.varioMs, b.varioMs, t),
            motorRaw = Mathf.Lerp(a.motorRaw, b.motorRaw, t)
        };
    }

    private Vector3 EvaluatePositionAtTime(float sampleTime)
    {
        if (!HasReplay)
        {
            return transform.localPosition;
        }

        // Outside the track the end points are used without extrapolation.
        if (sampleTime <= _replay.track[0].timeS)
        {
            return ToReplayLocalPosition(_replay.track[0]);
        }
        if (sampleTime >= _replay.track[_replay.track.Count - 1].timeS)
        {
            return ToReplayLocalPosition(_replay.track[_replay.track.Count - 1]);
        }

        // Same neighbour search as SamplePointAtTime, working on a local copy so _index is not
        // changed.
        int i = _index;
        while (i > 0 && _replay.track[i].timeS > sampleTime)
        {
            i--;
        }
        while (i < _replay.track.Count - 2 && _replay.track[i + 1].timeS < sampleTime)
        {
            i++;
        }

        // Catmull-Rom needs one point on each side of the segment; at the track ends the neighbour
        // index is clamped, which repeats the end point and flattens the tangent there.
        int i0 = Mathf.Max(0, i - 1);
        int i1 = i;
        int i2 = Mathf.Min(i + 1, _replay.track.Count - 1);
        int i3 = Mathf.Min(i + 2, _replay.track.Count - 1);

        CsvVisualizerReplayPoint p1 = _replay.track[i1];
        CsvVisualizerReplayPoint p2 = _replay.track[i2];
        float span = Mathf.Max(0.0001f, p2.timeS - p1.timeS);
        float t = Mathf.Clamp01((sampleTime - p1.timeS) / span);

        Vector3 p0Vec = ToReplayLocalPosition(_replay.track[i0]);
        Vector3 p1Vec = ToReplayLocalPosition(_replay.track[i1]);
        Vector3 p2Vec = ToReplayLocalPosition(_replay.track[i2]);
        Vector3 p3Vec = ToReplayLocalPosition(_replay.track[i3]);

        // The spline passes through p1 at t=0 and p2 at t=1, so the interpolated path still hits
        // every recorded sample while overshoot between samples is possible.
        Vector3 curve = CatmullRom(p0Vec, p1Vec, p2Vec, p3Vec, t);
        if (!IsFiniteVector(curve))
        {
            // A non-finite curve value falls back to the segment start point.
            return p1Vec;
        }
        return curve;
    }

    /// <summary>
    /// Uniform Catmull-Rom in polynomial form: at t=0 only 2·p1 remains, giving p1, and at t=1 the
    /// terms sum to 2·p2, giving p2.
    /// </summary>
    private static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        float t2 = t * t;
        float t3 = t2 * t;

        return 0.5f * (
            (2f * p1) +
            (-p0 + p2) * t +
            (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 +
            (-p0 + 3f * p1 - 3f * p2 + p3) * t3
        );
    }

    private float GetReplayPitchDeg(CsvVisualizerReplayPoint point)
    {
        // Missing or non-finite pitch counts as level flight.
        if (!applyReplayPitchToModel || point == null || !IsFinite(point.pitchDeg))
        {
            return 0f;
        }

        // Pitch is scaled, then limited symmetrically; the Abs lets a negative configured limit
        // still work.
        return Mathf.Clamp(point.pitchDeg * replayPitchInfluence, -Mathf.Abs(maxReplayPitchDeg), Mathf.Abs(maxReplayPitchDeg));
    }

    private void BuildAerobaticManeuverList()
    {
        // Inline markers are added before sidecar markers.
        _aerobaticManeuvers.Clear();

        if (_replay != null && _replay.maneuvers != null)
        {
            for (int i = 0; i < _replay.maneuvers.Count; i++)
            {
                AddManeuverIfValid(_replay.maneuvers[i]);
            }
        }

        if (_sidecarAerobaticManeuvers != null)
        {
            for (int i = 0; i < _sidecarAerobaticManeuvers.Count; i++)
            {
                AddManeuverIfValid(_sidecarAerobaticManeuvers[i]);
            }
        }

        // Sorted by start time; inline and sidecar markers are merged without removing duplicates.
        _aerobaticManeuvers.Sort(delegate(CsvVisualizerReplayManeuver a, CsvVisualizerReplayManeuver b)
        {
            // List.Sort is not stable, so markers with equal start times may end up in either
            // order.
            return a.startTimeS.CompareTo(b.startTimeS);
        });

        // Logging lists every accepted marker with its clamped times.
        if (logAerobaticMarkers && _aerobaticManeuvers.Count > 0)
        {
            Debug.Log("Aerobatic markers active: " + _aerobaticManeuvers.Count);
            for (int i = 0; i < _aerobaticManeuvers.Count; i++)
            {
                CsvVisualizerReplayManeuver m = _aerobaticManeuvers[i];
                Debug.Log("Aerobatic marker " + (i + 1) + ": " + m.type + " " + m.startTimeS.ToString("0.00") + "s-" + m.endTimeS.ToString("0.00") + "s source=" + m.source);
            }
        }
    }

    /// <summary>
    /// Marker times are clamped to the track and a bad peak is replaced by the midpoint; the object
    /// is modified in place.
    /// </summary>
    private void AddManeuverIfValid(CsvVisualizerReplayManeuver maneuver)
    {
        if (maneuver == null)
        {
            return;
        }
        // Markers need a type, finite times and an end after the start.
        if (string.IsNullOrWhiteSpace(maneuver.type))
        {
            return;
        }
        if (!IsFinite(maneuver.startTimeS) || !IsFinite(maneuver.endTimeS))
        {
            return;
        }
        if (maneuver.endTimeS <= maneuver.startTimeS)
        {
            return;
        }

        // E.g. on a 120 s track 115–130 becomes 115–120, while 125–130 becomes 120–120 and is
        // rejected next.
        maneuver.startTimeS = Mathf.Clamp(maneuver.startTimeS, 0f, DurationS);
        maneuver.endTimeS = Mathf.Clamp(maneuver.endTimeS, 0f, DurationS);
        if (maneuver.endTimeS <= maneuver.startTimeS)
        {
            return;
        }

        if (!IsFinite(maneuver.peakTimeS) || maneuver.peakTimeS <= maneuver.startTimeS || maneuver.peakTimeS >= maneuver.endTimeS)
        {
            // E.g. start 10 and end 14 give a peak of 12.
            maneuver.peakTimeS = (maneuver.startTimeS + maneuver.endTimeS) * 0.5f;
        }
        // A rotation count of 0 means one rotation.
        if (maneuver.rotations == 0)
        {
            maneuver.rotations = 1;
        }
        // A missing rotationDeg or confidence becomes 0.
        if (!IsFinite(maneuver.rotationDeg))
        {
            maneuver.rotationDeg = 0f;
        }
        if (!IsFinite(maneuver.confidence))
        {
            maneuver.confidence = 0f;
        }
        if (string.IsNullOrWhiteSpace(maneuver.source))
        {
            maneuver.source = "json";
        }

        _aerobaticManeuvers.Add(maneuver);
    }

    /// <summary>
    /// Every marker covering the time contributes, so overlapping markers sum their pitch and roll
    /// overlays.
    /// </summary>
    private bool TryComputeAerobaticOverlay(float sampleTime, out float pitchOverlayDeg, out float rollOverlayDeg, out string activeType, out float loopWeight)
    {
        pitchOverlayDeg = 0f;
        rollOverlayDeg = 0f;
        activeType = string.Empty;
        loopWeight = 0f;

        if (!enableAerobaticOverlay || _aerobaticManeuvers.Count == 0)
        {
            return false;
        }

        bool found = false;
        // Negative influence is treated as 0.
        float influence = Mathf.Max(0f, aerobaticOverlayInfluence);

        for (int i = 0; i < _aerobaticManeuvers.Count; i++)
        {
            CsvVisualizerReplayManeuver m = _aerobaticManeuvers[i];
            if (m == null)
            {
                continue;
            }
            // Both ends of the marker window are inclusive.
            if (sampleTime < m.startTimeS || sampleTime > m.endTimeS)
            {
                continue;
            }

            string type = string.IsNullOrWhiteSpace(m.type) ? string.Empty : m.type.ToLowerInvariant();
            if (string.IsNullOrEmpty(type))
            {
                continue;
            }

            // Type matching is by substring on the lower-cased type, so any type name containing
            // "loop" counts as a loop.
            if (type.Contains("loop") || type.Contains("immelmann") || type.Contains("split_s") || type.Contains("split-s") || type.Contains("vertical_arc"))
            {
                float progress = ComputeLoopProgress(m, sampleTime);
                float dir = GetLoopDirection(type);
                if (invertAerobaticLoopDirection)
                {
                    dir *= -1f;
                }

                // An explicit rotationDeg wins over the default loop angle; its sign flips the
                // direction.
                float deltaPitch = Mathf.Abs(m.rotationDeg) > 0.001f ? Mathf.Abs(m.rotationDeg) : Mathf.Abs(loopOverlayPitchDeg);
                if (m.rotationDeg < -0.001f)
                {
                    dir *= -1f;
                }

                // E.g. a 360° loop at progress 0.5 with influence 1 adds 180° of pitch at its
                // peak.
                pitchOverlayDeg += dir * deltaPitch * progress * influence;
                // Loop weight takes the strongest window among overlapping loops.
                loopWeight = Mathf.Max(loopWeight, ComputeManeuverWindowWeight(m, sampleTime));
                // The label, else the type, of the last matching marker is reported.
                activeType = string.IsNullOrWhiteSpace(m.label) ? m.type : m.label;
                found = true;
                continue;
            }

            if (type.Contains("roll"))
            {
                // E.g. a 4 s roll sampled 1 s in has linear progress 0.25, smoothed to about
                // 0.156.
                float rollProgress = Mathf.Clamp01((sampleTime - m.startTimeS) / Mathf.Max(0.0001f, m.endTimeS - m.startTimeS));
                rollProgress = Smooth01(rollProgress);
                // A negative count spins the same amount as a positive one, since its absolute
                // value is used; only the sign of rotationDeg turns direction.
                int rolls = m.rotations == 0 ? 1 : m.rotations;
                float dir = GetRollDirection(type);
                if (invertAerobaticRollDirection)
                {
                    dir *= -1f;
                }

                // Without rotationDeg a roll spins 360° per rotation; e.g. 2 rotations give 720°.
                float deltaRoll = Mathf.Abs(m.rotationDeg) > 0.001f ? Mathf.Abs(m.rotationDeg) : 360f * Mathf.Abs(rolls);
                if (m.rotationDeg < -0.001f)
                {
                    dir *= -1f;
                }

                rollOverlayDeg += dir * deltaRoll * rollProgress * influence;
                activeType = string.IsNullOrWhiteSpace(m.label) ? m.type : m.label;
                found = true;
            }
        }

        return found;
    }

    /// <summary>
    /// Maps time to 0..1 loop progress with the peak placed at 0.5, so the top of the loop lands on
    /// the marker's peak time.
    /// </summary>
    private float ComputeLoopProgress(CsvVisualizerReplayManeuver maneuver, float sampleTime)
    {
        float start = maneuver.startTimeS;
        float peak = maneuver.peakTimeS;
        float end = maneuver.endTimeS;

        float span = Mathf.Max(0.0001f, end - start);
        float rawProgress = Mathf.Clamp01((sampleTime - start) / span);

        float loopProgress;

        // Without natural progress each half is a smoothstep, so with a usable peak the pitch rate
        // drops to zero at start, peak and end.
        if (!useNaturalAerobaticLoopProgress)
        {
            if (peak <= start || peak >= end)
            {
                return Smooth01(rawProgress);
            }

            if (sampleTime <= peak)
            {
                // E.g. start 10 and peak 12 sampled at 11 s give rise 0.5 and progress 0.25.
                float riseProgress = Mathf.Clamp01((sampleTime - start) / Mathf.Max(0.0001f, peak - start));
                return 0.5f * Smooth01(riseProgress);
            }

            float fallProgress = Mathf.Clamp01((sampleTime - peak) / Mathf.Max(0.0001f, end - peak));
            return 0.5f + 0.5f * Smooth01(fallProgress);
        }

        if (peak > start && peak < end)
        {
            // The peak fraction is limited to 0.2–0.8 so neither half of the loop is squeezed to
            // nearly zero time.
            float estimatedUpperFraction = Mathf.Clamp((peak - start) / span, 0.2f, 0.8f);

            if (rawProgress <= estimatedUpperFraction)
            {
                // E.g. peak at 30 % of the span: raw 0.15 gives 0.25, raw 0.65 gives 0.75.
                loopProgress = 0.5f * (rawProgress / Mathf.Max(0.0001f, estimatedUpperFraction));
            }
            else
            {
                loopProgress = 0.5f + 0.5f * ((rawProgress - estimatedUpperFraction) / Mathf.Max(0.0001f, 1f - estimatedUpperFraction));
            }
        }
        else
        {
            // Without a usable peak the progress is linear before edge easing.
            loopProgress = rawProgress;
        }

        // Edge easing keeps start and end at 0 and 1 while softening the entry and exit.
        return EaseProgressEdges(loopProgress, Mathf.Clamp(aerobaticLoopEdgeEaseFraction, 0.02f, 0.30f));
    }

    /// <summary>
    /// Weight ramps 0→1 over the first edge fraction of the span and back to 0 over the last, used
    /// to fade raw attitude in and out around loops.
    /// </summary>
    private float ComputeManeuverWindowWeight(CsvVisualizerReplayManeuver maneuver, float sampleTime)
    {
        float start = maneuver.startTimeS;
        float end = maneuver.endTimeS;
        float span = Mathf.Max(0.0001f, end - start);
        // E.g. a 10 s span with fraction 0.12 gives 1.2 s edges; 0.6 s after start the weight is
        // Smooth01(0.5) = 0.5.
        float edge = Mathf.Clamp(aerobaticLoopEdgeEaseFraction, 0.02f, 0.30f) * span;
        float enter = Mathf.Clamp01((sampleTime - start) / Mathf.Max(0.0001f, edge));
        float exit = Mathf.Clamp01((end - sampleTime) / Mathf.Max(0.0001f, edge));
        return Smooth01(Mathf.Min(enter, exit));
    }

    /// <summary>
    /// Smooths only the first and last edge fraction; the middle stays linear and the value stays
    /// continuous at the joins.
    /// </summary>
    private static float EaseProgressEdges(float progress, float edgeFraction)
    {
        progress = Mathf.Clamp01(progress);
        float edge = Mathf.Clamp(edgeFraction, 0.02f, 0.30f);

        if (progress < edge)
        {
            // E.g. edge 0.12 and progress 0.06 give local 0.5 and result 0.06; progress 0.03 gives
            // local 0.25 and about 0.019.
            float local = progress / edge;
            return edge * Smooth01(local);
        }

        if (progress > 1f - edge)
        {
            float local = (1f - progress) / edge;
            return 1f - edge * Smooth01(local);
        }

        return progress;
    }

    private static float GetLoopDirection(string type)
    {
        // Matches by substring, so "reverse", "inverted" and split-S types pitch the other way,
        // and "neg" also matches longer words containing it.
        if (type.Contains("reverse") || type.Contains("inverted") || type.Contains("neg") || type.Contains("split_s") || type.Contains("split-s"))
        {
            return -1f;
        }
        return 1f;
    }

    /// <summary>
    /// Substring checks make "pos" also match "positive"; left/negative are tested first and win if
    /// both appear.
    /// </summary>
    private static float GetRollDirection(string type)
    {
        if (type.Contains("left") || type.Contains("links") || type.Contains("negative") || type.Contains("neg"))
        {
            return -1f;
        }
        if (type.Contains("right") || type.Contains("rechts") || type.Contains("positive") || type.Contains("pos"))
        {
            return 1f;
        }
        // A type with no direction word rolls in the positive direction.
        return 1f;
    }

    /// <summary>
    /// Smoothstep: 0 and 1 fixed with zero slope at both ends.
    /// </summary>
    private static float Smooth01(float t)
    {
        t = Mathf.Clamp01(t);
        return t * t * (3f - 2f * t);
    }

    private void ApplyModelRotation(Vector3 forward, float pitchDeg, float rollDeg, bool snap)
    {
        // Without a pivot no rotation or overlay state is updated.
        if (modelPivot == null)
        {
            return;
        }

        if (!IsFiniteVector(forward) || forward.sqrMagnitude < 0.0001f)
        {
            forward = _currentForward.sqrMagnitude > 0.0001f ? _currentForward : Vector3.forward;
        }

        // The passed heading becomes the stored heading.
        _currentForward = forward.normalized;
        // Heading comes from the horizontal direction only; pitch is applied separately so the up
        // vector never becomes parallel to forward.
        Vector3 flatForward = Vector3.ProjectOnPlane(_currentForward, Vector3.up);
        if (!IsFiniteVector(flatForward) || flatForward.sqrMagnitude < 0.0001f)
        {
            // When projection fails the y part is dropped directly; world forward is the last
            // resort for a vertical heading.
            flatForward = new Vector3(_currentForward.x, 0f, _currentForward.z);
        }
        if (!IsFiniteVector(flatForward) || flatForward.sqrMagnitude < 0.0001f)
        {
            flatForward = Vector3.forward;
        }
        flatForward.Normalize();

        float aerobaticPitchOverlayDeg = 0f;
        float aerobaticRollOverlayDeg = 0f;
        string aerobaticType = string.Empty;
        float aerobaticLoopWeight = 0f;
        // Overlays are evaluated at _time, not at a time passed in, so they follow the current
        // playback position.
        bool hasOverlay = TryComputeAerobaticOverlay(_time, out aerobaticPitchOverlayDeg, out aerobaticRollOverlayDeg, out aerobaticType, out aerobaticLoopWeight);
        _currentAerobaticManeuverType = hasOverlay ? aerobaticType : string.Empty;
        _currentAerobaticPitchOverlayDeg = hasOverlay ? aerobaticPitchOverlayDeg : 0f;
        _currentAerobaticRollOverlayDeg = hasOverlay ? aerobaticRollOverlayDeg : 0f;
        _currentAerobaticLoopWeight = hasOverlay ? Mathf.Clamp01(aerobaticLoopWeight) : 0f;

        // During loops raw pitch/roll are mostly replaced by the overlay; with weight 1 and blend
        // 0.35 only 35 % of recorded pitch remains.
        float loopRawPitchBlend = Mathf.Lerp(1f, Mathf.Clamp01(aerobaticLoopEstimatedPitchBlend), _currentAerobaticLoopWeight);
        float loopRawRollBlend = Mathf.Lerp(1f, Mathf.Clamp01(aerobaticLoopEstimatedRollBlend), _currentAerobaticLoopWeight);

        // E.g. recorded pitch 20° with loop weight 1 and blend 0.35 plus a 90° overlay gives 97°.
        float effectivePitchDeg = pitchDeg * loopRawPitchBlend + _currentAerobaticPitchOverlayDeg;
        float effectiveRollDeg = rollDeg * loopRawRollBlend + _currentAerobaticRollOverlayDeg;

        // Rotation order: heading, then pitch about local right, then roll about local forward.
        Quaternion targetRotation =
            Quaternion.LookRotation(flatForward, Vector3.up) *
            Quaternion.AngleAxis(-effectivePitchDeg, Vector3.right) *
            Quaternion.AngleAxis(-effectiveRollDeg, Vector3.forward);

        // A non-finite rotation leaves the pivot unchanged for this frame.
        if (!IsFiniteQuaternion(targetRotation))
        {
            return;
        }

        // While an overlay runs the rotation is set directly, because slerping would take the
        // short way and cut 360° loops and rolls.
        if (snap || hasOverlay)
        {
            modelPivot.rotation = targetRotation;
            return;
        }

        // Exponential fraction per frame, as for the position smoothing.
        float rotT = 1f - Mathf.Exp(-rotationSmooth * Time.deltaTime);
        modelPivot.rotation = Quaternion.Slerp(modelPivot.rotation, targetRotation, rotT);
    }

    /// <summary>
    /// The index is clamped, so out-of-range requests jump to the first or last event.
    /// </summary>
    public void JumpToReceptionEvent(int eventIndex)
    {
        if (_receptionEvents.Count == 0)
        {
            return;
        }

        eventIndex = Mathf.Clamp(eventIndex, 0, _receptionEvents.Count - 1);
        _selectedReceptionEventIndex = eventIndex;
        // Pauses so the view stays on the event's peak.
        PausePlayback();
        SetPlaybackTime(_receptionEvents[eventIndex].peakTimeS, true);
    }

    public void SelectNextReceptionEvent()
    {
        if (_receptionEvents.Count == 0)
        {
            return;
        }

        // With nothing selected the first event is chosen; at the last event it stays there.
        int next = _selectedReceptionEventIndex < 0 ? 0 : Mathf.Min(_selectedReceptionEventIndex + 1, _receptionEvents.Count - 1);
        JumpToReceptionEvent(next);
    }

    public void SelectPreviousReceptionEvent()
    {
        if (_receptionEvents.Count == 0)
        {
            return;
        }

        // Stops at the first event.
        int prev = _selectedReceptionEventIndex <= 0 ? 0 : _selectedReceptionEventIndex - 1;
        JumpToReceptionEvent(prev);
    }

    /// <summary>
    /// Ground warnings are deleted outright; flight warnings are only muted and stay in the list.
    /// </summary>
    public void DismissCurrentReceptionWarning()
    {
        // With no events all warning state is cleared.
        if (_receptionEvents.Count == 0)
        {
            _receptionWarningActive = false;
            _activeReceptionEvent = null;
            _activeReceptionWarningText = string.Empty;
            _selectedReceptionEventIndex = -1;
            _receptionWarningUntilS = -1f;
            return;
        }

        int activeIndex = -1;
        // The event being shown is preferred, then the selection, then any event whose window
        // covers the current time.
        if (_activeReceptionEvent != null)
        {
            activeIndex = _receptionEvents.IndexOf(_activeReceptionEvent);
        }

        if (activeIndex < 0 && _selectedReceptionEventIndex >= 0 && _selectedReceptionEventIndex < _receptionEvents.Count)
        {
            activeIndex = _selectedReceptionEventIndex;
        }

        if (activeIndex < 0)
        {
            for (int i = 0; i < _receptionEvents.Count; i++)
            {
                ReceptionEventInfo evt = _receptionEvents[i];
                if (evt == null)
                {
                    continue;
                }
                // This scan does not skip muted events.
                if (_time >= evt.startTimeS && _time <= evt.endTimeS + Mathf.Max(0f, receptionWarningHoldS))
                {
                    activeIndex = i;
                    break;
                }
            }
        }

        // Nothing to dismiss when no event matches.
        if (activeIndex < 0)
        {
            return;
        }

        ReceptionEventInfo activeEvent = _receptionEvents[activeIndex];
        if (activeEvent != null && activeEvent.isGroundWarning)
        {
            _receptionEvents.RemoveAt(activeIndex);

            // After removal every muted index above the removed one moves down by one to keep
            // pointing at the same event.
            HashSet<int> shiftedMutedIndices = new HashSet<int>();
            foreach (int mutedIndex in _mutedReceptionEventIndices)
            {
                if (mutedIndex == activeIndex)
                {
                    continue;
                }
                shiftedMutedIndices.Add(mutedIndex > activeIndex ? mutedIndex - 1 : mutedIndex);
            }

            _mutedReceptionEventIndices.Clear();
            foreach (int idx in shiftedMutedIndices)
            {
                _mutedReceptionEventIndices.Add(idx);
            }

            // Events' own index fields are renumbered, as muting and lookups use evt.index.
            for (int i = 0; i < _receptionEvents.Count; i++)
            {
                if (_receptionEvents[i] != null)
                {
                    _receptionEvents[i].index = i;
                }
            }

            if (_receptionEvents.Count == 0)
            {
                _selectedReceptionEventIndex = -1;
            }
            else if (activeIndex < _receptionEvents.Count)
            {
                _selectedReceptionEventIndex = activeIndex;
            }
            else
            {
                _selectedReceptionEventIndex = _receptionEvents.Count - 1;
            }
        }
        else if (activeEvent != null)
        {
            // Muting is by the event's index field; a rebuild clears it.
            _mutedReceptionEventIndices.Add(activeEvent.index);
            _selectedReceptionEventIndex = activeIndex;
        }

        _receptionWarningActive = false;
        _activeReceptionEvent = null;
        _activeReceptionWarningText = string.Empty;
        _receptionWarningUntilS = -1f;
        // Re-evaluates right away, so an overlapping unmuted event can take over the warning.
        UpdateReceptionWarningState();
    }

    public void SetReceptionAnalysisEnabled(bool enabled)
    {
        // An unchanged value keeps events and mutes.
        if (enableReceptionAnalysis == enabled)
        {
            return;
        }

        enableReceptionAnalysis = enabled;
        BuildReceptionAnalysis();
        UpdateReceptionWarningState();
    }

    public void SetReceptionRssiThreshold(float value)
    {
        float clamped = Mathf.Clamp(value, 1f, 100f);
        // Changes under 0.001 are ignored, so a slider moved without a real change keeps the
        // mutes.
        if (Mathf.Abs(receptionRssiThreshold - clamped) < 0.001f)
        {
            return;
        }

        receptionRssiThreshold = clamped;
        BuildReceptionAnalysis();
        UpdateReceptionWarningState();
    }

    public void SetReceptionTqlThreshold(float value)
    {
        // The LQI threshold is limited to 50..100, matching the 50 % to 100 % scale of the HUD
        // slider.
        float clamped = Mathf.Clamp(value, 50f, 100f);
        if (Mathf.Abs(receptionTqlThreshold - clamped) < 0.001f)
        {
            return;
        }

        receptionTqlThreshold = clamped;
        BuildReceptionAnalysis();
        UpdateReceptionWarningState();
    }

    public void SetReceptionMinimumDuration(float value)
    {
        // Duration limited to 0.05..5 s.
        float clamped = Mathf.Clamp(value, 0.05f, 5f);
        if (Mathf.Abs(receptionMinimumDurationS - clamped) < 0.001f)
        {
            return;
        }

        receptionMinimumDurationS = clamped;
        BuildReceptionAnalysis();
        UpdateReceptionWarningState();
    }

    public void SetReceptionCooldown(float value)
    {
        // Cooldown limited to 0..10 s.
        float clamped = Mathf.Clamp(value, 0f, 10f);
        if (Mathf.Abs(receptionCooldownS - clamped) < 0.001f)
        {
            return;
        }

        receptionCooldownS = clamped;
        BuildReceptionAnalysis();
        UpdateReceptionWarningState();
    }

    /// <summary>
    /// Rebuilding clears all mutes and selection, so changing any threshold brings dismissed
    /// warnings back.
    /// </summary>
    private void BuildReceptionAnalysis()
    {
        _receptionEvents.Clear();
        _mutedReceptionEventIndices.Clear();
        _selectedReceptionEventIndex = -1;
        _activeReceptionEvent = null;
        _activeReceptionWarningText = string.Empty;
        _receptionWarningActive = false;
        _hasReceptionTelemetry = false;

        // Telemetry detection runs only with analysis enabled.
        if (!enableReceptionAnalysis || _replay == null || _replay.track == null || _replay.track.Count == 0)
        {
            return;
        }

        bool inEvent = false;
        float eventStartS = 0f;
        // The far-past last end lets the first event start without a cooldown.
        float lastEventEndS = -9999f;
        CsvVisualizerReplayPoint eventPointBest = null;
        float eventSeverityBest = -1f;
        string bestTrigger = string.Empty;

        for (int i = 0; i < _replay.track.Count; i++)
        {
            CsvVisualizerReplayPoint point = _replay.track[i];
            if (point == null)
            {
                continue;
            }

            // Any positive finite channel marks the replay as carrying telemetry, even if no
            // sample is critical.
            if (HasUsableReceptionValue(point.rssi) || HasUsableReceptionValue(point.rssi2) || HasUsableReceptionValue(point.tql) || HasUsableReceptionValue(point.tql2))
            {
                _hasReceptionTelemetry = true;
            }

            float severity;
            string trigger;
            if (IsReceptionCritical(point, out severity, out trigger))
            {
                if (!inEvent)
                {
                    // A new event starting within the cooldown of the last kept event is skipped
                    // point by point until the gap has passed.
                    if (point.timeS - lastEventEndS < Mathf.Max(0f, receptionCooldownS))
                    {
                        continue;
                    }
                    inEvent = true;
                    eventStartS = point.timeS;
                    eventPointBest = point;
                    eventSeverityBest = severity;
                    bestTrigger = trigger;
                }
                else if (severity >= eventSeverityBest)
                {
                    eventPointBest = point;
                    eventSeverityBest = severity;
                    bestTrigger = trigger;
                }
            }
            else if (inEvent)
            {
                // The event ends at the first non-critical sample's time; e.g. critical from 10.0
                // s with the next clean sample at 10.5 s gives 0.5 s, enough for the 0.4 s
                // default.
                float eventEnd = point.timeS;
                // Events shorter than the minimum duration are dropped and do not start a
                // cooldown.
                if (eventEnd - eventStartS >= Mathf.Max(0.01f, receptionMinimumDurationS) && eventPointBest != null)
                {
                    AddReceptionEvent(eventStartS, eventEnd, eventPointBest, eventSeverityBest, bestTrigger);
                    lastEventEndS = eventEnd;
                }

                inEvent = false;
                eventPointBest = null;
                eventSeverityBest = -1f;
                bestTrigger = string.Empty;
            }
        }

        // An event still open at track end is closed at the last timestamp.
        if (inEvent && eventPointBest != null)
        {
            float trackEndS = _replay.track[_replay.track.Count - 1].timeS;
            if (trackEndS - eventStartS >= Mathf.Max(0.01f, receptionMinimumDurationS))
            {
                AddReceptionEvent(eventStartS, trackEndS, eventPointBest, eventSeverityBest, bestTrigger);
            }
        }
    }

    private void AddReceptionEvent(float startTimeS, float endTimeS, CsvVisualizerReplayPoint point, float severity, string trigger)
    {
        Vector3 localPosition = ToReplayLocalPosition(point);
        bool isGroundWarning = IsGroundWarningCandidate(point);

        _receptionEvents.Add(new ReceptionEventInfo
        {
            index = _receptionEvents.Count,
            startTimeS = startTimeS,
            endTimeS = endTimeS,
            peakTimeS = point.timeS,
            rssi = point.rssi,
            rssi2 = point.rssi2,
            tql = point.tql,
            tql2 = point.tql2,
            localPosition = localPosition,
            severity = Mathf.Clamp01(severity),
            trigger = string.IsNullOrWhiteSpace(trigger) ? Tr("signal_generic") : trigger,
            isGroundWarning = isGroundWarning
        });
    }

    private bool IsGroundWarningCandidate(CsvVisualizerReplayPoint point)
    {
        if (point == null)
        {
            return false;
        }

        float zAbsM = Mathf.Abs(point.zM);
        float speedAbsKmh = Mathf.Abs(point.speedKmh);
        // E.g. with the defaults of 2 m and 3 km/h, a sample at 1.5 m and 2 km/h is a ground
        // warning and one at 1.5 m and 10 km/h is not.
        return zAbsM <= Mathf.Max(0.1f, receptionGroundWarningMaxAltitudeM)
            && speedAbsKmh <= Mathf.Max(0.1f, receptionGroundWarningMaxSpeedKmh);
    }

    /// <summary>
    /// Keeps a warning visible for receptionWarningHoldS after its event ends; the first non-muted
    /// matching event wins.
    /// </summary>
    private void UpdateReceptionWarningState()
    {
        _activeReceptionEvent = null;
        _activeReceptionWarningText = string.Empty;

        // Nothing is shown without telemetry or events.
        if (!_hasReceptionTelemetry || _receptionEvents.Count == 0)
        {
            _receptionWarningActive = false;
            return;
        }

        for (int i = 0; i < _receptionEvents.Count; i++)
        {
            ReceptionEventInfo evt = _receptionEvents[i];
            if (evt == null)
            {
                continue;
            }
            if (_mutedReceptionEventIndices.Contains(evt.index))
            {
                continue;
            }
            if (_time >= evt.startTimeS && _time <= evt.endTimeS + Mathf.Max(0f, receptionWarningHoldS))
            {
                _activeReceptionEvent = evt;
                _receptionWarningActive = true;
                // The hold end is stored so the fallback below can keep the warning up after
                // leaving the event.
                _receptionWarningUntilS = evt.endTimeS + Mathf.Max(0f, receptionWarningHoldS);
                _activeReceptionWarningText = BuildReceptionWarningText(evt);
                // The shown event becomes the selection, so next and previous continue from it.
                _selectedReceptionEventIndex = i;
                return;
            }
        }

        // The hold window survives after leaving an event's range, e.g. when seeking slightly past
        // it.
        if (_time <= _receptionWarningUntilS && _time >= _receptionWarningUntilS - Mathf.Max(0f, receptionWarningHoldS))
        {
            _receptionWarningActive = true;
            if (_selectedReceptionEventIndex >= 0 && _selectedReceptionEventIndex < _receptionEvents.Count)
            {
                _activeReceptionEvent = _receptionEvents[_selectedReceptionEventIndex];
                _activeReceptionWarningText = BuildReceptionWarningText(_activeReceptionEvent);
            }
            return;
        }

        _receptionWarningActive = false;
    }

    private bool IsReceptionCritical(CsvVisualizerReplayPoint point, out float severity, out string trigger)
    {
        severity = 0f;
        trigger = string.Empty;

        float worstSeverity = 0f;
        bool triggered = false;

        // Each enabled channel below its threshold raises severity to its own shortfall, and the
        // worst one wins.
        if (useRssiForReceptionWarnings)
        {
            if (HasUsableReceptionValue(point.rssi) && point.rssi < receptionRssiThreshold)
            {
                // Severity is the relative shortfall below the threshold; RSSI 21 with threshold
                // 35 gives 0.4.
                worstSeverity = Mathf.Max(worstSeverity, Mathf.Clamp01((receptionRssiThreshold - point.rssi) / Mathf.Max(1f, receptionRssiThreshold)));
                trigger = "RSSI";
                triggered = true;
            }
            if (HasUsableReceptionValue(point.rssi2) && point.rssi2 < receptionRssiThreshold)
            {
                worstSeverity = Mathf.Max(worstSeverity, Mathf.Clamp01((receptionRssiThreshold - point.rssi2) / Mathf.Max(1f, receptionRssiThreshold)));
                trigger = triggered ? trigger + " / RSSI2" : "RSSI2";
                triggered = true;
            }
        }

        if (useTqlForReceptionWarnings)
        {
            if (HasUsableReceptionValue(point.tql) && point.tql < receptionTqlThreshold)
            {
                worstSeverity = Mathf.Max(worstSeverity, Mathf.Clamp01((receptionTqlThreshold - point.tql) / Mathf.Max(1f, receptionTqlThreshold)));
                // E.g. RSSI and LQI low together give the trigger "RSSI / LQI min".
                trigger = triggered ? trigger + " / LQI min" : "LQI min";
                triggered = true;
            }
            if (HasUsableReceptionValue(point.tql2) && point.tql2 < receptionTqlThreshold)
            {
                worstSeverity = Mathf.Max(worstSeverity, Mathf.Clamp01((receptionTqlThreshold - point.tql2) / Mathf.Max(1f, receptionTqlThreshold)));
                trigger = triggered ? trigger + " / LQI 2" : "LQI 2";
                triggered = true;
            }
        }

        severity = worstSeverity;
        return triggered;
    }


    /// <summary>
    /// Zero or negative readings count as missing telemetry, not as a bad signal.
    /// </summary>
    private static bool HasUsableReceptionValue(float value)
    {
        return IsFinite(value) && value > 0.001f;
    }

    private string BuildReceptionWarningText(ReceptionEventInfo evt)
    {
        // Only the first LQI value is printed; the second LQI channel appears only in the trigger
        // text when it fell below threshold.
        string kind = evt != null && evt.isGroundWarning ? "Bodenwarnung" : "Flugwarnung";
        return kind + ": " + Tr("signal_critical") + " (" + evt.trigger + ")\nRSSI " + FormatReceptionValue(evt.rssi) + " | RSSI2 " + FormatReceptionValue(evt.rssi2) + "\n" + Tr("hud_lqi_minimum") + " " + FormatReceptionValue(evt.tql);
    }

    private static string FormatReceptionValue(float value)
    {
        // Missing readings print "-", others one decimal, e.g. 21.37 becomes 21.4.
        if (!HasUsableReceptionValue(value))
        {
            return "-";
        }

        return value.ToString("0.0");
    }

    /// <summary>
    /// NaN or infinity fails.
    /// </summary>
    private static bool IsFiniteDouble(double value)
    {
        return !double.IsNaN(value) && !double.IsInfinity(value);
    }

    /// <summary>
    /// Terrain counts as prepared when a global lift was applied or a finite precomputed ground
    /// altitude exists.
    /// </summary>
    private bool ReplayHasPreparedTerrain()
    {
        if (_replay == null || _replay.meta == null)
        {
            return false;
        }

        CsvVisualizerReplayMeta meta = _replay.meta;
        if (meta.terrainPrecomputedGlobalLiftApplied)
        {
            return true;
        }

        if (meta.terrainPrecomputedResolved && IsFiniteDouble(meta.terrainPrecomputedGroundAltitudeM))
        {
            return true;
        }

        return false;
    }

    private double GetPreparedGroundAltitudeM()
    {
        if (_replay == null || _replay.meta == null)
        {
            return double.NaN;
        }

        CsvVisualizerReplayMeta meta = _replay.meta;
        // Only a finite value is required here, not the resolved flag.
        if (IsFiniteDouble(meta.terrainPrecomputedGroundAltitudeM))
        {
            return meta.terrainPrecomputedGroundAltitudeM;
        }

        return double.NaN;
    }

    private string BuildPreparedTerrainStatus()
    {
        // "runtime" when no prepared data exist, otherwise a tag for the kind of precomputation
        // and any lift, e.g. "json-precomputed + lift 1.50m".
        if (!ReplayHasPreparedTerrain())
        {
            return "runtime";
        }

        if (_replay == null || _replay.meta == null)
        {
            return "precomputed";
        }

        CsvVisualizerReplayMeta meta = _replay.meta;
        if (meta.terrainPrecomputedGlobalLiftApplied)
        {
            return "json-precomputed + lift " + meta.terrainPrecomputedGlobalLiftM.ToString("0.00") + "m";
        }

        if (meta.terrainPrecomputedResolved)
        {
            return "json-precomputed";
        }

        return "json-prepared";
    }

    private double ComputePreferredGeoreferenceHeight()
    {
        if (_replay == null || _replay.meta == null)
        {
            return 0.0;
        }

        // Relative altitude modes put the georeference origin at height 0, as the track is already
        // relative to the start.
        string modeKey = (_replay.meta.altitudeMode ?? string.Empty).Trim().ToLowerInvariant();
        if (modeKey == "relative" || modeKey == "start_relative" || modeKey == "agl")
        {
            _diagOriginAltitudeM = _replay.meta.originAltitudeM;
            _diagStartMedianAltitudeM = 0.0;
            _diagStableAltitudeSampleCount = 0;
            _diagComputedGeorefHeightM = 0.0;
            _diagGeorefFormula = "relative-start-zero";
            return 0.0;
        }

        // With prepared terrain the precomputed ground altitude becomes the origin height
        // directly.
        if (ReplayHasPreparedTerrain())
        {
            double groundAltitude = GetPreparedGroundAltitudeM();
            if (IsFiniteDouble(groundAltitude))
            {
                _diagOriginAltitudeM = _replay.meta.originAltitudeM;
                _diagStartMedianAltitudeM = 0.0;
                _diagStableAltitudeSampleCount = 0;
                _diagComputedGeorefHeightM = groundAltitude;
                _diagGeorefFormula = _replay.meta.terrainPrecomputedGlobalLiftApplied
                    ? "precomputed-ground-altitude (+track lift)"
                    : "precomputed-ground-altitude";
                return _diagComputedGeorefHeightM;
            }
        }

        // Otherwise the height is derived from the replay's own altitude samples.
        return ComputeGeoreferenceHeightFromReplay();
    }

    private double ComputeGeoreferenceHeightFromReplay()
    {
        // Diagnostics are reset first so every exit leaves a consistent set.
        _diagOriginAltitudeM = _replay != null && _replay.meta != null ? _replay.meta.originAltitudeM : 0.0;
        _diagStartMedianAltitudeM = 0.0;
        _diagComputedGeorefHeightM = 0.0;
        _diagStableAltitudeSampleCount = 0;
        _diagGeorefFormula = "unavailable";

        if (_replay == null || _replay.meta == null || _replay.track == null || _replay.track.Count == 0)
        {
            return 0.0;
        }

        // Stable window ends georefExtraSecondsAfterStart past a suggested start above 1 s,
        // otherwise at 60 s.
        float stableUntilS = SuggestedStartTimeS > 1f
            ? (SuggestedStartTimeS + georefExtraSecondsAfterStart)
            : 60f;

        List<double> stableAlt = new List<double>();

        for (int i = 0; i < _replay.track.Count; i++)
        {
            CsvVisualizerReplayPoint point = _replay.track[i];
            if (point == null)
            {
                continue;
            }
            if (point.timeS > stableUntilS)
            {
                break;
            }
            if (double.IsNaN(point.altitudeM) || double.IsInfinity(point.altitudeM))
            {
                continue;
            }
            // NaN speed or vertical speed fails both comparisons, so such samples are excluded
            // here.
            if (point.speedKmh <= georefStableMaxSpeedKmh && Mathf.Abs(point.varioMs) <= georefStableMaxVarioMs)
            {
                stableAlt.Add(point.altitudeM);
            }
        }

        // Without quiet samples the first 10 finite altitudes are used.
        if (stableAlt.Count == 0)
        {
            for (int i = 0; i < _replay.track.Count; i++)
            {
                CsvVisualizerReplayPoint point = _replay.track[i];
                if (point == null)
                {
                    continue;
                }
                if (double.IsNaN(point.altitudeM) || double.IsInfinity(point.altitudeM))
                {
                    continue;
                }

                stableAlt.Add(point.altitudeM);
                if (stableAlt.Count >= 10)
                {
                    break;
                }
            }
        }

        _diagStableAltitudeSampleCount = stableAlt.Count;

        if (stableAlt.Count == 0)
        {
            // Without any finite altitude the metadata origin altitude is used unchanged.
            _diagGeorefFormula = "fallback-originAltitude";
            _diagComputedGeorefHeightM = _replay.meta.originAltitudeM;
            return _diagComputedGeorefHeightM;
        }

        stableAlt.Sort();

        double median;
        if (stableAlt.Count % 2 == 1)
        {
            median = stableAlt[stableAlt.Count / 2];
        }
        else
        {
            double a = stableAlt[(stableAlt.Count / 2) - 1];
            double b = stableAlt[stableAlt.Count / 2];
            median = 0.5 * (a + b);
        }

        _diagStartMedianAltitudeM = median;

        double computedHeight;
        if (ShouldPreferGeoreferenceHeightCorrection())
        {
            computedHeight = _replay.meta.originAltitudeM;
            _diagGeorefFormula = "originAltitudeM (relative replay; dynamic terrain bias later)";
        }
        else
        {
            // Subtracting the median start altitude places the origin so that ground-level track
            // heights land at the origin height.
            computedHeight = _replay.meta.originAltitudeM - median;
            // E.g. origin altitude 512 m and median start altitude 510 m give 2 m.
            _diagGeorefFormula = "originAltitudeM - medianStartAltitude";
        }

        _diagComputedGeorefHeightM = computedHeight;
        return computedHeight;
    }

    private void ApplySimpleReplayGroundClamp()
    {
        if (disableLegacyTrackMutation)
        {
            return;
        }

        // Fills the ground-lock readouts from metadata when terrain is prepared; otherwise nothing
        // changes.
        if (ReplayHasPreparedTerrain())
        {
            _groundLockAttempted = true;
            _groundLockApplied = _replay != null && _replay.meta != null && _replay.meta.terrainPrecomputedGlobalLiftApplied;
            _groundLockCandidateCount = _replay != null && _replay.meta != null ? _replay.meta.terrainPrecomputedCandidateCount : 0;
            _groundLockHitCount = 0;
            _groundLockAttemptCount = 0;
            _groundLockMedianClearance = _replay != null && _replay.meta != null ? _replay.meta.terrainPrecomputedGroundPostMedianZM : float.NaN;
            _groundLockAppliedOffset = _replay != null && _replay.meta != null && _replay.meta.terrainPrecomputedGlobalLiftApplied
                ? _replay.meta.terrainPrecomputedGlobalLiftM
                : 0f;
            _groundLockStatus = BuildPreparedTerrainStatus();
            return;
        }
    }

    private IEnumerator ResolveGroundOffsetFromTerrain()
    {
        yield break;
    }

    private bool ShouldPreferGeoreferenceHeightCorrection()
    {
        if (!HasReplay || _replay == null || _replay.meta == null)
        {
            return false;
        }

        // Same relative-mode test as ComputePreferredGeoreferenceHeight.
        string modeKey = (_replay.meta.altitudeMode ?? string.Empty).Trim().ToLowerInvariant();
        return modeKey == "relative" || modeKey == "start_relative" || modeKey == "agl";
    }

    private bool ApplyGeoreferenceHeightBias(float deltaM)
    {
        return false;
    }

    /// <summary>
    /// Picks the nearest non-model renderer within 300 m horizontally and ±500 m vertically and
    /// reports the gap to its top.
    /// </summary>
    private bool TryMeasureGroundClearanceFromRendererBounds(out float clearance)
    {
        clearance = 0f;
        if (modelPivot == null)
        {
            return false;
        }

        float modelBottomY = GetModelBottomWorldY();
        Renderer[] renderers = UnityEngine.Object.FindObjectsByType<Renderer>(FindObjectsSortMode.None);
        if (renderers == null || renderers.Length == 0)
        {
            return false;
        }

        Vector3 modelPos = modelPivot.position;
        float bestMaxY = float.NegativeInfinity;
        float bestScore = float.PositiveInfinity;
        bool found = false;

        for (int i = 0; i < renderers.Length; i++)
        {
            Renderer r = renderers[i];
            if (r == null || !r.enabled)
            {
                continue;
            }

            Transform t = r.transform;
            if (t != null && (t == modelPivot || t.IsChildOf(modelPivot)))
            {
                continue;
            }

            Bounds b = r.bounds;
            if (!IsFinite(b.min.y) || !IsFinite(b.max.y))
            {
                continue;
            }
            if (b.size.sqrMagnitude <= 0.000001f)
            {
                continue;
            }
            if (b.max.y < (modelBottomY - 500f))
            {
                continue;
            }
            if (b.min.y > (modelBottomY + 500f))
            {
                continue;
            }

            Vector3 closest = b.ClosestPoint(modelPos);
            float dx = closest.x - modelPos.x;
            float dz = closest.z - modelPos.z;
            float horizontalDistance = Mathf.Sqrt(dx * dx + dz * dz);
            if (horizontalDistance > 300f)
            {
                continue;
            }

            // E.g. a renderer 20 m away whose top is 3 m from the model bottom scores 20.3, so
            // close objects with tops near the model bottom win.
            float thicknessBias = Mathf.Abs(b.max.y - modelBottomY) * 0.1f;
            float score = horizontalDistance + thicknessBias;
            if (!found || score < bestScore)
            {
                bestScore = score;
                bestMaxY = b.max.y;
                found = true;
            }
        }

        if (!found || !IsFinite(bestMaxY))
        {
            return false;
        }

        // Positive means the model bottom is above that renderer's top.
        clearance = modelBottomY - bestMaxY;
        return true;
    }

    /// <summary>
    /// Casts nine downward rays in a square around the pivot and uses the highest terrain hit, so
    /// the model clears the highest ground nearby.
    /// </summary>
    private bool TryMeasureGroundClearance(out float clearance)
    {
        clearance = 0f;
        if (modelPivot == null)
        {
            return false;
        }

        float modelBottomY = GetModelBottomWorldY();
        // Probe spacing is 2 % of the max distance, limited to 5–35 m; 6000 gives 35 m.
        float spread = Mathf.Clamp(terrainProbeMaxDistance * 0.02f, 5f, 35f);
        Vector3 center = modelPivot.position;

        Vector3[] offsets = new Vector3[]
        {
            Vector3.zero,
            new Vector3(spread, 0f, 0f),
            new Vector3(-spread, 0f, 0f),
            new Vector3(0f, 0f, spread),
            new Vector3(0f, 0f, -spread),
            new Vector3(spread, 0f, spread),
            new Vector3(spread, 0f, -spread),
            new Vector3(-spread, 0f, spread),
            new Vector3(-spread, 0f, -spread)
        };

        float bestTerrainY = float.NegativeInfinity;
        bool gotTerrainHit = false;

        for (int i = 0; i < offsets.Length; i++)
        {
            // Each ray starts terrainProbeHeight above the pivot at its offset.
            Vector3 probeFrom = center + offsets[i] + Vector3.up * terrainProbeHeight;
            // The ray always starts above the model bottom so terrain just under the model is not
            // missed.
            probeFrom.y = Mathf.Max(probeFrom.y, modelBottomY + 1f);
            // E.g. 2000 + 6000 gives an 8000 m ray; the length is at least 10 m.
            float rayLength = Mathf.Max(10f, terrainProbeHeight + terrainProbeMaxDistance);

            // All layers are tested and trigger colliders are ignored.
            RaycastHit[] hits = Physics.RaycastAll(probeFrom, Vector3.down, rayLength, ~0, QueryTriggerInteraction.Ignore);
            if (hits == null || hits.Length == 0)
            {
                continue;
            }

            // RaycastAll returns hits in no fixed order, so they are sorted nearest first.
            Array.Sort(hits, delegate (RaycastHit a, RaycastHit b)
            {
                return a.distance.CompareTo(b.distance);
            });

            for (int j = 0; j < hits.Length; j++)
            {
                RaycastHit hit = hits[j];
                if (hit.collider == null)
                {
                    continue;
                }

                Transform hitTransform = hit.collider.transform;
                if (hitTransform != null && (hitTransform == modelPivot || hitTransform.IsChildOf(modelPivot)))
                {
                    continue;
                }

                // Non-terrain colliders are skipped, so a non-terrain object above the ground does
                // not end the search for that ray.
                if (!IsLikelyCesiumTerrainHit(hit))
                {
                    continue;
                }

                float terrainY = hit.point.y;
                if (!IsFinite(terrainY))
                {
                    continue;
                }

                if (!gotTerrainHit || terrainY > bestTerrainY)
                {
                    bestTerrainY = terrainY;
                    gotTerrainHit = true;
                }
                // Only the nearest accepted hit per ray counts.
                break;
            }
        }

        if (!gotTerrainHit)
        {
            return false;
        }

        // Positive means the model bottom is above the highest terrain hit; negative means it is
        // sunk in.
        clearance = modelBottomY - bestTerrainY;
        return IsFinite(clearance);
    }

    private bool IsLikelyCesiumTerrainHit(RaycastHit hit)
    {
        if (hit.collider == null)
        {
            return false;
        }
        if (!IsFinite(hit.point.y) || !IsFinite(hit.normal.y))
        {
            return false;
        }
        // Surfaces steeper than about 57° (normal y < 0.55) are rejected.
        if (hit.normal.y < 0.55f)
        {
            return false;
        }

        Transform t = hit.collider.transform;
        if (t == null)
        {
            return false;
        }

        string path = BuildTransformPath(t);
        if (string.IsNullOrWhiteSpace(path))
        {
            return false;
        }

        // Terrain is identified by names in the transform path, so renamed tileset objects will
        // not count as terrain.
        return path.IndexOf("Cesium World Terrain", StringComparison.OrdinalIgnoreCase) >= 0
               || path.IndexOf("CesiumGeoreference", StringComparison.OrdinalIgnoreCase) >= 0
               || path.IndexOf("tileset", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    private string BuildTransformPath(Transform t)
    {
        if (t == null)
        {
            return string.Empty;
        }

        // Names are joined root first with "/", e.g. "CesiumGeoreference/Cesium World
        // Terrain/Tile".
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        Transform current = t;
        while (current != null)
        {
            if (sb.Length > 0)
            {
                sb.Insert(0, "/");
            }
            sb.Insert(0, current.name);
            current = current.parent;
        }
        return sb.ToString();
    }

    /// <summary>
    /// Moves the pivot so the lowest renderer bound sits modelBottomClearanceM above the root.
    /// </summary>
    private void ApplyModelBottomAlignmentIfNeeded()
    {
        // Reset so a skipped alignment reports 0.
        _modelBottomOffsetAppliedM = 0f;

        if (!autoAlignModelBottomToRoot || modelPivot == null)
        {
            return;
        }

        // Inactive children are included in the search and filtered in the loop.
        Renderer[] renderers = modelPivot.GetComponentsInChildren<Renderer>(true);
        if (renderers == null || renderers.Length == 0)
        {
            return;
        }

        float minY = float.PositiveInfinity;
        bool hasAnyBounds = false;

        for (int i = 0; i < renderers.Length; i++)
        {
            Renderer r = renderers[i];
            if (r == null || !r.enabled || !r.gameObject.activeInHierarchy)
            {
                continue;
            }

            Bounds b = r.bounds;
            if (!IsFinite(b.min.y) || !IsFinite(b.max.y))
            {
                continue;
            }
            if (b.size.sqrMagnitude <= 0.000001f)
            {
                continue;
            }
            if (b.min.y < minY)
            {
                minY = b.min.y;
                hasAnyBounds = true;
            }
        }

        if (!hasAnyBounds || !IsFinite(minY))
        {
            return;
        }

        // Uses world bounds against the root's world height, so the shift assumes the root is not
        // rotated or scaled vertically.
        float parentY = transform.position.y;
        float desiredBottomY = parentY + Mathf.Max(0f, modelBottomClearanceM);
        // E.g. root at 10.0, lowest bound at 9.6 and clearance 0.05 give +0.45.
        float deltaM = desiredBottomY - minY;

        if (!IsFinite(deltaM) || Mathf.Abs(deltaM) < 0.001f)
        {
            return;
        }

        Vector3 localPos = modelPivot.localPosition;
        // The shift is added to the pivot's current position, so repeated calls without a reset
        // would stack; RefreshModelDependentAlignment resets the pivot first.
        localPos.y += deltaM;
        modelPivot.localPosition = localPos;
        _modelBottomOffsetAppliedM = deltaM;
    }

    /// <summary>
    /// Only raises the trim, never lowers it, and keeps the total within 0..max.
    /// </summary>
    private void AutoCalibrateFinalVisualRootTrimIfNeeded()
    {
        if (useSingleRootHeightCorrection)
        {
            return;
        }

        if (!autoCalibrateFinalVisualRootTrim || modelPivot == null || !HasReplay)
        {
            return;
        }

        float measuredClearance;
        if (!TryMeasureGroundClearance(out measuredClearance) || !IsFinite(measuredClearance))
        {
            return;
        }

        // E.g. target 0.2 and measured -0.3 add 0.5 m to the trim.
        float requiredAdditionalTrim = Mathf.Max(0f, runtimeVisualTargetClearanceM) - measuredClearance;
        if (!IsFinite(requiredAdditionalTrim) || requiredAdditionalTrim <= 0.001f)
        {
            return;
        }

        float maxTrim = Mathf.Max(1f, maxAutoCalibratedFinalVisualRootTrimM);
        // The result stays between 0 and the ceiling.
        finalVisualRootTrimM = Mathf.Clamp(finalVisualRootTrimM + requiredAdditionalTrim, 0f, maxTrim);
    }

    private void ApplyTerrainStartTrimIfNeeded()
    {
        // Reset so a skipped trim reports 0.
        _terrainStartTrimAppliedM = 0f;

        if (useSingleRootHeightCorrection)
        {
            return;
        }

        if (!autoTrimModelToTerrainAtStart || modelPivot == null || !HasReplay)
        {
            return;
        }

        float measuredClearance;
        if (!TryMeasureGroundClearance(out measuredClearance) || !IsFinite(measuredClearance))
        {
            return;
        }

        // Only lifts; a positive gap is left as is.
        float deltaM = Mathf.Max(0f, modelBottomClearanceM) - measuredClearance;
        if (!IsFinite(deltaM) || deltaM <= 0.001f)
        {
            return;
        }

        // E.g. clearance target 0.05 and measured -2 give 2.05, within the 20 m default cap.
        deltaM = Mathf.Clamp(deltaM, 0f, Mathf.Max(0.5f, maxStartTerrainTrimM));
        Vector3 pos = modelPivot.localPosition;
        pos.y += deltaM;
        // Unlike the start normalization, this moves the pivot, not the root.
        modelPivot.localPosition = pos;
        _terrainStartTrimAppliedM = deltaM;
    }

    /// <summary>
    /// Adds the trim to the root after the pose is set, so it must run after each position update
    /// in the rebuild.
    /// </summary>
    private void UpdateAndApplyRuntimeVisualTrim(bool snap)
    {
        if (useSingleRootHeightCorrection)
        {
            _runtimeVisualTrimM = 0f;
            return;
        }

        if (!useRuntimeVisualTrim || modelPivot == null || !HasReplay)
        {
            _runtimeVisualTrimM = 0f;
            return;
        }

        float measuredClearance;
        if (TryMeasureGroundClearance(out measuredClearance) && IsFinite(measuredClearance))
        {
            float targetClearance = Mathf.Max(0f, runtimeVisualTargetClearanceM);
            // The pose was just set without the trim, so the measurement leaves it out and the trim
            // is the whole gap to the target; e.g. target 0.2, measured -0.5 gives 0.7.
            float desiredTrim = targetClearance - measuredClearance;
            desiredTrim = Mathf.Clamp(desiredTrim, 0f, Mathf.Max(0.5f, runtimeVisualTrimMaxM));

            // Snapping jumps to the target; otherwise the trim approaches it at the responsiveness
            // rate, about 12.5 % per frame at 8 and 60 fps.
            if (snap)
            {
                _runtimeVisualTrimM = desiredTrim;
            }
            else
            {
                float rate = Mathf.Max(0.25f, runtimeVisualTrimResponsiveness);
                float t = 1f - Mathf.Exp(-rate * Time.deltaTime);
                _runtimeVisualTrimM = Mathf.Lerp(_runtimeVisualTrimM, desiredTrim, t);
            }
        }

        // When the measurement fails, the previous trim is still applied.
        if (Mathf.Abs(_runtimeVisualTrimM) > 0.0001f)
        {
            Vector3 pos = transform.localPosition;
            pos.y += _runtimeVisualTrimM;
            transform.localPosition = pos;
        }
    }

    public float GetCurrentGroundClearanceDebug()
    {
        // NaN when there is no replay or no terrain hit.
        if (!HasReplay)
        {
            return float.NaN;
        }

        float clearance;
        if (TryMeasureGroundClearance(out clearance) && IsFinite(clearance))
        {
            return clearance;
        }
        return float.NaN;
    }

    /// <summary>
    /// Takes enabled renderers on active objects; falls back to pivot height when none has
    /// finite bounds.
    /// </summary>
    private float GetModelBottomWorldY()
    {
        if (modelPivot == null)
        {
            return transform.position.y;
        }

        Renderer[] renderers = modelPivot.GetComponentsInChildren<Renderer>(true);
        if (renderers == null || renderers.Length == 0)
        {
            return modelPivot.position.y;
        }

        float minY = float.PositiveInfinity;
        bool hasAnyBounds = false;

        for (int i = 0; i < renderers.Length; i++)
        {
            Renderer r = renderers[i];
            if (r == null || !r.enabled || !r.gameObject.activeInHierarchy)
            {
                continue;
            }

            Bounds b = r.bounds;
            // Zero-size bounds are not skipped here, unlike in bottom alignment.
            if (!IsFiniteVector(b.min) || !IsFiniteVector(b.max))
            {
                continue;
            }

            minY = Mathf.Min(minY, b.min.y);
            hasAnyBounds = true;
        }

        if (!hasAnyBounds)
        {
            return modelPivot.position.y;
        }
        return minY;
    }

    /// <summary>
    /// NaN or infinity in any component fails.
    /// </summary>
    private static bool IsFiniteVector(Vector3 v)
    {
        return !float.IsNaN(v.x) && !float.IsNaN(v.y) && !float.IsNaN(v.z)
               && !float.IsInfinity(v.x) && !float.IsInfinity(v.y) && !float.IsInfinity(v.z);
    }

    /// <summary>
    /// Same check over all four quaternion components.
    /// </summary>
    private static bool IsFiniteQuaternion(Quaternion q)
    {
        return !float.IsNaN(q.x) && !float.IsNaN(q.y) && !float.IsNaN(q.z) && !float.IsNaN(q.w)
               && !float.IsInfinity(q.x) && !float.IsInfinity(q.y) && !float.IsInfinity(q.z) && !float.IsInfinity(q.w);
    }
}
