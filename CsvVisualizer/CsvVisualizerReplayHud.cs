/*
 * Builds the replay HUD lazily. The first LateUpdate that finds a Canvas creates the panel, its
 * six buttons and a hidden warning banner, and later frames only rewrite texts. Every label goes
 * through player.Tr, so the text follows the player's language each frame. ButtonKeys, the actions
 * and the names in BuildUi share one index, which also indexes _buttonLabels. PanelRect exposes
 * the built panel so the pilot cockpit can place itself under it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the replay HUD at runtime under the first Canvas: a text panel with the playback state,
/// a reception warning banner below it and two rows of playback buttons.
/// </summary>
[DisallowMultipleComponent]
public class CsvVisualizerReplayHud : MonoBehaviour
{
    public CsvVisualizerReplayPlayer player;
    public CsvVisualizerFollowCamera cameraRig;

    private const float Width = 420f;
    private const float TextHeight = 230f;
    private const float ButtonHeight = 34f;
    /// <summary>
    /// Index i here matches actions[i] and names[i] in BuildUi. The three arrays must keep the same
    /// length, because BuildUi writes _buttonLabels, which is sized from this array, once for each
    /// action.
    /// </summary>
    private static readonly string[] ButtonKeys = { "hud_play", "hud_reset", "hud_flight_start", "hud_prev_warning", "hud_next_warning", "hud_show_tracking" };

    private RectTransform _root;
    private TextMeshProUGUI _text;
    private GameObject _banner;
    private TextMeshProUGUI _bannerLabel;
    private readonly TextMeshProUGUI[] _buttonLabels = new TextMeshProUGUI[ButtonKeys.Length];

    /// <summary>
    /// Null until BuildUi has run. The pilot cockpit waits for a non-null value before it builds
    /// its own panel below this one.
    /// </summary>
    public RectTransform PanelRect => _root;

    private void LateUpdate()
    {
        // _root doubles as the built flag. With no Canvas in the scene the frame is skipped, and
        // the next LateUpdate tries again.
        if (_root == null)
        {
            Canvas canvas = FindFirstObjectByType<Canvas>();
            if (canvas == null)
            {
                return;
            }

            BuildUi(canvas.GetComponent<RectTransform>());
        }

        if (player == null)
        {
            // Tr is a method of the player, so without a player this text cannot be localized and
            // stays fixed.
            _text.text = "HUD aktiv\nPlayer nicht zugewiesen oder noch nicht gefunden.";
            _banner.SetActive(false);
            return;
        }

        for (int i = 0; i < ButtonKeys.Length; i++)
        {
            // Button 0 shows the pause key while playing and the play key otherwise. The other
            // buttons always show their own key.
            _buttonLabels[i].text = player.Tr(i == 0 && player.IsPlaying ? "hud_pause" : ButtonKeys[i]);
        }

        // The banner shows only when a replay is loaded and a warning is active. Its label is
        // rewritten even while it is hidden, so it is current the moment it appears.
        _banner.SetActive(player.HasReplay && player.ReceptionWarningActive);
        _bannerLabel.text = player.Tr("hud_warning_banner") + player.ActiveReceptionWarningText;
        // BuildStatusText reads fields of the current point without a null check, so it is called
        // only when HasReplay is true.
        _text.text = player.Tr("hud_title") + "\n" + (player.HasReplay ? BuildStatusText() : player.Tr("hud_replay_not_ready"));
    }

    private string BuildStatusText()
    {
        CsvVisualizerReplayPoint point = player.CurrentPoint;
        // Shows "-" when no camera rig is assigned, instead of a view name.
        string view = cameraRig != null ? player.LocalizeViewLabel(cameraRig.CurrentViewModeLabel) : "-";
        return player.Tr("hud_json_source") + ": " + player.LoadedJsonPath + "\n"
            + player.Tr("hud_time") + ": " + player.CurrentTimeS.ToString("0.0") + " / " + player.DurationS.ToString("0.0") + " s ("
            + player.Tr(player.IsPlaying ? "hud_status_running" : "hud_status_pause") + ")\n"
            + player.Tr("hud_altitude_zero") + ": " + player.CurrentReplayRelativeAltitudeM.ToString("0.0") + " m\n"
            + player.Tr("hud_speed") + ": " + point.speedKmh.ToString("0.0") + " km/h\n"
            + player.Tr("hud_vario") + ": " + point.varioMs.ToString("0.0") + " m/s\n"
            + player.Tr("hud_attitude") + ": " + player.Tr("hud_roll") + " " + point.rollDeg.ToString("0") + "°, "
            + player.Tr("hud_pitch") + " " + point.pitchDeg.ToString("0") + "°\n"
            + player.Tr("hud_view") + ": " + view + "\n"
            + player.Tr("hud_reception") + ": " + player.ReceptionStatusText;
    }

    private void BuildUi(RectTransform parent)
    {
        // Inset 16 from the canvas's top-left corner. The panel is 420 wide and 230 + 2 × 34 = 298
        // high: the text area plus two button rows.
        _root = CreateRect("ReplayHud", parent, new Vector2(16f, -16f), new Vector2(Width, TextHeight + 2f * ButtonHeight));
        _root.gameObject.AddComponent<Image>().color = new Color(0.05f, 0.08f, 0.12f, 0.85f);
        _text = CreateText("Text", _root, Vector2.zero, new Vector2(Width, TextHeight), TextAlignmentOptions.TopLeft, 18f);

        // Two rows of three: playback on the first, warnings and the tracking window on the second.
        UnityAction[] actions =
        {
            () => player.TogglePlayback(),
            () => player.ResetPlayback(),
            () => player.JumpToSuggestedStart(),
            () => player.SelectPreviousReceptionEvent(),
            () => player.SelectNextReceptionEvent(),
            () => cameraRig.TogglePictureInPictureWindowVisible()
        };
        string[] names = { "PlayPause", "Reset", "FlightStart", "PrevWarning", "NextWarning", "ShowTracking" };
        Vector2 buttonSize = new Vector2(Width / 3f, ButtonHeight);
        for (int i = 0; i < actions.Length; i++)
        {
            // Column is i % 3 and row is i / 3. Button 4, for example, lands at x = 140 and y =
            // -(230 + 34) = -264.
            Vector2 topLeft = new Vector2((i % 3) * buttonSize.x, -(TextHeight + (i / 3) * ButtonHeight));
            // Copies the element into a local so each lambda captures its own action. Capturing i
            // would leave every button reading the last value of the shared loop variable.
            UnityAction action = actions[i];
            _buttonLabels[i] = CreateButton(names[i], _root, topLeft, buttonSize, () =>
            {
                // Every button, including the ones that only touch the player, does nothing until
                // both the player and the camera rig are assigned.
                if (player != null && cameraRig != null)
                {
                    action();
                }
            });
        }

        // y = -(230 + 68 + 6) = -304 puts the banner 6 below the panel's bottom edge. It lies
        // outside the panel's own rectangle.
        RectTransform banner = CreateRect("Banner", _root, new Vector2(0f, -(TextHeight + 2f * ButtonHeight + 6f)), new Vector2(Width, ButtonHeight));
        banner.gameObject.AddComponent<Image>().color = new Color(0.75f, 0.12f, 0.08f, 0.92f);
        _bannerLabel = CreateText("Label", banner, Vector2.zero, banner.sizeDelta, TextAlignmentOptions.MidlineLeft, 17f);
        _banner = banner.gameObject;
        _banner.SetActive(false);
    }

    /// <summary>
    /// The anchors and the pivot both sit at the top-left, so topLeft is an offset from the
    /// parent's top-left corner and a negative y moves down. SetParent with false keeps these local
    /// values as given.
    /// </summary>
    internal static RectTransform CreateRect(string name, Transform parent, Vector2 topLeft, Vector2 size)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        RectTransform rect = go.GetComponent<RectTransform>();
        rect.anchorMin = new Vector2(0f, 1f);
        rect.anchorMax = new Vector2(0f, 1f);
        rect.pivot = new Vector2(0f, 1f);
        rect.anchoredPosition = topLeft;
        rect.sizeDelta = size;
        return rect;
    }

    internal static TextMeshProUGUI CreateText(string name, Transform parent, Vector2 topLeft, Vector2 size, TextAlignmentOptions alignment, float fontSize)
    {
        TextMeshProUGUI text = CreateRect(name, parent, topLeft, size).gameObject.AddComponent<TextMeshProUGUI>();
        text.font = TMP_Settings.defaultFontAsset;
        text.fontSize = fontSize;
        text.color = Color.white;
        text.alignment = alignment;
        text.margin = new Vector4(8f, 4f, 8f, 4f);
        // Labels do not receive raycasts, so clicks reach the Button underneath.
        text.raycastTarget = false;
        return text;
    }

    /// <summary>
    /// Returns the label rather than the Button, because callers only need to rewrite the text
    /// afterwards. The click goes to onClick through the Button on the background rect.
    /// </summary>
    internal static TextMeshProUGUI CreateButton(string name, Transform parent, Vector2 topLeft, Vector2 size, UnityAction onClick)
    {
        RectTransform rect = CreateRect(name, parent, topLeft, size);
        rect.gameObject.AddComponent<Image>().color = new Color(0.07f, 0.12f, 0.18f, 0.92f);
        rect.gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return CreateText("Label", rect, Vector2.zero, size, TextAlignmentOptions.Center, 16f);
    }
}
