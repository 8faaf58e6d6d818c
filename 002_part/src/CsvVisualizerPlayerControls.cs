using UnityEngine;

public class CsvVisualizerPlayerControls : MonoBehaviour
{
    public CsvVisualizerReplayPlayer player;
}
