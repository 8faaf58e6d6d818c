using UnityEngine;

public class CsvVisualizerReplayHud : MonoBehaviour
{
    public CsvVisualizerReplayPlayer player;
    public CsvVisualizerFollowCamera cameraRig;
}
