using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A small cockpit panel below the HUD, shown only in the pilot view: roll, pitch, heading,
/// altitude and speed, and the button that switches the pilot horizon.
/// </summary>
[DisallowMultipleComponent]
public class CsvVisualizerPilotCockpit : MonoBehaviour
{
    public CsvVisualizerReplayPlayer player;
    public CsvVisualizerFollowCamera cameraRig;
    public CsvVisualizerReplayHud hud;

    private const float Width = 260f;
    private const float TextHeight = 130f;
    private const float ButtonHeight = 34f;

    private GameObject _root;
    private TextMeshProUGUI _text;
    private TextMeshProUGUI _horizonLabel;

    private void LateUpdate()
    {
        if (_root == null)
        {
            // The panel hangs below the HUD panel, so it waits until the HUD has built its UI.
            if (hud == null || hud.PanelRect == null)
            {
                return;
            }

            BuildUi(hud.PanelRect);
        }

        CsvVisualizerReplayPoint point = player != null ? player.CurrentPoint : null;
        bool visible = point != null && cameraRig != null && cameraRig.CurrentViewMode == CsvVisualizerFollowCamera.CameraViewMode.Pilot;
        _root.SetActive(visible);
        if (!visible)
        {
            return;
        }

        _text.text = player.Tr("hud_roll") + ": " + point.rollDeg.ToString("0") + "°\n"
            + player.Tr("hud_pitch") + ": " + point.pitchDeg.ToString("0") + "°\n"
            + player.Tr("hud_heading") + ": " + Mathf.Repeat(point.yawDeg, 360f).ToString("000") + "°\n"
            + player.Tr("hud_altitude") + ": " + player.CurrentReplayRelativeAltitudeM.ToString("0.0") + " m\n"
            + player.Tr("hud_speed") + ": " + point.speedKmh.ToString("0") + " km/h";
        _horizonLabel.text = player.Tr(cameraRig.PilotHorizonEnabled ? "hud_pilot_horizon_on" : "hud_pilot_horizon_off");
    }

    private void BuildUi(RectTransform hudPanel)
    {
        // The banner below the HUD panel is 34 high with 6 above; the cockpit leaves room for it.
        RectTransform root = CsvVisualizerReplayHud.CreateRect("PilotCockpit", hudPanel, new Vector2(0f, -(hudPanel.sizeDelta.y + 46f)), new Vector2(Width, TextHeight + ButtonHeight));
        root.gameObject.AddComponent<Image>().color = new Color(0.05f, 0.08f, 0.12f, 0.85f);
        _text = CsvVisualizerReplayHud.CreateText("Text", root, Vector2.zero, new Vector2(Width, TextHeight), TextAlignmentOptions.TopLeft, 18f);
        _horizonLabel = CsvVisualizerReplayHud.CreateButton("Horizon", root, new Vector2(0f, -TextHeight), new Vector2(Width, ButtonHeight), () =>
        {
            if (cameraRig != null)
            {
                cameraRig.TogglePilotHorizonEnabled();
            }
        });
        _root = root.gameObject;
    }
}
