/*
 * Drives a replay camera in three modes: chase behind the replayed model, pilot at a cockpit point
 * on the model pivot, and ground from an anchor taken from the replay at its start or at its
 * current time. Each LateUpdate takes a smoothed heading from the replay player and computes a
 * desired position and focus for the active mode. It then eases position, focus, rotation and
 * field of view toward them. A second camera follows the chase targets and renders into a texture
 * for a picture-in-picture window in ground and pilot modes. Ground offsets, window visibility and
 * the pilot horizon flag are kept in PlayerPrefs, loaded in Awake and saved on each change. Hiding
 * the model in pilot view moves its renderers to layer 30, which the main camera's culling mask
 * drops and the inset camera keeps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

/// <summary>
/// Fields that set tuning and smoothing state are declared at the end of the class. Methods above
/// read them freely, so they are all set before Awake runs.
/// </summary>
public class CsvVisualizerFollowCamera : MonoBehaviour
{
    /// <summary>
    /// CycleViewMode steps through the int values 0, 1 and 2 and wraps with modulo 3, so adding a
    /// mode also means changing that modulus.
    /// </summary>
    public enum CameraViewMode { Chase, Pilot, Ground }

    [Header("References")]
    public CsvVisualizerReplayPlayer target;
    /// <summary>
    /// Looked up with FindAnyObjectByType whenever it is still null. It supplies the pilot camera
    /// offsets and the model instance that pilot view hides.
    /// </summary>
    public CsvVisualizerReplayModelSelector modelSelector;
    public CameraViewMode startViewMode = CameraViewMode.Chase;
    /// <summary>
    /// Serialized so it shows in the inspector, but Awake overwrites it with startViewMode.
    /// </summary>
    [SerializeField] private CameraViewMode currentViewMode = CameraViewMode.Chase;

    /// <summary>
    /// Cleared by ResetSmoothingState. While false and snapOnStart is set, the next LateUpdate
    /// places the camera directly instead of easing it, and BuildPilotViewRotation also snaps.
    /// </summary>
    private bool _initialized;
    /// <summary>
    /// Set by InitializeGroundAnchor. Cleared when anchor settings change or when there is no
    /// replay, so the anchor is rebuilt lazily.
    /// </summary>
    private bool _groundAnchorInitialized;
    private Camera _attachedCamera;
    /// <summary>
    /// The default field of view is captured once, the first time a camera is found. From then on
    /// it is the base FOV that zoom returns to.
    /// </summary>
    private bool _defaultFieldOfViewInitialized;
    private float _fieldOfViewVelocity;
    /// <summary>
    /// Each mode's manual zoom stays unused until the first wheel step in that mode. Until then the
    /// FOV follows the base value, or ground auto zoom.
    /// </summary>
    private bool _manualChaseZoomInitialized;
    private bool _manualGroundZoomInitialized;
    private Camera _pictureInPictureCamera;
    private RenderTexture _pictureInPictureTexture;
    private bool _pictureInPictureWindowVisible;
    /// <summary>
    /// False makes the next inset update jump straight to the chase pose instead of easing from
    /// wherever the inset camera was left.
    /// </summary>
    private bool _pictureInPictureInitialized;
    /// <summary>
    /// The main camera's culling mask is captured once, so hiding the pilot model can always be
    /// undone from the same original value.
    /// </summary>
    private bool _mainCameraOriginalCullingMaskInitialized;
    private float _smoothedPilotRollDeg;
    private float _smoothedPilotPitchDeg;
    private GameObject _trackedModelInstance;
    private bool _pilotModelCurrentlyHidden;

    /// <summary>
    /// Each prefix gets a suffix such as ".side" or ".visible" to form the PlayerPrefs key.
    /// Renaming a prefix makes earlier saved values unreachable.
    /// </summary>
    private const string GroundPrefsPrefix = "CsvVisualizerReplay.GroundView";
    private const string PictureInPicturePrefsPrefix = "CsvVisualizerReplay.PictureInPicture";
    private const string PilotPrefsPrefix = "CsvVisualizerReplay.PilotView";
    /// <summary>
    /// Renderers moved to this layer drop out of the main camera's mask but stay in the inset
    /// camera's mask. The model then vanishes from the cockpit view while the inset still shows it.
    /// </summary>
    private const int HiddenFromMainCameraLayer = 30;

    public CameraViewMode CurrentViewMode => currentViewMode;
    public string CurrentViewModeLabel => GetViewModeLabel(currentViewMode);

    /// <summary>
    /// Raw current ground values, already clamped by the setters, for display or sliders.
    /// </summary>
    public float GroundSideOffset => groundAnchorSideOffset;
    public float GroundForwardOffset => groundAnchorForwardOffset;
    public float GroundAnchorHeightOffset => groundAnchorHeightOffset;
    public float GroundEyeHeight => groundEyeHeight;
    public float GroundLookUpOffset => groundLookUpOffset;
    public float GroundLookAhead => groundLookAhead;
    public float GroundCameraVerticalOffset => groundCameraVerticalOffset;
    /// <summary>
    /// Null until the inset camera is first built by EnsurePictureInPictureCamera; it is recreated
    /// when the configured size changes.
    /// </summary>
    public RenderTexture PictureInPictureTexture => _pictureInPictureTexture;
    public bool PictureInPictureWindowVisible => _pictureInPictureWindowVisible;
    public bool PilotHorizonEnabled => useAttitudeInPilotView;
    /// <summary>
    /// Chase mode never gets the inset, since the inset itself renders the chase view. A replay
    /// must also be loaded.
    /// </summary>
    public bool CanShowPictureInPicture =>
        enablePictureInPicture &&
        target != null &&
        target.HasReplay &&
        (currentViewMode == CameraViewMode.Ground || currentViewMode == CameraViewMode.Pilot);

    /// <summary>
    /// Each inspector range is reordered if given reversed. It is replaced by the fallback when it
    /// is non-finite or has zero width. Example: (150, -150) becomes (-150, 150), and (5, 5)
    /// becomes (-150, 150).
    /// </summary>
    public Vector2 GroundSideOffsetRange => NormalizeRange(groundSideOffsetRange, -150f, 150f);
    public Vector2 GroundForwardOffsetRange => NormalizeRange(groundForwardOffsetRange, -150f, 150f);
    public Vector2 GroundAnchorHeightOffsetRange => NormalizeRange(groundAnchorHeightOffsetRange, -250f, 250f);
    public Vector2 GroundEyeHeightRange => NormalizeRange(groundEyeHeightRange, 0.1f, 35f);
    public Vector2 GroundLookUpOffsetRange => NormalizeRange(groundLookUpOffsetRange, -120f, 120f);
    public Vector2 GroundLookAheadRange => NormalizeRange(groundLookAheadRange, -150f, 150f);
    public Vector2 GroundCameraVerticalOffsetRange => NormalizeRange(groundCameraVerticalOffsetRange, -180f, 180f);

    /// <summary>
    /// CacheGroundDefaults must run before LoadGroundViewOffsets. That way ResetGroundViewOffsets
    /// returns to the inspector values rather than to saved ones. The vertical range checks in the
    /// loaders fall back to the base ranges if no replay is loaded yet.
    /// </summary>
    private void Awake()
    {
        currentViewMode = startViewMode;
        CacheGroundDefaults();
        LoadGroundViewOffsets();
        LoadPictureInPictureState();
        LoadPilotViewSettings();
        TryFindModelSelector();
        CacheAttachedCamera();
        EnsureRuntimeUiBootstrap();
    }

    /// <summary>
    /// Picks the host object in this order: its own Camera, else Camera.main, else this object.
    /// Each companion component is added only if missing, and only null references are filled, so
    /// inspector wiring is kept. Because this also runs every LateUpdate, a target assigned later
    /// still reaches the HUD, controls and cockpit.
    /// </summary>
    private void EnsureRuntimeUiBootstrap()
    {
        Camera cam = GetComponent<Camera>();
        if (cam == null && Camera.main != null)
        {
            cam = Camera.main;
        }

        GameObject root = cam != null ? cam.gameObject : gameObject;
        if (root == null)
        {
            return;
        }

        CsvVisualizerReplayHud hud = root.GetComponent<CsvVisualizerReplayHud>();
        if (hud == null)
        {
            hud = root.AddComponent<CsvVisualizerReplayHud>();
        }

        if (hud != null)
        {
            // The player reference is copied only when the HUD has none and this rig has a target.
            // It may therefore stay null for a few frames until target is set.
            if (hud.player == null && target != null)
            {
                hud.player = target;
            }

            if (hud.cameraRig == null)
            {
                hud.cameraRig = this;
            }
        }

        CsvVisualizerPlayerControls controls = root.GetComponent<CsvVisualizerPlayerControls>();
        if (controls == null)
        {
            controls = root.AddComponent<CsvVisualizerPlayerControls>();
        }

        if (controls != null && controls.player == null && target != null)
        {
            controls.player = target;
        }

        CsvVisualizerPilotCockpit cockpit = root.GetComponent<CsvVisualizerPilotCockpit>();
        if (cockpit == null)
        {
            cockpit = root.AddComponent<CsvVisualizerPilotCockpit>();
        }

        if (cockpit != null)
        {
            if (cockpit.player == null && target != null)
            {
                cockpit.player = target;
            }

            if (cockpit.cameraRig == null)
            {
                cockpit.cameraRig = this;
            }

            // The cockpit receives the same HUD instance that was just found or added on the host
            // object.
            if (cockpit.hud == null)
            {
                cockpit.hud = hud;
            }
        }
    }

    /// <summary>
    /// Re-selecting the current mode returns early, so it does not restart smoothing. Entering
    /// ground mode rebuilds the anchor by force, so it reflects the replay at that moment when not
    /// anchored to the flight start. The reset then makes the next frame snap when snapOnStart is
    /// set.
    /// </summary>
    public void SetViewMode(CameraViewMode mode)
    {
        if (currentViewMode == mode)
        {
            return;
        }

        currentViewMode = mode;
        if (currentViewMode == CameraViewMode.Ground)
        {
            ApplyDynamicGroundVerticalConstraints();
            InitializeGroundAnchor(true);
        }
        // Shows or hides the inset camera object, because CanShowPictureInPicture depends on the
        // new mode.
        UpdatePictureInPictureCameraState();
        ResetSmoothingState();
    }

    public void CycleViewMode()
    {
        // Chase (0) goes to Pilot (1), Pilot goes to Ground (2), and Ground wraps back to Chase.
        int next = ((int)currentViewMode + 1) % 3;
        SetViewMode((CameraViewMode)next);
    }

    public string[] GetViewModeLabels()
    {
        return new[]
        {
            GetViewModeLabel(CameraViewMode.Chase),
            GetViewModeLabel(CameraViewMode.Pilot),
            GetViewModeLabel(CameraViewMode.Ground)
        };
    }

    /// <summary>
    /// Returns the German display label. Any value other than Pilot or Ground falls through to the
    /// chase label.
    /// </summary>
    public string GetViewModeLabel(CameraViewMode mode)
    {
        switch (mode)
        {
            case CameraViewMode.Pilot:
                return "Pilotensicht";
            case CameraViewMode.Ground:
                return "Bodensicht";
            default:
                return "Verfolgung";
        }
    }

    /// <summary>
    /// Matches by substring after trimming and lowercasing, accepting German or English keywords.
    /// Order matters: "pilot" is tested first, so a label containing both "pilot" and "ground"
    /// picks Pilot. Returns true even when the mode was already active. Returns false, leaving the
    /// mode unchanged, when nothing matches.
    /// </summary>
    public bool SetViewModeFromLabel(string label)
    {
        if (string.IsNullOrWhiteSpace(label))
        {
            return false;
        }

        string normalized = label.Trim().ToLowerInvariant();
        if (normalized.Contains("pilot"))
        {
            SetViewMode(CameraViewMode.Pilot);
            return true;
        }

        if (normalized.Contains("boden") || normalized.Contains("ground"))
        {
            SetViewMode(CameraViewMode.Ground);
            return true;
        }

        if (normalized.Contains("verfolg") || normalized.Contains("chase") || normalized.Contains("follow"))
        {
            SetViewMode(CameraViewMode.Chase);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Saves the flag immediately and resets smoothing. The next pilot frame then starts from a
    /// fresh rotation instead of blending from the other style.
    /// </summary>
    public void SetPilotHorizonEnabled(bool enabled)
    {
        if (useAttitudeInPilotView == enabled)
        {
            return;
        }

        useAttitudeInPilotView = enabled;
        SavePilotViewSettings();
        ResetSmoothingState();
    }

    public void TogglePilotHorizonEnabled()
    {
        SetPilotHorizonEnabled(!useAttitudeInPilotView);
    }

    /// <summary>
    /// Runs after every Update in the frame. It first refreshes the selector, model visibility,
    /// camera cache and component wiring, then places the camera, and finally updates FOV and the
    /// inset.
    /// </summary>
    private void LateUpdate()
    {
        TryFindModelSelector();
        UpdatePilotModelVisibility();
        CacheAttachedCamera();
        EnsureRuntimeUiBootstrap();

        if (target == null || !target.HasReplay)
        {
            // Without a replay the FOV still eases toward its base. hasTarget false keeps ground
            // auto zoom from using a meaningless focus point.
            UpdateFieldOfView(Vector3.zero, false);
            return;
        }

        // Wheel input is read before the pose, so this frame's FOV update already uses the new
        // manual zoom value.
        HandleWheelZoomInput();

        if (currentViewMode == CameraViewMode.Ground)
        {
            // Non-forced: it builds the anchor only if a settings change cleared it or the replay
            // was loaded after ground mode was chosen.
            InitializeGroundAnchor(false);
        }

        Vector3 targetPos = target.CurrentPosition;
        // The heading is flattened for the chase offset. Straight-up motion projects to almost
        // zero, so the camera's own flattened forward and then world forward serve as fallbacks.
        Vector3 motionForward = ResolveMotionForward();
        Vector3 planarForward = Vector3.ProjectOnPlane(motionForward, Vector3.up);

        if (!IsFinite(planarForward) || planarForward.sqrMagnitude < 0.0001f)
        {
            planarForward = Vector3.ProjectOnPlane(transform.forward, Vector3.up);
        }
        if (!IsFinite(planarForward) || planarForward.sqrMagnitude < 0.0001f)
        {
            planarForward = Vector3.forward;
        }

        planarForward.Normalize();

        // Exponential smoothing, 1 - e^(-k·dt), gives the same speed at any frame rate. With k =
        // 2.8: at 60 fps t ≈ 0.046 per frame, at 30 fps t ≈ 0.089, and both cover the same
        // fraction per second.
        float followT = 1f - Mathf.Exp(-planarForwardSmooth * Time.deltaTime);
        _smoothedPlanarForward = SafeSlerpDirection(_smoothedPlanarForward, planarForward, followT);

        // Pilot view looks along the model pivot's nose. The other modes use the motion direction.
        Vector3 lookForward = motionForward;
        if (currentViewMode == CameraViewMode.Pilot && target.modelPivot != null)
        {
            lookForward = target.modelPivot.forward;
        }

        // Only lookPitchInfluence of the way from the level heading toward the true look direction
        // (0.18 by default) is kept, so the chase focus tilts slightly with climbs and dives. A
        // degenerate slerp falls back to the level heading.
        Vector3 lookBlend = Vector3.Slerp(_smoothedPlanarForward, lookForward, Mathf.Clamp01(lookPitchInfluence));
        if (!IsFinite(lookBlend) || lookBlend.sqrMagnitude < 0.0001f)
        {
            lookBlend = _smoothedPlanarForward;
        }
        lookBlend.Normalize();

        float lookT = 1f - Mathf.Exp(-lookForwardSmooth * Time.deltaTime);
        _smoothedLookForward = SafeSlerpDirection(_smoothedLookForward, lookBlend, lookT);

        Vector3 desiredPos;
        Vector3 desiredFocus;
        Vector3 chasePos;
        Vector3 chaseFocus;

        // The model pivot is preferred, since it carries the model's attitude. The player's own
        // transform is the fallback.
        Transform referenceTransform = target != null && target.modelPivot != null ? target.modelPivot : (target != null ? target.transform : null);

        // Computed in every mode, because the inset camera always follows the chase pose.
        ComputeChaseViewTargets(targetPos, _smoothedPlanarForward, _smoothedLookForward, out chasePos, out chaseFocus);

        float usedBank = bankInfluence;

        switch (currentViewMode)
        {
            case CameraViewMode.Pilot:
            {
                Vector3 pilotOffsetLocal = GetPilotLocalOffset();
                Vector3 pilotLookLocal = GetPilotLookLocalOffset();
                // The cockpit offset is in the pivot's local space, so the camera rides with the
                // pivot's rotation as well as its position.
                desiredPos = referenceTransform != null ? referenceTransform.TransformPoint(pilotOffsetLocal) : transform.position;
                // With no reference transform, the focus falls back to a point at least 1 m ahead
                // along the camera's current forward.
                desiredFocus = referenceTransform != null ? referenceTransform.TransformPoint(pilotLookLocal) : transform.position + transform.forward * Mathf.Max(1f, pilotLookAhead);
                usedBank = useAttitudeInPilotView ? 0f : pilotBankInfluence;
                break;
            }

            case CameraViewMode.Ground:
            {
                if (!_groundAnchorInitialized)
                {
                    InitializeGroundAnchor(true);
                }

                // The camera height is the anchor height plus eye height plus the extra vertical
                // offset. Example: anchor y 100, eye 1.9 and vertical 0 give a camera y of 101.9.
                desiredPos = _groundAnchorInitialized
                    ? _groundAnchorPosition + Vector3.up * (groundEyeHeight + groundCameraVerticalOffset)
                    : transform.position;
                desiredPos = ClampGroundViewPositionToReplayZero(desiredPos);

                // The focus is the model, shifted along the anchor's fixed heading rather than the
                // model's current heading, and raised by the look-up offset.
                desiredFocus = targetPos
                               + _groundAnchorLookForward * groundLookAhead
                               + Vector3.up * groundLookUpOffset;
                break;
            }

            default:
                desiredPos = chasePos;
                desiredFocus = chaseFocus;
                break;
        }

        if (currentViewMode == CameraViewMode.Ground)
        {
            // Passing the same point twice skips the chase-only minimum-height rule, so this only
            // lifts the ground camera above the sampled terrain plus clearance.
            desiredPos = RaiseAboveTerrain(desiredPos, desiredPos);
            desiredPos = ClampGroundViewPositionToReplayZero(desiredPos);
        }

        // The && binds tighter than the ||. The camera snaps either once after a reset when
        // snapOnStart is set, or on every pilot frame when snapPilotViewToCockpit is set. The
        // second case keeps the cockpit camera exactly on its point at any speed.
        if (!_initialized && snapOnStart || (currentViewMode == CameraViewMode.Pilot && snapPilotViewToCockpit))
        {
            transform.position = desiredPos;
            _smoothedFocus = desiredFocus;

            // Pilot snapping passes snap true, which also resets the pilot attitude smoothing to
            // the target rotation.
            Quaternion snapRotation = currentViewMode == CameraViewMode.Pilot
                ? BuildPilotViewRotation(referenceTransform, transform.position, _smoothedFocus, true)
                : BuildLookRotation(transform.position, _smoothedFocus, target.CurrentPoint != null ? target.CurrentPoint.rollDeg : 0f, usedBank);
            // A non-finite rotation is discarded and the previous rotation kept.
            if (IsFinite(snapRotation))
            {
                transform.rotation = snapRotation;
            }

            // Even on a snap frame the FOV and inset must still update before the early return.
            _initialized = true;
            UpdateFieldOfView(_smoothedFocus, true);
            UpdatePictureInPictureCamera(chasePos, chaseFocus, targetPos);
            return;
        }

        _initialized = true;

        // SmoothDamp with positionSmoothTime, about 0.55 s to close most of the gap. The velocity
        // persists across frames until ResetSmoothingState zeroes it.
        Vector3 smoothedPos = Vector3.SmoothDamp(transform.position, desiredPos, ref _positionVelocity, positionSmoothTime);
        // The smoothed path can pass lower than either endpoint. So chase is raised above terrain
        // again relative to the model, ground is clamped to the replay zero, and pilot is left as
        // is.
        transform.position = currentViewMode == CameraViewMode.Chase ? RaiseAboveTerrain(smoothedPos, targetPos)
            : (currentViewMode == CameraViewMode.Ground ? ClampGroundViewPositionToReplayZero(smoothedPos) : smoothedPos);

        _smoothedFocus = Vector3.SmoothDamp(_smoothedFocus, desiredFocus, ref _focusVelocity, focusSmoothTime);

        Quaternion targetRot = currentViewMode == CameraViewMode.Pilot
            ? BuildPilotViewRotation(referenceTransform, transform.position, _smoothedFocus, false)
            : BuildLookRotation(transform.position, _smoothedFocus, target.CurrentPoint != null ? target.CurrentPoint.rollDeg : 0f, usedBank);
        if (IsFinite(targetRot))
        {
            // Same frame-rate-independent factor as the heading. With rotationSmooth 4 at 60 fps,
            // t ≈ 0.065 per frame.
            float rotT = 1f - Mathf.Exp(-rotationSmooth * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, rotT);
        }
        UpdateFieldOfView(_smoothedFocus, true);
        UpdatePictureInPictureCamera(chasePos, chaseFocus, targetPos);
    }

    /// <summary>
    /// Places the chase camera behind along the flattened heading, above, and to the right.
    /// Example: model at (0,100,0) heading +Z with defaults 14/4.5/3.5 gives (3.5,104.5,-14), and
    /// focus (0,101.4,7) from lookAhead 7 and focusUpOffset 1.4.
    /// </summary>
    private void ComputeChaseViewTargets(Vector3 targetPos, Vector3 planarForward, Vector3 lookForward, out Vector3 desiredPos, out Vector3 desiredFocus)
    {
        Vector3 followForward = planarForward;
        if (!IsFinite(followForward) || followForward.sqrMagnitude < 0.0001f)
        {
            followForward = Vector3.forward;
        }
        followForward.Normalize();

        Vector3 focusForward = lookForward;
        if (!IsFinite(focusForward) || focusForward.sqrMagnitude < 0.0001f)
        {
            focusForward = followForward;
        }
        focusForward.Normalize();

        // Cross(up, forward) is the horizontal right axis, so a positive sideOffset sits to the
        // right of the flight path.
        Vector3 rightAxis = Vector3.Cross(Vector3.up, followForward);
        if (!IsFinite(rightAxis) || rightAxis.sqrMagnitude < 0.0001f)
        {
            rightAxis = Vector3.right;
        }
        rightAxis.Normalize();

        desiredPos = targetPos
                     - followForward * backDistance
                     + Vector3.up * upDistance
                     + rightAxis * sideOffset;

        // Applies even with avoidTerrain off, unlike the terrain lift. With defaults the camera
        // never drops below the model's y plus 2.5.
        float minCameraY = targetPos.y + minCameraHeightAboveTarget;
        if (desiredPos.y < minCameraY)
        {
            desiredPos.y = minCameraY;
        }

        desiredPos = RaiseAboveTerrain(desiredPos, targetPos);

        desiredFocus = targetPos
                       + focusForward * lookAhead
                       + Vector3.up * focusUpOffset;
    }

    /// <summary>
    /// Saves on every call, even if the value is unchanged. The inset camera itself is only created
    /// on the next LateUpdate that can show it.
    /// </summary>
    public void SetPictureInPictureWindowVisible(bool visible)
    {
        _pictureInPictureWindowVisible = visible;
        SavePictureInPictureState();
        UpdatePictureInPictureCameraState();
    }

    public void TogglePictureInPictureWindowVisible()
    {
        SetPictureInPictureWindowVisible(!_pictureInPictureWindowVisible);
    }

    private void LoadPictureInPictureState()
    {
        // Stored as 0 or 1. A missing key falls back to showPictureInPictureByDefault.
        _pictureInPictureWindowVisible = PlayerPrefs.GetInt(PictureInPicturePrefsPrefix + ".visible", showPictureInPictureByDefault ? 1 : 0) != 0;
    }

    private void SavePictureInPictureState()
    {
        PlayerPrefs.SetInt(PictureInPicturePrefsPrefix + ".visible", _pictureInPictureWindowVisible ? 1 : 0);
        PlayerPrefs.Save();
    }

    private void LoadPilotViewSettings()
    {
        // Falls back to the inspector value. Once saved, the stored flag overrides the inspector
        // on every start.
        useAttitudeInPilotView = PlayerPrefs.GetInt(PilotPrefsPrefix + ".movingHorizon", useAttitudeInPilotView ? 1 : 0) != 0;
    }

    private void SavePilotViewSettings()
    {
        PlayerPrefs.SetInt(PilotPrefsPrefix + ".movingHorizon", useAttitudeInPilotView ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The camera is created once, unparented so it is not carried by this rig. Its Camera
    /// component stays disabled, so it renders only through the explicit Render call in
    /// UpdatePictureInPictureCamera.
    /// </summary>
    private void EnsurePictureInPictureCamera()
    {
        if (_pictureInPictureCamera == null)
        {
            GameObject go = new GameObject("ReplayPictureInPictureCamera");
            go.transform.SetParent(null, false);
            _pictureInPictureCamera = go.AddComponent<Camera>();
            _pictureInPictureCamera.enabled = false;
            _pictureInPictureCamera.depth = pictureInPictureDepth;
            _pictureInPictureCamera.nearClipPlane = Mathf.Max(0.01f, pictureInPictureNearClip);
            _pictureInPictureCamera.farClipPlane = Mathf.Max(1000f, pictureInPictureFarClip);
            _pictureInPictureCamera.clearFlags = CameraClearFlags.Skybox;
            _pictureInPictureCamera.allowHDR = true;
            _pictureInPictureCamera.allowMSAA = true;

            // An assigned listener is disabled. Otherwise a listener is added to the new object
            // and disabled.
            if (pictureInPictureAudioListener != null)
            {
                pictureInPictureAudioListener.enabled = false;
            }
            else
            {
                AudioListener listener = go.GetComponent<AudioListener>();
                if (listener == null) listener = go.AddComponent<AudioListener>();
                listener.enabled = false;
            }
        }

        // The texture is rebuilt when missing or when the configured size changes, with a minimum
        // of 256×144. For example, a setting of (100,100) yields a 256×144 texture. The old
        // texture is released and destroyed first.
        if (_pictureInPictureTexture == null ||
            _pictureInPictureTexture.width != Mathf.Max(256, pictureInPictureTextureSize.x) ||
            _pictureInPictureTexture.height != Mathf.Max(144, pictureInPictureTextureSize.y))
        {
            if (_pictureInPictureTexture != null)
            {
                _pictureInPictureTexture.Release();
                Destroy(_pictureInPictureTexture);
            }

            // 24-bit depth buffer, ARGB32 colour.
            _pictureInPictureTexture = new RenderTexture(
                Mathf.Max(256, pictureInPictureTextureSize.x),
                Mathf.Max(144, pictureInPictureTextureSize.y),
                24,
                RenderTextureFormat.ARGB32)
            {
                name = "ReplayPictureInPictureRT"
            };
            _pictureInPictureTexture.Create();
        }

        // Reassigned every call, since the texture may just have been replaced.
        _pictureInPictureCamera.targetTexture = _pictureInPictureTexture;
        UpdatePictureInPictureCameraState();
    }

    /// <summary>
    /// Only the GameObject's active state is toggled; the Camera component stays disabled.
    /// Deactivation clears the init flag, so the inset snaps to the chase pose when shown again.
    /// </summary>
    private void UpdatePictureInPictureCameraState()
    {
        if (_pictureInPictureCamera == null)
        {
            return;
        }

        bool active = CanShowPictureInPicture && _pictureInPictureWindowVisible;
        _pictureInPictureCamera.enabled = false;
        if (_pictureInPictureCamera.gameObject.activeSelf != active)
        {
            _pictureInPictureCamera.gameObject.SetActive(active);
        }

        if (!active)
        {
            _pictureInPictureInitialized = false;
        }
    }

	    /// <summary>
	    /// Follows the same chase position and focus as the main chase view but with its own
	    /// velocities. The smoothing time is 1/pictureInPictureSmooth: 5.5 gives about 0.18 s.
	    /// </summary>
	    private void UpdatePictureInPictureCamera(Vector3 chasePos, Vector3 chaseFocus, Vector3 targetPos)
	    {
	        if (!CanShowPictureInPicture || !_pictureInPictureWindowVisible)
	        {
	            UpdatePictureInPictureCameraState();
	            return;
	        }

	        EnsurePictureInPictureCamera();
	        if (_pictureInPictureCamera == null)
	        {
	            return;
	        }

	        // Wichtig: Die Mini-Kamera muss exakt mitziehen wie die Haupt-Chase-Kamera.
	        if (_attachedCamera != null)
	        {
	            // Camera settings are copied every frame, so main-camera zoom and clear settings
	            // show in the inset too.
	            _pictureInPictureCamera.fieldOfView = _attachedCamera.fieldOfView;
	            _pictureInPictureCamera.clearFlags = _attachedCamera.clearFlags;
	            _pictureInPictureCamera.backgroundColor = _attachedCamera.backgroundColor;
	            _pictureInPictureCamera.orthographic = _attachedCamera.orthographic;
	            _pictureInPictureCamera.orthographicSize = _attachedCamera.orthographicSize;
	            _pictureInPictureCamera.allowHDR = _attachedCamera.allowHDR;
	            _pictureInPictureCamera.allowMSAA = _attachedCamera.allowMSAA;
	            // Adds layer 30 so the model hidden from the cockpit view still appears in the
	            // inset. Without a main camera every layer is drawn.
	            _pictureInPictureCamera.cullingMask = _attachedCamera.cullingMask | (1 << HiddenFromMainCameraLayer);
	        }
	        else
	        {
	            _pictureInPictureCamera.cullingMask = -1;
	        }

	        // The floor of 0.01 avoids dividing by zero; at that floor the smoothing time would be
	        // 100 s.
	        float smooth = Mathf.Max(0.01f, pictureInPictureSmooth);
	        bool snap = !_pictureInPictureInitialized;

	        if (snap)
	        {
	            _pictureInPictureCamera.transform.position = chasePos;
	            _pictureInPictureSmoothedFocus = chaseFocus;
	            _pictureInPictureInitialized = true;
	        }
	        else
	        {
	            _pictureInPictureCamera.transform.position = Vector3.SmoothDamp(
	                _pictureInPictureCamera.transform.position,
	                chasePos,
	                ref _pictureInPicturePositionVelocity,
	                1f / smooth
	            );

	            _pictureInPictureSmoothedFocus = Vector3.SmoothDamp(
	                _pictureInPictureSmoothedFocus,
	                chaseFocus,
	                ref _pictureInPictureFocusVelocity,
	                1f / smooth
	            );
	        }

	        // Uses bankInfluence, the same bank factor as the main chase rotation.
	        Quaternion targetRot = BuildLookRotation(
	            _pictureInPictureCamera.transform.position,
	            _pictureInPictureSmoothedFocus,
	            target != null && target.CurrentPoint != null ? target.CurrentPoint.rollDeg : 0f,
	            bankInfluence
	        );

	        if (IsFinite(targetRot))
	        {
	            // On a snap frame t is 1, so the rotation jumps to the target together with the
	            // position.
	            float rotT = snap ? 1f : (1f - Mathf.Exp(-smooth * Time.deltaTime));
	            _pictureInPictureCamera.transform.rotation = Quaternion.Slerp(
	                _pictureInPictureCamera.transform.rotation,
	                targetRot,
	                rotT
	            );
	        }

	        // Kept disabled so Unity never renders it on its own, but its object must be active
	        // for the manual Render.
	        _pictureInPictureCamera.enabled = false;
	        if (!_pictureInPictureCamera.gameObject.activeSelf)
	        {
	            _pictureInPictureCamera.gameObject.SetActive(true);
	        }

	        if (_pictureInPictureCamera.targetTexture != null)
	        {
	            // A render texture can lose its contents. It is recreated here before drawing.
	            if (!_pictureInPictureCamera.targetTexture.IsCreated())
	            {
	                _pictureInPictureCamera.targetTexture.Create();
	            }

	            // Draws exactly one frame into the texture for each LateUpdate in which the inset
	            // is visible.
	            _pictureInPictureCamera.Render();
	        }
	    }

    /// <summary>
    /// Captures the inspector values. ResetGroundViewOffsets returns to these, not to PlayerPrefs.
    /// </summary>
    private void CacheGroundDefaults()
    {
        _defaultGroundAnchorSideOffset = groundAnchorSideOffset;
        _defaultGroundAnchorForwardOffset = groundAnchorForwardOffset;
        _defaultGroundAnchorHeightOffset = groundAnchorHeightOffset;
        _defaultGroundEyeHeight = groundEyeHeight;
        _defaultGroundLookUpOffset = groundLookUpOffset;
        _defaultGroundLookAhead = groundLookAhead;
        _defaultGroundCameraVerticalOffset = groundCameraVerticalOffset;
    }

    /// <summary>
    /// Relative adjustment that goes through the clamping setter. A delta past the range edge lands
    /// on the edge.
    /// </summary>
    public void AdjustGroundSideOffset(float delta)
    {
        SetGroundSideOffset(groundAnchorSideOffset + delta);
    }

    public void AdjustGroundForwardOffset(float delta)
    {
        SetGroundForwardOffset(groundAnchorForwardOffset + delta);
    }

    public void AdjustGroundAnchorHeightOffset(float delta)
    {
        SetGroundAnchorHeightOffset(groundAnchorHeightOffset + delta);
    }

    public void AdjustGroundEyeHeight(float delta)
    {
        SetGroundEyeHeight(groundEyeHeight + delta);
    }

    public void AdjustGroundLookUpOffset(float delta)
    {
        SetGroundLookUpOffset(groundLookUpOffset + delta);
    }

    public void AdjustGroundLookAhead(float delta)
    {
        SetGroundLookAhead(groundLookAhead + delta);
    }

    public void AdjustGroundCameraVerticalOffset(float delta)
    {
        SetGroundCameraVerticalOffset(groundCameraVerticalOffset + delta);
    }

    /// <summary>
    /// Anchor setters such as this one rebuild the ground anchor. Camera setters further down only
    /// recheck constraints and save.
    /// </summary>
    public void SetGroundSideOffset(float value)
    {
        groundAnchorSideOffset = ClampToRange(value, GroundSideOffsetRange);
        NotifyGroundAnchorSettingsChanged();
    }

    public void SetGroundForwardOffset(float value)
    {
        groundAnchorForwardOffset = ClampToRange(value, GroundForwardOffsetRange);
        NotifyGroundAnchorSettingsChanged();
    }

    public void SetGroundAnchorHeightOffset(float value)
    {
        // Uses the effective range, whose minimum depends on the eye height and vertical offset,
        // so the camera cannot sink below the replay zero.
        groundAnchorHeightOffset = ClampToRange(value, GetEffectiveGroundAnchorHeightOffsetRange());
        NotifyGroundAnchorSettingsChanged();
    }

    public void SetGroundEyeHeight(float value)
    {
        groundEyeHeight = ClampToRange(value, GetEffectiveGroundEyeHeightRange());
        NotifyGroundCameraSettingsChanged();
    }

    public void SetGroundLookUpOffset(float value)
    {
        groundLookUpOffset = ClampToRange(value, GroundLookUpOffsetRange);
        NotifyGroundCameraSettingsChanged();
    }

    public void SetGroundLookAhead(float value)
    {
        groundLookAhead = ClampToRange(value, GroundLookAheadRange);
        NotifyGroundCameraSettingsChanged();
    }

    public void SetGroundCameraVerticalOffset(float value)
    {
        groundCameraVerticalOffset = ClampToRange(value, GetEffectiveGroundCameraVerticalOffsetRange());
        NotifyGroundCameraSettingsChanged();
    }

    /// <summary>
    /// Maps a 0..1 slider value onto the range. Example: range (-150,150) and 0.25 give -75.
    /// </summary>
    public void SetGroundSideOffsetNormalized(float normalized)
    {
        SetGroundSideOffset(Mathf.Lerp(GroundSideOffsetRange.x, GroundSideOffsetRange.y, Mathf.Clamp01(normalized)));
    }

    public void SetGroundForwardOffsetNormalized(float normalized)
    {
        SetGroundForwardOffset(Mathf.Lerp(GroundForwardOffsetRange.x, GroundForwardOffsetRange.y, Mathf.Clamp01(normalized)));
    }

    /// <summary>
    /// The slider spans the base range, while the setter clamps to the effective range. The low end
    /// of the slider can therefore land on a higher minimum.
    /// </summary>
    public void SetGroundAnchorHeightOffsetNormalized(float normalized)
    {
        SetGroundAnchorHeightOffset(Mathf.Lerp(GroundAnchorHeightOffsetRange.x, GroundAnchorHeightOffsetRange.y, Mathf.Clamp01(normalized)));
    }

    public void SetGroundEyeHeightNormalized(float normalized)
    {
        SetGroundEyeHeight(Mathf.Lerp(GroundEyeHeightRange.x, GroundEyeHeightRange.y, Mathf.Clamp01(normalized)));
    }

    public void SetGroundLookUpOffsetNormalized(float normalized)
    {
        SetGroundLookUpOffset(Mathf.Lerp(GroundLookUpOffsetRange.x, GroundLookUpOffsetRange.y, Mathf.Clamp01(normalized)));
    }

    public void SetGroundLookAheadNormalized(float normalized)
    {
        SetGroundLookAhead(Mathf.Lerp(GroundLookAheadRange.x, GroundLookAheadRange.y, Mathf.Clamp01(normalized)));
    }

    public void SetGroundCameraVerticalOffsetNormalized(float normalized)
    {
        SetGroundCameraVerticalOffset(Mathf.Lerp(GroundCameraVerticalOffsetRange.x, GroundCameraVerticalOffsetRange.y, Mathf.Clamp01(normalized)));
    }

    /// <summary>
    /// Restores inspector defaults and then runs the anchor notification, which may still lift
    /// vertical values to satisfy the replay-zero minimum, saves them, and rebuilds the anchor.
    /// </summary>
    public void ResetGroundViewOffsets()
    {
        groundAnchorSideOffset = _defaultGroundAnchorSideOffset;
        groundAnchorForwardOffset = _defaultGroundAnchorForwardOffset;
        groundAnchorHeightOffset = _defaultGroundAnchorHeightOffset;
        groundEyeHeight = _defaultGroundEyeHeight;
        groundLookUpOffset = _defaultGroundLookUpOffset;
        groundLookAhead = _defaultGroundLookAhead;
        groundCameraVerticalOffset = _defaultGroundCameraVerticalOffset;
        NotifyGroundAnchorSettingsChanged();
    }

    /// <summary>
    /// German one-line summary in metres. Look-ahead is not part of it.
    /// </summary>
    public string GetGroundViewSettingsSummary()
    {
        return string.Format(
            "Seite {0:0.0} m | Vor/Zurück {1:0.0} m | Standort {2:0.0} m | Augenhöhe {3:0.0} m | Blickhöhe {4:0.0} m | Kamera {5:0.0} m",
            groundAnchorSideOffset,
            groundAnchorForwardOffset,
            groundAnchorHeightOffset,
            groundEyeHeight,
            groundLookUpOffset,
            groundCameraVerticalOffset
        );
    }

    /// <summary>
    /// Non-finite or zero-width ranges fall back. Reversed ranges are swapped, so callers can rely
    /// on x &lt;= y.
    /// </summary>
    private static Vector2 NormalizeRange(Vector2 range, float fallbackMin, float fallbackMax)
    {
        float min = range.x;
        float max = range.y;

        if (!float.IsFinite(min) || !float.IsFinite(max) || Mathf.Approximately(min, max))
        {
            return new Vector2(fallbackMin, fallbackMax);
        }

        if (min > max)
        {
            float tmp = min;
            min = max;
            max = tmp;
        }

        return new Vector2(min, max);
    }

    /// <summary>
    /// Assumes x &lt;= y, which NormalizeRange and BuildConstrainedRange guarantee.
    /// </summary>
    private static float ClampToRange(float value, Vector2 range)
    {
        return Mathf.Clamp(value, range.x, range.y);
    }

    /// <summary>
    /// Keeps the camera at or above the minimum Y: groundY + height + eye + vertical &gt;= minimum.
    /// Example: minimum 0.2, groundY -3, eye 1.9, vertical 0 give a lowest height offset of 0.2 + 3
    /// - 1.9 = 1.3.
    /// </summary>
    private Vector2 GetEffectiveGroundAnchorHeightOffsetRange()
    {
        Vector2 baseRange = GroundAnchorHeightOffsetRange;
        if (!ShouldClampGroundViewToReplayZero())
        {
            return baseRange;
        }

        if (!TryGetGroundAnchorBaseY(out float groundY))
        {
            return baseRange;
        }

        // Solved for this term, with the other two vertical values held at their current settings.
        float minimumValue = GetGroundViewMinimumY() - groundY - groundEyeHeight - groundCameraVerticalOffset;
        return BuildConstrainedRange(baseRange, minimumValue);
    }

    private Vector2 GetEffectiveGroundEyeHeightRange()
    {
        Vector2 baseRange = GroundEyeHeightRange;
        if (!ShouldClampGroundViewToReplayZero())
        {
            return baseRange;
        }

        if (!TryGetGroundAnchorBaseY(out float groundY))
        {
            return baseRange;
        }

        // Same inequality, solved for the eye height.
        float minimumValue = GetGroundViewMinimumY() - groundY - groundAnchorHeightOffset - groundCameraVerticalOffset;
        return BuildConstrainedRange(baseRange, minimumValue);
    }

    private Vector2 GetEffectiveGroundCameraVerticalOffsetRange()
    {
        Vector2 baseRange = GroundCameraVerticalOffsetRange;
        if (!ShouldClampGroundViewToReplayZero())
        {
            return baseRange;
        }

        if (!TryGetGroundAnchorBaseY(out float groundY))
        {
            return baseRange;
        }

        // Same inequality, solved for the extra vertical offset.
        float minimumValue = GetGroundViewMinimumY() - groundY - groundAnchorHeightOffset - groundEyeHeight;
        return BuildConstrainedRange(baseRange, minimumValue);
    }

    /// <summary>
    /// Only the lower bound is raised. If it exceeds the maximum, the range collapses to the
    /// maximum, and non-finite results return the base range.
    /// </summary>
    private static Vector2 BuildConstrainedRange(Vector2 baseRange, float minimumValue)
    {
        float minValue = Mathf.Max(baseRange.x, minimumValue);
        float maxValue = baseRange.y;

        if (!float.IsFinite(minValue) || !float.IsFinite(maxValue))
        {
            return baseRange;
        }

        if (minValue > maxValue)
        {
            minValue = maxValue;
        }

        return new Vector2(minValue, maxValue);
    }

    /// <summary>
    /// Repeats InitializeGroundAnchor's choice of time, heading and probe point, but returns only
    /// the terrain height. The range checks then agree with where the anchor will be built.
    /// </summary>
    private bool TryGetGroundAnchorBaseY(out float groundY)
    {
        groundY = 0f;
        if (target == null || !target.HasReplay)
        {
            return false;
        }

        // Anchored with the suggested start: use the suggested start if it is above 0.001 s, else
        // 0. Anchored without it: use 0. Not anchored: use the current replay time.
        float startTimeS = 0f;
        if (anchorGroundViewToFlightStart && useSuggestedStartForGroundAnchor)
        {
            startTimeS = target.SuggestedStartTimeS > 0.001f ? target.SuggestedStartTimeS : 0f;
        }
        else if (!anchorGroundViewToFlightStart)
        {
            startTimeS = target.CurrentTimeS;
        }

        Vector3 groundBasePosition = target.GetPositionAtTime(startTimeS);
        Vector3 forward = Vector3.ProjectOnPlane(target.GetForwardAtTime(startTimeS), Vector3.up);

        if (!IsFinite(forward) || forward.sqrMagnitude < 0.0001f)
        {
            forward = Vector3.ProjectOnPlane(target.CurrentForward, Vector3.up);
        }
        if (!IsFinite(forward) || forward.sqrMagnitude < 0.0001f)
        {
            forward = Vector3.forward;
        }

        forward.Normalize();

        Vector3 right = Vector3.Cross(Vector3.up, forward);
        if (!IsFinite(right) || right.sqrMagnitude < 0.0001f)
        {
            right = Vector3.right;
        }

        right.Normalize();

        Vector3 probePosition = groundBasePosition
                                + right * groundAnchorSideOffset
                                + forward * groundAnchorForwardOffset;

        // -1000000 is SampleTerrainY's "no hit" result. The offset point is tried first, then the
        // replay point itself.
        groundY = SampleTerrainY(probePosition);
        if (groundY <= -999999f)
        {
            groundY = SampleTerrainY(groundBasePosition);
        }

        if (groundY <= -999999f)
        {
            // With no terrain hit, the ground is taken as 2 m below the replay point or the
            // camera's current y, whichever is lower. The result can therefore change with where
            // the camera is.
            groundY = Mathf.Min(groundBasePosition.y - 2f, transform.position.y);
        }

        // Returns false only for a non-finite height. The fallback always gives some finite value.
        return float.IsFinite(groundY);
    }

    /// <summary>
    /// Clamped in a fixed order: anchor height, eye height, vertical offset. Each range uses the
    /// others' current values, so later clamps see earlier results.
    /// </summary>
    private void ApplyDynamicGroundVerticalConstraints()
    {
        groundAnchorHeightOffset = ClampToRange(groundAnchorHeightOffset, GetEffectiveGroundAnchorHeightOffsetRange());
        groundEyeHeight = ClampToRange(groundEyeHeight, GetEffectiveGroundEyeHeightRange());
        groundCameraVerticalOffset = ClampToRange(groundCameraVerticalOffset, GetEffectiveGroundCameraVerticalOffsetRange());
    }

    /// <summary>
    /// The minimum applies only when this flag and the player's useReplayStartHeightAsZero are both
    /// set.
    /// </summary>
    private bool ShouldClampGroundViewToReplayZero()
    {
        return clampGroundViewToReplayZeroHeight && target != null && target.useReplayStartHeightAsZero;
    }

    private float GetGroundViewMinimumY()
    {
        if (!ShouldClampGroundViewToReplayZero())
        {
            return float.NegativeInfinity;
        }

        // The minimum is the clearance above world y 0, with a negative clearance read as 0.
        // Negative infinity means no limit.
        return Mathf.Max(0f, groundViewZeroClearanceM);
    }

    private Vector3 ClampGroundViewPositionToReplayZero(Vector3 worldPosition)
    {
        float minimumY = GetGroundViewMinimumY();
        if (!float.IsNegativeInfinity(minimumY) && worldPosition.y < minimumY)
        {
            worldPosition.y = minimumY;
        }

        return worldPosition;
    }

    /// <summary>
    /// Maps a value to 0..1 within the range. A collapsed range gives 0.5, where Mathf.InverseLerp
    /// would return 0.
    /// </summary>
    public static float InverseLerpRange(Vector2 range, float value)
    {
        if (Mathf.Abs(range.y - range.x) < 0.0001f)
        {
            return 0.5f;
        }

        return Mathf.InverseLerp(range.x, range.y, value);
    }

    /// <summary>
    /// Constraints run before saving, so clamped values are stored. A cleared anchor is rebuilt now
    /// in ground mode, otherwise on the next ground frame. The smoothing reset makes the camera
    /// jump to the new pose when snapOnStart is set.
    /// </summary>
    private void NotifyGroundSettingsChanged(bool reinitializeGroundAnchor)
    {
        ApplyDynamicGroundVerticalConstraints();
        SaveGroundViewOffsets();

        if (reinitializeGroundAnchor)
        {
            _groundAnchorInitialized = false;
            if (currentViewMode == CameraViewMode.Ground)
            {
                InitializeGroundAnchor(true);
            }
        }

        ResetSmoothingState();
    }

    private void NotifyGroundAnchorSettingsChanged()
    {
        NotifyGroundSettingsChanged(true);
    }

    private void NotifyGroundCameraSettingsChanged()
    {
        NotifyGroundSettingsChanged(false);
    }

    private void SaveGroundViewOffsets()
    {
        PlayerPrefs.SetFloat(GroundPrefsPrefix + ".side", groundAnchorSideOffset);
        PlayerPrefs.SetFloat(GroundPrefsPrefix + ".forward", groundAnchorForwardOffset);
        PlayerPrefs.SetFloat(GroundPrefsPrefix + ".anchorHeight", groundAnchorHeightOffset);
        PlayerPrefs.SetFloat(GroundPrefsPrefix + ".eyeHeight", groundEyeHeight);
        PlayerPrefs.SetFloat(GroundPrefsPrefix + ".lookUp", groundLookUpOffset);
        PlayerPrefs.SetFloat(GroundPrefsPrefix + ".lookAhead", groundLookAhead);
        PlayerPrefs.SetFloat(GroundPrefsPrefix + ".cameraVertical", groundCameraVerticalOffset);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// All seven keys are always written together, so the side key stands for the whole set. A
    /// missing key leaves the inspector values untouched.
    /// </summary>
    private void LoadGroundViewOffsets()
    {
        if (!PlayerPrefs.HasKey(GroundPrefsPrefix + ".side"))
        {
            return;
        }

        groundAnchorSideOffset = ClampToRange(PlayerPrefs.GetFloat(GroundPrefsPrefix + ".side", _defaultGroundAnchorSideOffset), GroundSideOffsetRange);
        groundAnchorForwardOffset = ClampToRange(PlayerPrefs.GetFloat(GroundPrefsPrefix + ".forward", _defaultGroundAnchorForwardOffset), GroundForwardOffsetRange);
        groundAnchorHeightOffset = ClampToRange(PlayerPrefs.GetFloat(GroundPrefsPrefix + ".anchorHeight", _defaultGroundAnchorHeightOffset), GroundAnchorHeightOffsetRange);
        // Eye height and vertical offset already use the effective ranges here. The final
        // ApplyDynamicGroundVerticalConstraints call then rechecks all three together.
        groundEyeHeight = ClampToRange(PlayerPrefs.GetFloat(GroundPrefsPrefix + ".eyeHeight", _defaultGroundEyeHeight), GetEffectiveGroundEyeHeightRange());
        groundLookUpOffset = ClampToRange(PlayerPrefs.GetFloat(GroundPrefsPrefix + ".lookUp", _defaultGroundLookUpOffset), GroundLookUpOffsetRange);
        groundLookAhead = ClampToRange(PlayerPrefs.GetFloat(GroundPrefsPrefix + ".lookAhead", _defaultGroundLookAhead), GroundLookAheadRange);
        groundCameraVerticalOffset = ClampToRange(PlayerPrefs.GetFloat(GroundPrefsPrefix + ".cameraVertical", _defaultGroundCameraVerticalOffset), GetEffectiveGroundCameraVerticalOffsetRange());
        ApplyDynamicGroundVerticalConstraints();
    }

    /// <summary>
    /// Clears the init flag and velocities. The next LateUpdate snaps when snapOnStart is set;
    /// otherwise easing restarts from rest. The smoothed headings and the FOV velocity are left as
    /// they are.
    /// </summary>
    private void ResetSmoothingState()
    {
        _initialized = false;
        _positionVelocity = Vector3.zero;
        _focusVelocity = Vector3.zero;
        _smoothedPilotViewRotation = Quaternion.identity;
        _smoothedPilotRollDeg = 0f;
        _smoothedPilotPitchDeg = 0f;
    }

    /// <summary>
    /// Tries the replay's motion direction, then the model's forward, then the camera's forward,
    /// then world forward. The result is always a finite unit vector.
    /// </summary>
    private Vector3 ResolveMotionForward()
    {
        Vector3 motionForward = target.CurrentForward;

        if (!IsFinite(motionForward) || motionForward.sqrMagnitude < 0.0001f)
        {
            motionForward = target.CurrentModelForward;
        }
        if (!IsFinite(motionForward) || motionForward.sqrMagnitude < 0.0001f)
        {
            motionForward = transform.forward;
        }
        if (!IsFinite(motionForward) || motionForward.sqrMagnitude < 0.0001f)
        {
            motionForward = Vector3.forward;
        }

        motionForward.Normalize();
        return motionForward;
    }

    private void TryFindModelSelector()
    {
        if (modelSelector != null)
        {
            return;
        }

        // Searches the scene on every call while no selector exists. LateUpdate and both pilot
        // offset getters call this.
        modelSelector = FindAnyObjectByType<CsvVisualizerReplayModelSelector>();
    }

    /// <summary>
    /// Prefers a Camera on this object, else Camera.main. The culling mask and the clamped 1..179
    /// FOV are captured once, the first time a camera is found.
    /// </summary>
    private void CacheAttachedCamera()
    {
        if (_attachedCamera == null)
        {
            _attachedCamera = GetComponent<Camera>();
            if (_attachedCamera == null && Camera.main != null)
            {
                _attachedCamera = Camera.main;
            }
        }

        if (_attachedCamera != null && !_mainCameraOriginalCullingMaskInitialized)
        {
            _mainCameraOriginalCullingMask = _attachedCamera.cullingMask;
            _mainCameraOriginalCullingMaskInitialized = true;
        }

        if (!_defaultFieldOfViewInitialized && _attachedCamera != null)
        {
            _defaultFieldOfView = Mathf.Clamp(_attachedCamera.fieldOfView, 1f, 179f);
            _defaultFieldOfViewInitialized = true;
        }
    }

    private void HandleWheelZoomInput()
    {
        CacheAttachedCamera();
        if (_attachedCamera == null)
        {
            return;
        }

        if (!enableWheelZoom)
        {
            return;
        }

        // Wheel input over a UI element is ignored, so scrolling a panel does not zoom.
        if (EventSystem.current != null && EventSystem.current.IsPointerOverGameObject())
        {
            return;
        }

        float scrollY = GetMouseWheelDeltaY();
        if (Mathf.Abs(scrollY) < 0.001f)
        {
            return;
        }

        // By default a positive scroll lowers the FOV, which zooms in. Example: one step at
        // sensitivity 9 takes 60° to 51°.
        float wheelDirection = invertWheelZoom ? 1f : -1f;
        float fovDelta = scrollY * wheelDirection * Mathf.Max(0.1f, wheelZoomSensitivity);

        switch (currentViewMode)
        {
            case CameraViewMode.Chase:
                if (!enableChaseWheelZoom)
                {
                    return;
                }

                Vector2 chaseRange = NormalizeRange(chaseWheelZoomFovRange, 15f, 85f);
                // The first wheel step in a mode starts from the camera's current FOV, so zooming
                // takes over without a jump.
                if (!_manualChaseZoomInitialized)
                {
                    _manualChaseZoomFov = Mathf.Clamp(_attachedCamera.fieldOfView, chaseRange.x, chaseRange.y);
                    _manualChaseZoomInitialized = true;
                }

                _manualChaseZoomFov = Mathf.Clamp(_manualChaseZoomFov + fovDelta, chaseRange.x, chaseRange.y);
                break;

            case CameraViewMode.Ground:
                if (!enableGroundWheelZoom)
                {
                    return;
                }

                Vector2 groundRange = NormalizeRange(groundWheelZoomFovRange, 10f, 85f);
                if (!_manualGroundZoomInitialized)
                {
                    _manualGroundZoomFov = Mathf.Clamp(_attachedCamera.fieldOfView, groundRange.x, groundRange.y);
                    _manualGroundZoomInitialized = true;
                }

                _manualGroundZoomFov = Mathf.Clamp(_manualGroundZoomFov + fovDelta, groundRange.x, groundRange.y);
                break;
        }
    }

    /// <summary>
    /// Magnitudes above 10 are treated as raw wheel units of 120 per notch. A reading of 120
    /// becomes one step, while small readings pass through unchanged.
    /// </summary>
    private float GetMouseWheelDeltaY()
    {
        if (Mouse.current != null)
        {
            float deltaY = Mouse.current.scroll.ReadValue().y;
            if (Mathf.Abs(deltaY) > 0.001f)
            {
                if (Mathf.Abs(deltaY) > 10f) deltaY /= 120f;
                return deltaY;
            }
        }
        return 0f;
    }

    /// <summary>
    /// Clearing the flag hands the FOV back to the base value, or to auto zoom in ground mode.
    /// Pilot mode has no manual zoom to reset.
    /// </summary>
    public void ResetManualZoom(CameraViewMode mode)
    {
        switch (mode)
        {
            case CameraViewMode.Chase:
                _manualChaseZoomInitialized = false;
                _manualChaseZoomFov = _defaultFieldOfViewInitialized ? _defaultFieldOfView : 60f;
                break;
            case CameraViewMode.Ground:
                _manualGroundZoomInitialized = false;
                _manualGroundZoomFov = _defaultFieldOfViewInitialized ? _defaultFieldOfView : 60f;
                break;
        }
    }

    /// <summary>
    /// Base FOV is the captured default. Chase uses manual zoom or the base clamped to its range.
    /// Ground uses manual zoom, else distance auto zoom, else the base. Pilot uses the base
    /// unclamped. The result eases in with smoothing time 1/zoomSmooth, 0.125 s at the default of
    /// 8.
    /// </summary>
    private void UpdateFieldOfView(Vector3 focusTarget, bool hasTarget)
    {
        CacheAttachedCamera();
        if (_attachedCamera == null)
        {
            return;
        }

        float baseFov = _defaultFieldOfViewInitialized ? _defaultFieldOfView : Mathf.Clamp(_attachedCamera.fieldOfView, 1f, 179f);
        float desiredFov = baseFov;
        float zoomSmooth = Mathf.Max(0.01f, wheelZoomSmooth);

        if (currentViewMode == CameraViewMode.Chase)
        {
            Vector2 chaseRange = NormalizeRange(chaseWheelZoomFovRange, 15f, 85f);
            desiredFov = _manualChaseZoomInitialized && enableChaseWheelZoom 
                ? Mathf.Clamp(_manualChaseZoomFov, chaseRange.x, chaseRange.y) 
                : Mathf.Clamp(baseFov, chaseRange.x, chaseRange.y);
        }
        else if (currentViewMode == CameraViewMode.Ground)
        {
            Vector2 groundRange = NormalizeRange(groundWheelZoomFovRange, 10f, 85f);
            if (_manualGroundZoomInitialized && enableGroundWheelZoom)
            {
                desiredFov = Mathf.Clamp(_manualGroundZoomFov, groundRange.x, groundRange.y);
                zoomSmooth = Mathf.Max(0.01f, wheelZoomSmooth);
            }
            else if (enableGroundAutoZoom && hasTarget)
            {
                // Example with defaults: near 70 and far 850. At 460 m, t = 0.5 and SmoothStep
                // keeps 0.5, giving FOV 62 + (20 - 62)·0.5 = 41. At 70 m or closer it is 62°, and
                // from 850 m on it is 20°.
                float nearDist = Mathf.Max(5f, groundAutoZoomNearDistance);
                float farDist = Mathf.Max(nearDist + 5f, groundAutoZoomFarDistance);
                // The larger of the two FOVs always acts as the near value, so swapping them in
                // the inspector gives the same result. Both are limited to 5..120.
                float safeNearFov = Mathf.Clamp(Mathf.Max(groundAutoZoomFarFov, groundAutoZoomNearFov), 5f, 120f);
                float safeFarFov = Mathf.Clamp(Mathf.Min(groundAutoZoomFarFov, groundAutoZoomNearFov), 5f, safeNearFov);
                float distance = Vector3.Distance(transform.position, focusTarget);
                float t = Mathf.InverseLerp(nearDist, farDist, distance);
                t = Mathf.SmoothStep(0f, 1f, t);
                
                desiredFov = Mathf.Lerp(safeNearFov, safeFarFov, t);
                desiredFov = Mathf.Clamp(desiredFov, groundRange.x, groundRange.y);
                zoomSmooth = Mathf.Max(0.01f, groundAutoZoomSmooth);
            }
            else
            {
                desiredFov = Mathf.Clamp(baseFov, groundRange.x, groundRange.y);
            }
        }

        // The current FOV is clamped first, so an out-of-range value set elsewhere cannot feed
        // SmoothDamp.
        float currentFov = Mathf.Clamp(_attachedCamera.fieldOfView, 1f, 179f);
        _attachedCamera.fieldOfView = Mathf.SmoothDamp(
            currentFov,
            desiredFov,
            ref _fieldOfViewVelocity,
            1f / zoomSmooth
        );
    }

    /// <summary>
    /// Places the anchor beside the replay point at the chosen time: side offset along the right
    /// axis, forward offset along the flattened heading. Its height is the ground height plus the
    /// height offset. Example: point (0,50,0) heading +Z, side 14 and forward -4 give a probe at
    /// (14,50,-4).
    /// </summary>
    private void InitializeGroundAnchor(bool force)
    {
        if (target == null || !target.HasReplay)
        {
            _groundAnchorInitialized = false;
            return;
        }

        if (_groundAnchorInitialized && !force)
        {
            return;
        }

        // Clamps the vertical values first, so the height offset used below already respects the
        // replay-zero minimum.
        ApplyDynamicGroundVerticalConstraints();

        float startTimeS = 0f;
        if (anchorGroundViewToFlightStart && useSuggestedStartForGroundAnchor)
        {
            startTimeS = target.SuggestedStartTimeS > 0.001f ? target.SuggestedStartTimeS : 0f;
        }
        else if (!anchorGroundViewToFlightStart)
        {
            startTimeS = target.CurrentTimeS;
        }

        Vector3 groundBasePosition = target.GetPositionAtTime(startTimeS);
        Vector3 forward = Vector3.ProjectOnPlane(target.GetForwardAtTime(startTimeS), Vector3.up);

        if (!IsFinite(forward) || forward.sqrMagnitude < 0.0001f)
        {
            forward = Vector3.ProjectOnPlane(target.CurrentForward, Vector3.up);
        }
        if (!IsFinite(forward) || forward.sqrMagnitude < 0.0001f)
        {
            forward = Vector3.forward;
        }

        forward.Normalize();

        Vector3 right = Vector3.Cross(Vector3.up, forward);
        if (!IsFinite(right) || right.sqrMagnitude < 0.0001f)
        {
            right = Vector3.right;
        }
        right.Normalize();

        Vector3 anchorPosition = groundBasePosition
                                 + right * groundAnchorSideOffset
                                 + forward * groundAnchorForwardOffset;

        float groundY = SampleTerrainY(anchorPosition);
        if (groundY <= -999999f)
        {
            groundY = SampleTerrainY(groundBasePosition);
        }

        if (groundY <= -999999f)
        {
            groundY = Mathf.Min(groundBasePosition.y - 2f, transform.position.y);
        }

        anchorPosition.y = groundY + groundAnchorHeightOffset;

        _groundAnchorPosition = anchorPosition;
        // The heading is kept for groundLookAhead, so the ground focus shifts along the flight's
        // heading at anchor time, not the current one.
        _groundAnchorLookForward = forward;
        _groundAnchorInitialized = true;
    }

    private Vector3 GetPilotLocalOffset()
    {
        TryFindModelSelector();
        if (modelSelector != null)
        {
            // A selector, when present, replaces the inspector cockpit offset.
            return modelSelector.CurrentPilotCameraLocalOffset;
        }

        return pilotLocalOffset;
    }

    private Vector3 GetPilotLookLocalOffset()
    {
        TryFindModelSelector();
        if (modelSelector != null)
        {
            return modelSelector.CurrentPilotCameraLookOffset;
        }

        // Fallback look point in pivot space, (0, 0.05, 30) with defaults: almost straight ahead
        // along the nose.
        return new Vector3(0f, pilotFocusUpOffset, pilotLookAhead);
    }

    /// <summary>
    /// Looks at the focus with world up, then rolls about the view direction by -roll × factor,
    /// limited to ±12°. Example: roll 30° with factor 0.18 gives -5.4°, while roll 90° gives
    /// -16.2°, clamped to -12°. A degenerate direction keeps the current rotation.
    /// </summary>
    private Quaternion BuildLookRotation(Vector3 cameraPos, Vector3 focusPos, float rollDeg, float bankFactor)
    {
        Vector3 dir = focusPos - cameraPos;
        if (!IsFinite(dir) || dir.sqrMagnitude < 0.0001f)
        {
            return transform.rotation;
        }

        dir.Normalize();

        Quaternion lookRot = Quaternion.LookRotation(dir, Vector3.up);
        if (!IsFinite(lookRot))
        {
            return transform.rotation;
        }

        float bankAngle = Mathf.Clamp(-rollDeg * bankFactor, -12f, 12f);
        Quaternion bankRot = Quaternion.AngleAxis(bankAngle, dir);
        Quaternion result = bankRot * lookRot;

        if (!IsFinite(result))
        {
            return lookRot;
        }

        return result;
    }

    /// <summary>
    /// With the horizon off, it faces the pivot's flattened heading with a small bank. With it on,
    /// it looks along the look offset direction in pivot space, using the pivot's up, so pitch and
    /// roll come from the model. It eases by pilotAttitudeSmooth except on snap calls, and
    /// LateUpdate snaps on every frame while snapPilotViewToCockpit is set.
    /// </summary>
    private Quaternion BuildPilotViewRotation(Transform reference, Vector3 cameraPos, Vector3 focusPos, bool snap)
    {
        Quaternion fallbackRot = BuildLookRotation(cameraPos, focusPos, target != null && target.CurrentPoint != null ? target.CurrentPoint.rollDeg : 0f, 0f);
        if (reference == null)
        {
            return fallbackRot;
        }

        Vector3 referenceForward = Vector3.ProjectOnPlane(reference.forward, Vector3.up);
        if (!IsFinite(referenceForward) || referenceForward.sqrMagnitude < 0.0001f)
        {
            Vector3 fallbackForward = Vector3.ProjectOnPlane(focusPos - cameraPos, Vector3.up);
            referenceForward = fallbackForward.sqrMagnitude > 0.0001f ? fallbackForward : Vector3.forward;
        }

        referenceForward.Normalize();

        Quaternion baseReferenceRot = Quaternion.LookRotation(referenceForward, Vector3.up);
        if (!IsFinite(baseReferenceRot))
        {
            baseReferenceRot = fallbackRot;
        }

        // With the horizon off, the cockpit view keeps the level heading with no pitch; the roll
        // shows only as the small pilot bank.
        if (!useAttitudeInPilotView)
        {
            _smoothedPilotViewRotation = baseReferenceRot;
            _smoothedPilotRollDeg = 0f;
            _smoothedPilotPitchDeg = 0f;
            // pilotBankInfluence 0.06 turns a 30° roll into only -1.8° of camera bank.
            return BuildLookRotation(cameraPos, cameraPos + referenceForward, target != null && target.CurrentPoint != null ? target.CurrentPoint.rollDeg : 0f, pilotBankInfluence);
        }

        Vector3 look = GetPilotLookLocalOffset();
        if (!IsFinite(look) || look.sqrMagnitude < 0.0001f)
        {
            look = Vector3.forward;
        }
        look.Normalize();

        // The look offset is only a direction here. Its length and any position part are dropped
        // by the normalization above.
        Vector3 worldForward = reference.TransformDirection(look);
        Vector3 worldUp = reference.TransformDirection(Vector3.up);

        if (!IsFinite(worldForward) || worldForward.sqrMagnitude < 0.0001f) worldForward = reference.forward;
        if (!IsFinite(worldUp) || worldUp.sqrMagnitude < 0.0001f) worldUp = reference.up;
        if (!IsFinite(worldForward) || worldForward.sqrMagnitude < 0.0001f) worldForward = focusPos - cameraPos;
        if (!IsFinite(worldUp) || worldUp.sqrMagnitude < 0.0001f) worldUp = Vector3.up;

        worldForward.Normalize();
        worldUp.Normalize();

        Quaternion targetRot = Quaternion.LookRotation(worldForward, worldUp);
        if (!IsFinite(targetRot)) targetRot = reference.rotation;
        if (!IsFinite(targetRot)) targetRot = fallbackRot;

        float rollDeg = 0f;
        float pitchDeg = 0f;

        if (target != null && target.CurrentPoint != null)
        {
            rollDeg = target.CurrentPoint.rollDeg;
            pitchDeg = target.CurrentPoint.pitchDeg;
        }

        if (float.IsNaN(rollDeg) || float.IsInfinity(rollDeg)) rollDeg = 0f;
        if (float.IsNaN(pitchDeg) || float.IsInfinity(pitchDeg)) pitchDeg = 0f;

        _smoothedPilotRollDeg = rollDeg;
        _smoothedPilotPitchDeg = pitchDeg;

        // Jumps straight to the target on snap calls, after a smoothing reset, or when the stored
        // rotation is corrupt. Otherwise it slerps with the frame-rate-independent factor.
        if (snap || !_initialized || !IsFinite(_smoothedPilotViewRotation))
        {
            _smoothedPilotViewRotation = targetRot;
        }
        else
        {
            float attitudeSmooth = Mathf.Max(0.01f, pilotAttitudeSmooth);
            float attitudeT = 1f - Mathf.Exp(-attitudeSmooth * Time.deltaTime);

            _smoothedPilotViewRotation = Quaternion.Slerp(
                _smoothedPilotViewRotation,
                targetRot,
                attitudeT
            );
        }

        if (!IsFinite(_smoothedPilotViewRotation))
        {
            return targetRot;
        }

        return _smoothedPilotViewRotation;
    }

    /// <summary>
    /// Degenerate or non-finite inputs are replaced by the other vector before slerping. Callers
    /// pass a unit target, so the result is a unit vector.
    /// </summary>
    private Vector3 SafeSlerpDirection(Vector3 current, Vector3 targetDir, float t)
    {
        if (!IsFinite(current) || current.sqrMagnitude < 0.0001f)
        {
            current = targetDir;
        }
        if (!IsFinite(targetDir) || targetDir.sqrMagnitude < 0.0001f)
        {
            targetDir = current;
        }
        current.Normalize();
        targetDir.Normalize();

        Vector3 result = Vector3.Slerp(current, targetDir, Mathf.Clamp01(t));
        if (!IsFinite(result) || result.sqrMagnitude < 0.0001f)
        {
            result = targetDir;
        }

        return result.normalized;
    }

    /// <summary>
    /// The minimum-height rule is chase-only. Terrain is sampled under the camera and under a point
    /// 55% of the way from model to camera, pushed terrainForwardProbe further away. Example: model
    /// (0,100,0), camera (0,104.5,-14) probes (0,102.5,-11.7); ground at 101 there lifts the camera
    /// to 107.
    /// </summary>
    private Vector3 RaiseAboveTerrain(Vector3 desiredPos, Vector3 targetPos)
    {
        if (!avoidTerrain)
        {
            return desiredPos;
        }

        float minCameraY = targetPos.y + minCameraHeightAboveTarget;
        if (desiredPos.y < minCameraY && currentViewMode == CameraViewMode.Chase)
        {
            desiredPos.y = minCameraY;
        }

        float sampledY = SampleTerrainY(desiredPos);

        Vector3 betweenPoint = Vector3.Lerp(targetPos, desiredPos, 0.55f);
        Vector3 aheadOffset = Vector3.ProjectOnPlane(desiredPos - targetPos, Vector3.up);
        if (aheadOffset.sqrMagnitude > 0.0001f)
        {
            betweenPoint += aheadOffset.normalized * terrainForwardProbe;
        }

        float sampledBetween = SampleTerrainY(betweenPoint);
        if (sampledBetween > sampledY)
        {
            sampledY = sampledBetween;
        }

        if (sampledY > -999999f)
        {
            float terrainSafeY = sampledY + terrainClearance;
            if (currentViewMode == CameraViewMode.Chase)
            {
                terrainSafeY = Mathf.Max(terrainSafeY, minCameraY);
            }
            desiredPos.y = Mathf.Max(desiredPos.y, terrainSafeY);
        }

        return desiredPos;
    }

    /// <summary>
    /// Casts down from terrainProbeHeight above the point, over a length of 2×height +
    /// max(clearance, 10): 170 m with defaults. Every layer is tested and triggers are ignored.
    /// -1000000 means no usable hit, and is also the result when avoidTerrain is off.
    /// </summary>
    private float SampleTerrainY(Vector3 worldPos)
    {
        if (!avoidTerrain)
        {
            return -1000000f;
        }

        Vector3 rayOrigin = worldPos + Vector3.up * terrainProbeHeight;
        float rayDistance = terrainProbeHeight * 2f + Mathf.Max(terrainClearance, 10f);

        RaycastHit[] hits = Physics.RaycastAll(
            rayOrigin,
            Vector3.down,
            rayDistance,
            ~0,
            QueryTriggerInteraction.Ignore
        );

        if (hits == null || hits.Length == 0)
        {
            return -1000000f;
        }

        // RaycastAll returns hits in no particular order, so they are sorted nearest first to find
        // the topmost surface.
        System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));

        for (int i = 0; i < hits.Length; i++)
        {
            RaycastHit hit = hits[i];
            if (hit.collider == null)
            {
                continue;
            }

            Transform hitTransform = hit.collider.transform;
            if (target != null)
            {
                Transform rootTransform = target.transform;

                // Colliders under the replay player or the model pivot are skipped, so the model
                // is never treated as ground.
                bool hitsTargetRoot = hitTransform == rootTransform || hitTransform.IsChildOf(rootTransform);
                bool hitsModelPivot =
                    target.modelPivot != null &&
                    (hitTransform == target.modelPivot || hitTransform.IsChildOf(target.modelPivot));

                if (hitsTargetRoot || hitsModelPivot)
                {
                    continue;
                }
            }

            return hit.point.y;
        }

        return -1000000f;
    }

    /// <summary>
    /// When the selector swaps models, the old one is restored and the new one's renderer states
    /// are captured. CacheTrackedModelRenderers resets the hidden flag, so pilot view hides the new
    /// model in the same frame. After that, work happens only when the desired state changes.
    /// </summary>
    private void UpdatePilotModelVisibility()
    {
        GameObject currentInstance = modelSelector != null ? modelSelector.CurrentInstance : null;
        if (_trackedModelInstance != currentInstance)
        {
            RestoreTrackedModelVisibility();
            CacheTrackedModelRenderers(currentInstance);
        }

        bool shouldHidePilotModel = hideModelInPilotView && currentViewMode == CameraViewMode.Pilot;
        if (_pilotModelCurrentlyHidden == shouldHidePilotModel)
        {
            return;
        }

        ApplyTrackedRendererVisibility(!shouldHidePilotModel);
        _pilotModelCurrentlyHidden = shouldHidePilotModel;
        UpdateMainCameraCullingMask();
    }

    /// <summary>
    /// Includes inactive children, so renderers enabled later are also captured with their original
    /// layer.
    /// </summary>
    private void CacheTrackedModelRenderers(GameObject instance)
    {
        _trackedModelRenderers.Clear();
        _trackedModelInstance = instance;
        _pilotModelCurrentlyHidden = false;

        if (instance == null)
        {
            return;
        }

        var renderers = instance.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer r in renderers)
        {
            if (r == null) continue;
            _trackedModelRenderers.Add(new RendererVisibilityState
            {
                renderer = r,
                originalEnabled = r.enabled,
                originalLayer = r.gameObject.layer
            });
        }
    }

    /// <summary>
    /// Hiding is done by layer, not by disabling renderers. Each renderer's enabled flag is put
    /// back to its captured value on every call.
    /// </summary>
    private void ApplyTrackedRendererVisibility(bool visible)
    {
        for (int i = 0; i < _trackedModelRenderers.Count; i++)
        {
            RendererVisibilityState state = _trackedModelRenderers[i];
            if (state.renderer == null)
            {
                continue;
            }

            state.renderer.enabled = state.originalEnabled;
            state.renderer.gameObject.layer = visible ? state.originalLayer : HiddenFromMainCameraLayer;
        }
    }

    /// <summary>
    /// Used on model swap, on disable and on destroy, so no model is left on layer 30.
    /// </summary>
    private void RestoreTrackedModelVisibility()
    {
        ApplyTrackedRendererVisibility(true);
        _trackedModelRenderers.Clear();
        _trackedModelInstance = null;
        _pilotModelCurrentlyHidden = false;
        UpdateMainCameraCullingMask();
    }

    /// <summary>
    /// Always rebuilt from the captured original mask, so repeated calls never stack. Hiding clears
    /// only the layer-30 bit.
    /// </summary>
    private void UpdateMainCameraCullingMask()
    {
        CacheAttachedCamera();
        if (_attachedCamera == null)
        {
            return;
        }

        if (!_mainCameraOriginalCullingMaskInitialized)
        {
            _mainCameraOriginalCullingMask = _attachedCamera.cullingMask;
            _mainCameraOriginalCullingMaskInitialized = true;
        }

        if (_pilotModelCurrentlyHidden)
        {
            _attachedCamera.cullingMask = _mainCameraOriginalCullingMask & ~(1 << HiddenFromMainCameraLayer);
        }
        else
        {
            _attachedCamera.cullingMask = _mainCameraOriginalCullingMask;
        }
    }

    /// <summary>
    /// Puts layers and the mask back when the rig is disabled, so the model is not left invisible.
    /// </summary>
    private void OnDisable()
    {
        RestoreTrackedModelVisibility();
    }

    /// <summary>
    /// The texture is detached before the camera object is destroyed, then released and destroyed
    /// separately.
    /// </summary>
    private void OnDestroy()
    {
        RestoreTrackedModelVisibility();
        if (_pictureInPictureCamera != null)
        {
            if (_pictureInPictureCamera.targetTexture != null)
            {
                _pictureInPictureCamera.targetTexture = null;
            }
            Destroy(_pictureInPictureCamera.gameObject);
            _pictureInPictureCamera = null;
        }

        if (_pictureInPictureTexture != null)
        {
            _pictureInPictureTexture.Release();
            Destroy(_pictureInPictureTexture);
            _pictureInPictureTexture = null;
        }
    }

    /// <summary>
    /// Used to reject NaN or infinite vectors and rotations before they reach a transform.
    /// </summary>
    private bool IsFinite(Vector3 value)
    {
        return !float.IsNaN(value.x) && !float.IsNaN(value.y) && !float.IsNaN(value.z) &&
               !float.IsInfinity(value.x) && !float.IsInfinity(value.y) && !float.IsInfinity(value.z);
    }

    private bool IsFinite(Quaternion value)
    {
        return !float.IsNaN(value.x) && !float.IsNaN(value.y) && !float.IsNaN(value.z) && !float.IsNaN(value.w) &&
               !float.IsInfinity(value.x) && !float.IsInfinity(value.y) && !float.IsInfinity(value.z) && !float.IsInfinity(value.w);
    }

    /// <summary>
    /// Chase offsets in metres: behind, above and to the right of the model; focus ahead and above
    /// it.
    /// </summary>
    [Header("Chase View")]
    public float backDistance = 14f;
    public float upDistance = 4.5f;
    public float sideOffset = 3.5f;
    public float lookAhead = 7f;
    public float focusUpOffset = 1.4f;

    /// <summary>
    /// Cockpit offset in pivot-local metres, used only when no model selector exists.
    /// </summary>
    [Header("Pilot View")]
    public Vector3 pilotLocalOffset = new Vector3(0f, 0.9f, 0.75f);
    public float pilotLookAhead = 30f;
    public float pilotFocusUpOffset = 0.05f;
    /// <summary>
    /// Bank factor used in pilot view with the horizon off.
    /// </summary>
    public float pilotBankInfluence = 0.06f;

    /// <summary>
    /// useAttitudeInPilotView is saved under the ".movingHorizon" key. Once saved, it overrides the
    /// inspector value at start.
    /// </summary>
    [Header("Pilot Attitude")]
    [Tooltip("Übernimmt in der Pilotensicht Roll und Nick aus den Replay-Daten, falls vorhanden.")]
    public bool useAttitudeInPilotView = true;
    [Tooltip("Anteil des Rollwinkels in der Pilotensicht. 1 = voller Replay-Roll.")]
    public float pilotRollFactor = 1f;
    [Tooltip("Anteil des Nickwinkels in der Pilotensicht. 1 = voller Replay-Nick.")]
    public float pilotPitchFactor = 1f;
    [Tooltip("Glättung für Roll/Nick in der Pilotensicht.")]
    public float pilotAttitudeSmooth = 8f;
    [Tooltip("Begrenzt den in der Pilotensicht übernommenen Rollwinkel.")]
    public float pilotRollClampDeg = 180f;
    [Tooltip("Begrenzt den in der Pilotensicht übernommenen Nickwinkel.")]
    public float pilotPitchClampDeg = 85f;
    [Tooltip("Blendet das Außenmodell in der Pilotensicht aus, damit die Cockpit-Justierung leichter wird.")]
    public bool hideModelInPilotView = true;
    /// <summary>
    /// Because LateUpdate then calls BuildPilotViewRotation with snap true, pilotAttitudeSmooth has
    /// no effect while this is set.
    /// </summary>
    [Tooltip("Setzt die Kamera in der Pilotensicht ohne Nachlauf direkt auf die Cockpitposition.")]
    public bool snapPilotViewToCockpit = true;

    /// <summary>
    /// With anchorGroundViewToFlightStart false, the anchor uses the replay time at the moment it
    /// is built.
    /// </summary>
    [Header("Ground View")]
    public bool anchorGroundViewToFlightStart = true;
    /// <summary>
    /// Applies only when anchoring to the flight start. It uses SuggestedStartTimeS if above 0.001
    /// s, else 0.
    /// </summary>
    public bool useSuggestedStartForGroundAnchor = true;
    /// <summary>
    /// Metres to the right of the anchor-time heading; negative values go to the left.
    /// </summary>
    public float groundAnchorSideOffset = 14f;
    /// <summary>
    /// Metres along the anchor-time heading; the default -4 places the viewer slightly behind the
    /// start point.
    /// </summary>
    public float groundAnchorForwardOffset = -4f;
    /// <summary>
    /// Added to the sampled ground height to give the anchor's y.
    /// </summary>
    public float groundAnchorHeightOffset;
    public float groundEyeHeight = 1.9f;
    public float groundLookUpOffset = 0.8f;
    public float groundLookAhead;
    /// <summary>
    /// Extra height added together with eye height above the anchor.
    /// </summary>
    public float groundCameraVerticalOffset;

    /// <summary>
    /// Inspector ranges for the ground values. Their use goes through NormalizeRange, so reversed
    /// or zero-width ranges still work.
    /// </summary>
    [Header("Ground View Ranges")]
    public Vector2 groundSideOffsetRange = new Vector2(-150f, 150f);
    public Vector2 groundForwardOffsetRange = new Vector2(-150f, 150f);
    public Vector2 groundAnchorHeightOffsetRange = new Vector2(-250f, 250f);
    public Vector2 groundEyeHeightRange = new Vector2(0.1f, 35f);
    public Vector2 groundLookUpOffsetRange = new Vector2(-120f, 120f);
    public Vector2 groundLookAheadRange = new Vector2(-150f, 150f);
    public Vector2 groundCameraVerticalOffsetRange = new Vector2(-180f, 180f);

    [Header("Ground View Zero Constraint")]
    [Tooltip("Verhindert in der Bodensicht, dass die Kamera unter die Replay-Nullhöhe fällt.")]
    public bool clampGroundViewToReplayZeroHeight = true;
    /// <summary>
    /// A negative value is treated as 0 by GetGroundViewMinimumY.
    /// </summary>
    [Tooltip("Kleine Sicherheitsreserve oberhalb der Replay-Nullhöhe, um Clipping zu vermeiden.")]
    public float groundViewZeroClearanceM = 0.2f;

    [Header("Ground Auto Zoom")]
    [Tooltip("Aktiviert in der Bodensicht einen sanften automatischen Zoom auf das Modell.")]
    public bool enableGroundAutoZoom = true;
    [Tooltip("Weitwinkel für nahe Vorbeiflüge.")]
    public float groundAutoZoomNearFov = 62f;
    [Tooltip("Tele-Zoom für weit entfernte Modelle.")]
    public float groundAutoZoomFarFov = 20f;
    /// <summary>
    /// Values below 5 are raised to 5. The far distance is kept at least 5 m beyond the near one.
    /// </summary>
    [Tooltip("Ab dieser Entfernung beginnt der Auto-Zoom.")]
    public float groundAutoZoomNearDistance = 70f;
    [Tooltip("Ab dieser Entfernung wird der maximale Tele-Zoom erreicht.")]
    public float groundAutoZoomFarDistance = 850f;
    [Tooltip("Glättung des Auto-Zooms, damit die Bodensicht ruhig bleibt.")]
    public float groundAutoZoomSmooth = 3.2f;

    [Header("Wheel Zoom")]
    [Tooltip("Erlaubt manuellen Zoom mit dem Mausrad in Boden- und Verfolgeransicht.")]
    public bool enableWheelZoom = true;
    [Tooltip("Erlaubt Mausrad-Zoom in der Verfolgeransicht.")]
    public bool enableChaseWheelZoom = true;
    [Tooltip("Erlaubt Mausrad-Zoom in der Bodensicht.")]
    public bool enableGroundWheelZoom = true;
    /// <summary>
    /// Values below 0.1 are raised to 0.1.
    /// </summary>
    [Tooltip("Zoomgeschwindigkeit in Grad Sichtfeld pro Mausrad-Schritt.")]
    public float wheelZoomSensitivity = 9f;
    /// <summary>
    /// Used as 1/value seconds of smoothing time; 8 gives 0.125 s.
    /// </summary>
    [Tooltip("Glättung des manuellen Mausrad-Zooms.")]
    public float wheelZoomSmooth = 8f;
    [Tooltip("Invertiert die Richtung des Mausrad-Zooms.")]
    public bool invertWheelZoom = false;
    /// <summary>
    /// Falls back to (15, 85) for chase and (10, 85) for ground when the range is invalid.
    /// </summary>
    public Vector2 chaseWheelZoomFovRange = new Vector2(15f, 85f);
    public Vector2 groundWheelZoomFovRange = new Vector2(10f, 85f);

    [Header("Picture in Picture")]
    [Tooltip("Zeigt in Boden- und Pilotensicht unten rechts ein kleines Verfolgerbild an.")]
    public bool enablePictureInPicture = true;
    public bool showPictureInPictureByDefault = true;
    /// <summary>
    /// Each side has a minimum: 256 wide and 144 high.
    /// </summary>
    public Vector2Int pictureInPictureTextureSize = new Vector2Int(960, 540);
    /// <summary>
    /// Used as 1/value seconds for position and focus, and as a per-second rate for rotation.
    /// </summary>
    public float pictureInPictureSmooth = 5.5f;
    public float pictureInPictureNearClip = 0.03f;
    public float pictureInPictureFarClip = 2000000f;
    public float pictureInPictureDepth = 6f;
    /// <summary>
    /// Disabled when the inset camera is created.
    /// </summary>
    public AudioListener pictureInPictureAudioListener;

    private Vector3 _positionVelocity = Vector3.zero;
    private Vector3 _focusVelocity = Vector3.zero;
    private Vector3 _smoothedFocus = Vector3.zero;
    /// <summary>
    /// Starts at world forward and converges to the real heading over the first frames.
    /// </summary>
    private Vector3 _smoothedPlanarForward = Vector3.forward;
    private Vector3 _smoothedLookForward = Vector3.forward;

    private Vector3 _groundAnchorPosition = Vector3.zero;
    private Vector3 _groundAnchorLookForward = Vector3.forward;
    /// <summary>
    /// Placeholder base FOV until the camera's own FOV is captured.
    /// </summary>
    private float _defaultFieldOfView = 60f;
    private float _manualChaseZoomFov = 60f; // Runtime-Zoomwert für die Verfolgeransicht
    private float _manualGroundZoomFov = 60f; // Runtime-Zoomwert für die Bodensicht
    private float _defaultGroundAnchorSideOffset;
    private float _defaultGroundAnchorForwardOffset;
    private float _defaultGroundAnchorHeightOffset;
    private float _defaultGroundEyeHeight;
    private float _defaultGroundLookUpOffset;
    private float _defaultGroundLookAhead;
    private float _defaultGroundCameraVerticalOffset;

    /// <summary>
    /// Inset smoothing state, separate from the main camera's, so the two views ease independently.
    /// </summary>
    private Vector3 _pictureInPicturePositionVelocity = Vector3.zero;
    private Vector3 _pictureInPictureFocusVelocity = Vector3.zero;
    private Vector3 _pictureInPictureSmoothedFocus = Vector3.zero;

    [Header("Smoothing")]
    public float positionSmoothTime = 0.55f;
    /// <summary>
    /// SmoothDamp time for the focus, in seconds.
    /// </summary>
    public float focusSmoothTime = 0.40f;
    /// <summary>
    /// Per-second exponential rate, not a duration: larger values turn faster.
    /// </summary>
    public float rotationSmooth = 4.0f;
    public float planarForwardSmooth = 2.8f;
    public float lookForwardSmooth = 2.2f;
    /// <summary>
    /// Clamped to 0..1 where it is used.
    /// </summary>
    public float lookPitchInfluence = 0.18f;
    public float bankInfluence = 0.18f;
    /// <summary>
    /// Chase only: the lowest height above the model, enforced both in ComputeChaseViewTargets and
    /// in the terrain lift.
    /// </summary>
    public float minCameraHeightAboveTarget = 2.5f;
    public bool snapOnStart = true;

    /// <summary>
    /// With avoidTerrain off, SampleTerrainY never casts, and the ground anchor takes the fallback
    /// height 2 m below the replay point or at the camera's height.
    /// </summary>
    [Header("Terrain")]
    public bool avoidTerrain;
    /// <summary>
    /// The ray starts this far above each sample point, and the ray length is derived from it.
    /// </summary>
    public float terrainProbeHeight = 80f;
    public float terrainClearance = 6f;
    public float terrainForwardProbe = 4f;

    /// <summary>
    /// -1 means every layer until the real mask is captured.
    /// </summary>
    private int _mainCameraOriginalCullingMask = -1;
    private readonly List<RendererVisibilityState> _trackedModelRenderers = new List<RendererVisibilityState>();
    private Quaternion _smoothedPilotViewRotation = Quaternion.identity;

    /// <summary>
    /// A renderer's original enabled flag and layer, kept so hiding can be fully undone.
    /// </summary>
    private struct RendererVisibilityState
    {
        public Renderer renderer;
        public bool originalEnabled;
        public int originalLayer;
    }
}
