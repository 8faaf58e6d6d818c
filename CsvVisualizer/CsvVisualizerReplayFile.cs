/*
 * Data classes that the replay JSON is read into: one file holds a meta block, a list of track
 * samples and a list of maneuvers. They carry no logic. Each public field is filled from the key
 * of the same name, so a renamed field no longer loads.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Replay JSON as written from the CSV flight log and read by JsonUtility: meta, the track samples
/// and the listed maneuvers. gpsDiagnostics is stripped before parsing and has no field here.
/// </summary>
[Serializable]
public class CsvVisualizerReplayFile
{
    public CsvVisualizerReplayMeta meta;
    public List<CsvVisualizerReplayPoint> track;
    public List<CsvVisualizerReplayManeuver> maneuvers;
}

[Serializable]
public class CsvVisualizerReplayMeta
{
    public string languageCode;
    public string altitudeMode;
    public double originLongitudeDeg;
    public double originLatitudeDeg;
    public double originAltitudeM;
    public float suggestedStartTimeS;
    public float suggestedAirborneStartTimeS;
    public float suggestedMotionStartTimeS;
    public string suggestedStartKind;
    public string terrainPrecomputedSource;
    public bool terrainPrecomputedResolved;
    public double terrainPrecomputedGroundAltitudeM;
    public float terrainPrecomputedGroundOffsetM;
    public float terrainPrecomputedGroundPostMedianZM;
    public bool terrainPrecomputedGlobalLiftApplied;
    public float terrainPrecomputedGlobalLiftM;
    public int terrainPrecomputedCandidateCount;
    public int terrainPrecomputedFastNegativeCount;
}

[Serializable]
public class CsvVisualizerReplayPoint
{
    /// <summary>
    /// The HUD and the pilot cockpit read speed, vario, roll, pitch and yaw from the current point.
    /// The cockpit wraps yaw with Mathf.Repeat, so a stored -90 shows as heading 270.
    /// </summary>
    public float timeS;
    public float xM;
    public float yM;
    public float zM;
    public double longitudeDeg;
    public double latitudeDeg;
    public double altitudeM;
    public float rollDeg;
    public float pitchDeg;
    public float yawDeg;
    public float speedKmh;
    public float varioMs;
    public float motorRaw;
    public float rssi;
    public float rssi2;
    public float tql;
    public float tql2;
}

[Serializable]
public class CsvVisualizerReplayManeuver
{
    public string type;
    public string label;
    public string source;
    public float startTimeS;
    public float peakTimeS;
    public float endTimeS;
    public int rotations;
    public float rotationDeg;
    public float confidence;
}
