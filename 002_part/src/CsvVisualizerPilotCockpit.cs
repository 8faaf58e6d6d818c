using UnityEngine;

public class CsvVisualizerPilotCockpit : MonoBehaviour
{
    public CsvVisualizerReplayPlayer player;
    public CsvVisualizerFollowCamera cameraRig;
    public CsvVisualizerReplayHud hud;
}
