/*
 * Measures how far the bottom of a replayed model sits above Cesium terrain at the replay's
 * reference time, then writes a correcting height offset into the replay player's non-public
 * fields through reflection. On Start, a coroutine waits and then repeats a single resolve pass
 * until one succeeds or the attempts run out. Each pass pauses playback and seeks to the reference
 * time. It reads longitude and latitude from the player's current point by reflection and samples
 * the terrain tileset there. It turns the sampled height into a Unity Y through the georeference
 * and compares that with the lowest renderer bound under the model pivot. The public status fields
 * record each step's outcome.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Threading.Tasks;
using CesiumForUnity;
using Unity.Mathematics;
using UnityEngine;

public class CsvVisualizerCesiumHeightResolver : MonoBehaviour
{
    [Header("Behaviour")]
    public bool runOnStart = true;
    /// <summary>
    /// When true, the run sets the player's autoNormalizeReplayStartToTerrain to false before the
    /// first attempt.
    /// </summary>
    public bool disableInternalReplayTerrainNormalization = true;
    public float initialDelayS = 1.0f;
    /// <summary>
    /// Values below 1 still give one attempt, because the loop bound is Mathf.Max(1, attempts).
    /// </summary>
    public int attempts = 12;
    /// <summary>
    /// Floored at 0.05 s, and no wait follows the last attempt.
    /// </summary>
    public float retryDelayS = 0.5f;

    /// <summary>
    /// Target gap between the model's lowest bound and the terrain. A measured gap of 2.30 m gives
    /// an offset of 0.05 - 2.30 = -2.25 m.
    /// </summary>
    public float desiredGroundClearanceM = 0.05f;
    /// <summary>
    /// Offsets with a larger magnitude are rejected rather than applied. The limit itself is
    /// floored at 1 m.
    /// </summary>
    public float maxAcceptedAbsOffsetM = 1000f;
    /// <summary>
    /// When false, the reference time is 0 s, the start of the replay.
    /// </summary>
    public bool useSuggestedStartTime = true;

    [Header("References")]
    public CsvVisualizerReplayPlayer replayPlayer;
    public Transform modelPivot;
    public Cesium3DTileset terrainTileset;
    public CesiumGeoreference georeference;

    /// <summary>
    /// Holds the latest step or failure reason, for example "attempt 3", "sample-unsuccessful" or
    /// "resolved".
    /// </summary>
    public string lastStatus = "idle";
    [Header("Status")]
    public bool resolved;
    public bool lastSampleSuccess;
    public float lastReferenceTimeS;
    public double lastLongitudeDeg;
    public double lastLatitudeDeg;
    public double lastSampledTerrainHeightM;
    public float lastSampledTerrainUnityY;
    public float lastBottomY;
    public float lastMeasuredClearanceM;
    public float lastAppliedOffsetM;

    /// <summary>
    /// Combined with OR across attempts and reset only in RunResolver. A replay that was playing
    /// when the first attempt paused it is therefore still resumed by a later attempt, which finds
    /// it already paused.
    /// </summary>
    private bool _restorePlaying;

    /// <summary>
    /// AutoWire runs in Awake, OnEnable, Start and each resolve, and it fills only references that
    /// are still null, so values set in the inspector are kept.
    /// </summary>
    private void Awake()
    {
        AutoWire();
    }

    private void OnEnable()
    {
        AutoWire();
    }

    private void Start()
    {
        AutoWire();
        if (!runOnStart)
        {
            lastStatus = "runOnStart=false";
            return;
        }

        StartCoroutine(RunResolver());
    }

    /// <summary>
    /// Each reference is looked up by type first and then by a fixed GameObject name. The model
    /// pivot is taken from the replay player when the player has one.
    /// </summary>
    private void AutoWire()
    {
        if (replayPlayer == null)
        {
            replayPlayer = FindAnyObjectByType<CsvVisualizerReplayPlayer>();
            if (replayPlayer == null)
            {
                GameObject go = GameObject.Find("ReplayRoot");
                if (go != null)
                {
                    replayPlayer = go.GetComponent<CsvVisualizerReplayPlayer>();
                }
            }
        }

        if (modelPivot == null)
        {
            if (replayPlayer != null && replayPlayer.modelPivot != null)
            {
                modelPivot = replayPlayer.modelPivot;
            }
            else
            {
                GameObject go = GameObject.Find("ModelPivot");
                if (go != null)
                {
                    modelPivot = go.transform;
                }
            }
        }

        if (terrainTileset == null)
        {
            // Inactive objects are included and the results are unsorted. When no name matches and
            // several tilesets exist, which one lands at index 0 is not fixed.
            Cesium3DTileset[] tilesets = FindObjectsByType<Cesium3DTileset>(FindObjectsInactive.Include, FindObjectsSortMode.None);
            for (int i = 0; i < tilesets.Length; i++)
            {
                Cesium3DTileset t = tilesets[i];
                if (t == null) continue;

                string name = t.name ?? string.Empty;
                // A case-insensitive substring match, so a tileset named "Cesium World Terrain"
                // qualifies.
                if (name.IndexOf("World Terrain", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    terrainTileset = t;
                    break;
                }
            }

            if (terrainTileset == null && tilesets.Length > 0)
            {
                terrainTileset = tilesets[0];
            }
        }

        if (georeference == null)
        {
            georeference = FindAnyObjectByType<CesiumGeoreference>();
            if (georeference == null)
            {
                GameObject go = GameObject.Find("CesiumGeoreference");
                if (go != null)
                {
                    georeference = go.GetComponent<CesiumGeoreference>();
                }
            }
        }
    }

    /// <summary>
    /// Runs the retry loop. It stops at the first pass that sets resolved, and otherwise ends with
    /// "failed-after-retries".
    /// </summary>
    private IEnumerator RunResolver()
    {
        AutoWire();

        if (replayPlayer == null || modelPivot == null || terrainTileset == null || georeference == null)
        {
            lastStatus = "missing-references";
            yield break;
        }

        if (disableInternalReplayTerrainNormalization)
        {
            replayPlayer.autoNormalizeReplayStartToTerrain = false;
        }

        if (initialDelayS > 0f)
        {
            yield return new WaitForSeconds(initialDelayS);
        }

        // Cleared after the initial delay, so status from an earlier run stays visible until the
        // attempts begin.
        resolved = false;
        lastSampleSuccess = false;
        _restorePlaying = false;

        for (int attempt = 0; attempt < Mathf.Max(1, attempts); attempt++)
        {
            lastStatus = "attempt " + (attempt + 1);
            yield return ResolveOnce();

            if (resolved)
            {
                yield break;
            }

            // With attempts at 0 or below, this is false on the single pass, so no retry wait
            // happens.
            if (attempt < attempts - 1)
            {
                yield return new WaitForSeconds(Mathf.Max(0.05f, retryDelayS));
            }
        }

        lastStatus = "failed-after-retries";
    }

    private IEnumerator ResolveOnce()
    {
        AutoWire();

        if (replayPlayer == null || modelPivot == null || terrainTileset == null || georeference == null)
        {
            lastStatus = "missing-references";
            yield break;
        }

        // Every exit path after this point puts the playback time back. Playback is resumed only
        // on the resolved path, so a failed attempt leaves a playing replay paused until a later
        // attempt resolves.
        float restoreTime = replayPlayer.CurrentTimeS;
        // IsPlaying is captured before pausing, because PausePlayback would make it false.
        _restorePlaying |= replayPlayer.IsPlaying;
        replayPlayer.PausePlayback();

        // Clamped into [0, DurationS]. For example, a suggested 12.5 s on a 10 s replay becomes 10
        // s.
        float referenceTime = useSuggestedStartTime ? replayPlayer.SuggestedStartTimeS : 0f;
        referenceTime = Mathf.Clamp(referenceTime, 0f, replayPlayer.DurationS);
        lastReferenceTimeS = referenceTime;

        // After the seek, the coroutine yields one frame so the player can update CurrentPoint and
        // the model transform. A seek by the user in the frames waited here would move the model,
        // so the reference time is set again before the point and the bottom are read.
        replayPlayer.SetPlaybackTime(referenceTime, true);
        yield return null;

        replayPlayer.SetPlaybackTime(referenceTime, true);
        // The point's type is not known here, so its coordinates are read by member name through
        // reflection.
        object currentPoint = replayPlayer.CurrentPoint;
        if (currentPoint == null)
        {
            lastStatus = "no-current-point";
            replayPlayer.SetPlaybackTime(restoreTime, true);
            yield break;
        }

        double lon;
        double lat;
        // Both values must exist and convert to finite doubles, or the attempt fails with
        // "missing-lon-lat".
        if (!TryReadDouble(currentPoint, "longitudeDeg", out lon) || !TryReadDouble(currentPoint, "latitudeDeg", out lat))
        {
            lastStatus = "missing-lon-lat";
            replayPlayer.SetPlaybackTime(restoreTime, true);
            yield break;
        }

        lastLongitudeDeg = lon;
        lastLatitudeDeg = lat;

        // Cesium's height sampling takes longitude, latitude and height, so the 0 height is only
        // an input slot that the sampled terrain height replaces.
        double3[] positions = new double3[]
        {
            new double3(lon, lat, 0.0)
        };

        Task<CesiumSampleHeightResult> sampleTask;
        // Exceptions thrown by the call itself are caught here. A faulted or canceled task is
        // handled separately after the wait.
        try
        {
            sampleTask = terrainTileset.SampleHeightMostDetailed(positions);
        }
        catch (Exception ex)
        {
            lastStatus = "sample-call-failed: " + ex.GetType().Name;
            replayPlayer.SetPlaybackTime(restoreTime, true);
            yield break;
        }

        // Polled once per frame, so the game keeps running while the tileset loads detail.
        yield return new WaitUntil(delegate { return sampleTask.IsCompleted; });

        if (sampleTask.IsFaulted || sampleTask.IsCanceled)
        {
            lastStatus = "sample-task-failed";
            replayPlayer.SetPlaybackTime(restoreTime, true);
            yield break;
        }

        CesiumSampleHeightResult result = sampleTask.Result;

        // A null or empty success array counts as failure.
        bool success = false;
        if (result.sampleSuccess != null && result.sampleSuccess.Length > 0)
        {
            success = result.sampleSuccess[0];
        }

        lastSampleSuccess = success;

        if (!success || result.longitudeLatitudeHeightPositions == null || result.longitudeLatitudeHeightPositions.Length == 0)
        {
            lastStatus = "sample-unsuccessful";
            replayPlayer.SetPlaybackTime(restoreTime, true);
            yield break;
        }

        double3 sampledLlh = result.longitudeLatitudeHeightPositions[0];
        lastSampledTerrainHeightM = sampledLlh.z;

        float sampledTerrainUnityY;
        // The conversion writes its own lastStatus on its failure paths.
        if (!TryConvertLlhToUnityY(sampledLlh, out sampledTerrainUnityY))
        {
            replayPlayer.SetPlaybackTime(restoreTime, true);
            yield break;
        }

        lastSampledTerrainUnityY = sampledTerrainUnityY;
        // The model is put back at the reference time after the frames spent waiting on the
        // sample, so the bottom is measured in the same pose as the sampled point.
        replayPlayer.SetPlaybackTime(referenceTime, true);
        lastBottomY = GetModelBottomWorldY();
        // Positive means the model is above the terrain, and negative means it sinks into it.
        lastMeasuredClearanceM = lastBottomY - sampledTerrainUnityY;

        float offset = desiredGroundClearanceM - lastMeasuredClearanceM;
        // With the default limit, a measured clearance of -1500 m gives an offset of 1500.05 m,
        // which is rejected and leaves the replay unchanged.
        if (Mathf.Abs(offset) > Mathf.Max(1f, maxAcceptedAbsOffsetM))
        {
            lastAppliedOffsetM = 0f;
            lastStatus = "offset-out-of-range";
            replayPlayer.SetPlaybackTime(restoreTime, true);
            yield break;
        }

        ApplyReplayOffset(referenceTime, offset);
        lastAppliedOffsetM = offset;
        resolved = true;
        lastStatus = "resolved";

        // Returns to the time the user was at before the pass, then resumes only if some attempt
        // found playback running.
        replayPlayer.SetPlaybackTime(restoreTime, true);
        if (_restorePlaying)
        {
            replayPlayer.PlayPlayback();
        }
    }

    /// <summary>
    /// Converts longitude, latitude and height to ECEF and lets the georeference map it into Unity
    /// space. The double result is checked, and then the float cast is checked again, since a
    /// finite double can overflow a float.
    /// </summary>
    private bool TryConvertLlhToUnityY(double3 sampledLlh, out float unityY)
    {
        unityY = 0f;

        if (georeference == null)
        {
            lastStatus = "georef-null";
            return false;
        }

        try
        {
            double3 ecef = LlhToEcef(sampledLlh.x, sampledLlh.y, sampledLlh.z);
            double3 unity = georeference.TransformEarthCenteredEarthFixedPositionToUnity(ecef);

            if (double.IsNaN(unity.y) || double.IsInfinity(unity.y))
            {
                lastStatus = "unity-y-invalid";
                return false;
            }

            unityY = (float)unity.y;
            return !float.IsNaN(unityY) && !float.IsInfinity(unityY);
        }
        catch (Exception ex)
        {
            lastStatus = "llh-to-unity-ex: " + ex.GetType().Name;
            return false;
        }
    }

    /// <summary>
    /// Converts geodetic coordinates to ECEF, with n as the prime-vertical radius of curvature. At
    /// 0° latitude, 0° longitude and 0 m height, n equals a and the result is (6378137, 0, 0).
    /// </summary>
    private double3 LlhToEcef(double longitudeDeg, double latitudeDeg, double heightM)
    {
        // WGS84
        const double a = 6378137.0;
        const double e2 = 0.0066943799901413165;

        double lat = Unity.Mathematics.math.radians(latitudeDeg);
        double lon = Unity.Mathematics.math.radians(longitudeDeg);

        double sinLat = Unity.Mathematics.math.sin(lat);
        double cosLat = Unity.Mathematics.math.cos(lat);
        double sinLon = Unity.Mathematics.math.sin(lon);
        double cosLon = Unity.Mathematics.math.cos(lon);

        double n = a / Unity.Mathematics.math.sqrt(1.0 - (e2 * sinLat * sinLat));

        double x = (n + heightM) * cosLat * cosLon;
        double y = (n + heightM) * cosLat * sinLon;
        double z = ((n * (1.0 - e2)) + heightM) * sinLat;

        return new double3(x, y, z);
    }

    /// <summary>
    /// Adds the correction to the player's current ReplayStartTerrainOffsetM rather than replacing
    /// it, so it is relative to the offset in place when the bottom was measured. The player is
    /// seeked to the reference time before and after the fields are written.
    /// </summary>
    private void ApplyReplayOffset(float referenceTime, float offsetM)
    {
        replayPlayer.SetPlaybackTime(referenceTime, true);

        // A name that is missing or has a different type is skipped without any error, and
        // resolved is still set afterwards.
        SetPrivateFloat("_replayStartTerrainOffsetM", replayPlayer.ReplayStartTerrainOffsetM + offsetM);
        SetPrivateFloat("_replayStartTerrainMeasuredClearanceM", lastMeasuredClearanceM);
        SetPrivateFloat("_replayStartTerrainReferenceTimeS", referenceTime);
        SetPrivateBool("_replayStartTerrainNormalizationResolved", true);

        replayPlayer.SetPlaybackTime(referenceTime, true);
    }

    private bool TryReadDouble(object instance, string name, out double value)
    {
        value = 0.0;
        object raw = ReadMemberObject(instance, name);
        if (raw == null) return false;

        try
        {
            value = Convert.ToDouble(raw);
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Walks from the runtime type up through its base types and checks for a property before a
    /// field at each level. A getter that throws is ignored, and the search goes on.
    /// </summary>
    private object ReadMemberObject(object instance, string name)
    {
        if (instance == null)
        {
            return null;
        }

        Type type = instance.GetType();
        while (type != null)
        {
            PropertyInfo p = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (p != null)
            {
                try { return p.GetValue(instance, null); } catch { }
            }

            FieldInfo f = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null)
            {
                try { return f.GetValue(instance); } catch { }
            }

            type = type.BaseType;
        }

        return null;
    }

    /// <summary>
    /// Writes the first field up the hierarchy whose name matches and whose type is exactly float.
    /// If none is found, nothing happens.
    /// </summary>
    private void SetPrivateFloat(string name, float value)
    {
        Type type = replayPlayer.GetType();
        while (type != null)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null && field.FieldType == typeof(float))
            {
                field.SetValue(replayPlayer, value);
                return;
            }
            type = type.BaseType;
        }
    }

    /// <summary>
    /// Same walk as SetPrivateFloat, for fields typed exactly bool.
    /// </summary>
    private void SetPrivateBool(string name, bool value)
    {
        Type type = replayPlayer.GetType();
        while (type != null)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null && field.FieldType == typeof(bool))
            {
                field.SetValue(replayPlayer, value);
                return;
            }
            type = type.BaseType;
        }
    }

    /// <summary>
    /// The lowest point is taken from the world-space bounds of the enabled renderers on active
    /// objects under the pivot. If no such renderer is found, the pivot's own height is used.
    /// </summary>
    private float GetModelBottomWorldY()
    {
        // With no pivot, the replay player's own height is used, or 0 if there is no player
        // either.
        if (modelPivot == null)
        {
            return replayPlayer != null ? replayPlayer.transform.position.y : 0f;
        }

        // Inactive children are fetched and then filtered out in the loop, so only enabled
        // renderers on active objects count.
        Renderer[] renderers = modelPivot.GetComponentsInChildren<Renderer>(true);
        float minY = float.PositiveInfinity;
        bool found = false;

        for (int i = 0; i < renderers.Length; i++)
        {
            Renderer r = renderers[i];
            if (r == null || !r.enabled || !r.gameObject.activeInHierarchy) continue;
            minY = Mathf.Min(minY, r.bounds.min.y);
            found = true;
        }

        return found ? minY : modelPivot.position.y;
    }
}
