/*
 * Builds at runtime a dropdown-style popup from uGUI and TextMeshPro objects that lets the user
 * pick either an aircraft model from a model selector or a camera view mode from a follow camera,
 * depending on popupMode. Missing references are searched for on each frame. The UI tree is built
 * once a parent canvas exists, and its rows are rebuilt whenever the number of selectable entries
 * changes. A cached selected index and text decide when the header and row highlights are redrawn.
 * Clicking the header toggles the panel, clicking a row applies that choice to the selector or
 * camera, and a left click outside both closes the panel.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.InputSystem;

/// <summary>
/// The component creates and owns all of its UI objects, and only one instance is allowed per
/// GameObject, so a model popup and a view popup need separate GameObjects; hudColumnIndex places
/// them side by side.
/// </summary>
[DisallowMultipleComponent]
public class CsvVisualizerReplayModelPopup : MonoBehaviour
{
    /// <summary>
    /// Chooses the data source: ModelSelection reads and writes modelSelector, and ViewSelection
    /// reads and writes cameraRig; every mode-dependent method branches on this value.
    /// </summary>
    public enum PopupMode
    {
        ModelSelection,
        ViewSelection
    }

    [Header("Mode")]
    public PopupMode popupMode = PopupMode.ModelSelection;

    [Header("References")]
    [Tooltip("Model Selector für die Modellauswahl.")]
    public CsvVisualizerReplayModelSelector modelSelector;
    [Tooltip("Follow Camera für die Flugansichtsauswahl.")]
    public CsvVisualizerFollowCamera cameraRig;
    [Tooltip("Canvas oder anderes UI-RectTransform, unter dem das Popup erzeugt wird. Leer = erstes Canvas in der Szene.")]
    public RectTransform uiParent;

    [Header("Placement")]
    [Tooltip("Wenn aktiv und HUD Reference gesetzt ist, wird das Popup relativ zum HUD ausgerichtet.")]
    public bool alignToHudReference = true;
    [Tooltip("Optional: Das HUD-Panel, an dessen rechter Oberkante sich das Popup ausrichten soll.")]
    public RectTransform hudReference;
    [Tooltip("Offset relativ zur rechten oberen Ecke des HUD-Panels. X positiv = weiter nach rechts, Y negativ = weiter nach unten.")]
    public Vector2 hudOffset = new Vector2(18f, -8f);
    [Tooltip("Horizontale Reihenfolge der Popup-Felder neben dem HUD. 0 = erstes Feld, 1 = zweites Feld.")]
    public int hudColumnIndex = 0;
    [Tooltip("Abstand zwischen zwei Popup-Feldern.")]
    public float hudHorizontalSpacing = 16f;
    [Tooltip("Fallback-Position relativ zum UI Parent, falls keine HUD Reference gesetzt ist.")]
    public Vector2 anchoredPosition = new Vector2(16f, -18f);

    [Header("Layout")]
    public float width = 220f;
    public float titleHeight = 22f;
    public float titleGap = 4f;
    public float rowHeight = 38f;
    public float gapBelowHeader = 2f;
    public float textPaddingX = 10f;
    /// <summary>
    /// When true, a row click closes the panel after applying the selection; when false the panel
    /// stays open and only the highlight moves.
    /// </summary>
    public bool closeOnSelection = true;

    [Header("Titles")]
    public string modelTitle = "Modellauswahl";
    public string viewTitle = "Flugansicht";
    /// <summary>
    /// Prefixes are prepended to the header text only when showSelectionPrefix is true.
    /// </summary>
    public string modelPrefix = "";
    public string viewPrefix = "";

    [Header("Style")]
    public float titleFontSize = 18f;
    public float fontSize = 22f;
    public Color titleColor = Color.white;
    public Color headerBackground = new Color(0.07f, 0.12f, 0.18f, 0.92f);
    public Color panelBackground = new Color(0.05f, 0.08f, 0.12f, 0.94f);
    public Color rowNormal = new Color(0f, 0f, 0f, 0f);
    public Color rowSelected = new Color(0.18f, 0.58f, 1f, 0.28f);
    public Color textColor = Color.white;
    public Color selectedTextColor = Color.white;
    public Color arrowColor = new Color(1f, 1f, 1f, 0.95f);
    public bool showSelectionPrefix = false;
    public TMP_FontAsset fontAssetOverride;

    /// <summary>
    /// Root of the generated hierarchy; it is null until BuildUi runs, and LateUpdate uses it as
    /// the already-built flag.
    /// </summary>
    private RectTransform _root;
    private TextMeshProUGUI _titleLabel;
    private RectTransform _headerRect;
    private Button _headerButton;
    private Image _headerImage;
    private TextMeshProUGUI _headerLabel;
    private TextMeshProUGUI _headerArrow;
    private RectTransform _panelRect;
    private Image _panelImage;
    private VerticalLayoutGroup _panelLayout;
    private ContentSizeFitter _panelSizeFitter;
    /// <summary>
    /// Maps each row position to an index into modelSelector.availableModels, so disabled or
    /// incomplete entries get no row; the list stays empty in ViewSelection mode.
    /// </summary>
    private readonly List<int> _selectableModelIndices = new List<int>();
    /// <summary>
    /// Row objects in panel order; each frame their count is compared with GetSelectableCount to
    /// decide whether the rows must be rebuilt.
    /// </summary>
    private readonly List<RowUi> _rows = new List<RowUi>();

    private bool _isOpen;
    /// <summary>
    /// Sentinel that matches no real result (valid indices are zero or more, and a missing source
    /// gives -1), so the first comparison always counts as a change.
    /// </summary>
    private int _lastKnownSelectedIndex = -999;
    private string _lastKnownSelectedText = string.Empty;
    /// <summary>
    /// Set after the first successful HUD alignment and never reset, so the fallback
    /// anchoredPosition is not applied again even if the HUD reference later goes away.
    /// </summary>
    private bool _hasValidHudPlacement = false;
    /// <summary>
    /// Replay player used only for language lookups; it is taken from the camera rig's target when
    /// possible.
    /// </summary>
    private CsvVisualizerReplayPlayer _player;

    /// <summary>
    /// If no UI parent can be found yet, building is left to LateUpdate, which retries on every
    /// frame.
    /// </summary>
    private void Start()
    {
        ResolveReferences();

        if (uiParent == null)
        {
            return;
        }

        BuildUi();
        UpdateRootPlacement();

        // Rows are created only once the selector or camera exists; otherwise the UI shell stays
        // empty until LateUpdate finds a source.
        if (HasValidSource())
        {
            RebuildMenu();
            RefreshVisualState(true);
        }
    }

    /// <summary>
    /// Per-frame driver; running in LateUpdate means selection changes made in other components'
    /// Update calls are seen in the same frame.
    /// </summary>
    private void LateUpdate()
    {
        ResolveReferences();

        if (_root == null)
        {
            if (uiParent == null)
            {
                return;
            }

            BuildUi();
        }

        if (!HasValidSource())
        {
            return;
        }

        // The index map is rebuilt every frame so that enabling, disabling or adding models shows
        // up; rows are recreated only when the count differs, for example when three usable models
        // become two.
        RebuildSelectableIndexMap();
        if (_rows.Count != GetSelectableCount())
        {
            RebuildMenu();
        }

        UpdateRootPlacement();

        if (NeedsVisualRefresh())
        {
            RefreshVisualState(true);
        }

        // The header is excluded from the outside test because its button fires on release: if a
        // press on the header closed the panel here, the click that follows would open it again.
        if (_isOpen && WasLeftClickPressedThisFrame())
        {
            Vector2 pointerPosition = GetPointerPosition();
            if (!IsPointerInside(_headerRect, pointerPosition) && !IsPointerInside(_panelRect, pointerPosition))
            {
                SetOpen(false);
            }
        }
    }

    /// <summary>
    /// Fills each missing reference by searching. A search repeats on every call while its target
    /// is still null, and references assigned in the Inspector are never replaced.
    /// </summary>
    private void ResolveReferences()
    {
        if (modelSelector == null)
        {
            modelSelector = FindAnyObjectByType<CsvVisualizerReplayModelSelector>();
        }

        if (cameraRig == null)
        {
            if (Camera.main != null)
            {
                cameraRig = Camera.main.GetComponent<CsvVisualizerFollowCamera>();
            }

            if (cameraRig == null)
            {
                cameraRig = FindAnyObjectByType<CsvVisualizerFollowCamera>();
            }
        }

        // The player is taken from the camera rig's target first, so both popups read the language
        // of the replay the camera follows.
        if (_player == null)
        {
            if (cameraRig != null && cameraRig.target != null)
            {
                _player = cameraRig.target;
            }

            if (_player == null)
            {
                _player = FindAnyObjectByType<CsvVisualizerReplayPlayer>();
            }
        }

        if (uiParent == null)
        {
            Canvas canvas = FindFirstObjectByType<Canvas>();
            if (canvas != null)
            {
                uiParent = canvas.GetComponent<RectTransform>();
            }
        }
    }

    /// <summary>
    /// A source is valid only with a UI parent plus the object that matches the mode; most building
    /// and drawing code checks this first.
    /// </summary>
    private bool HasValidSource()
    {
        if (uiParent == null)
        {
            return false;
        }

        if (popupMode == PopupMode.ModelSelection)
        {
            return modelSelector != null;
        }

        return cameraRig != null;
    }

    /// <summary>
    /// Public so other code can force a full rebuild; it does nothing before BuildUi has created
    /// the panel.
    /// </summary>
    public void RebuildMenu()
    {
        if (_panelRect == null || !HasValidSource())
        {
            return;
        }

        ClearRows();
        RebuildSelectableIndexMap();

        // One row per selectable position, numbered from zero; in model mode row n stands for
        // availableModels[_selectableModelIndices[n]].
        for (int selectableIndex = 0; selectableIndex < GetSelectableCount(); selectableIndex++)
        {
            RowUi row = CreateRow(selectableIndex);
            _rows.Add(row);
        }

        RefreshVisualState(true);
    }

    public void TogglePopup()
    {
        SetOpen(!_isOpen);
    }

    public void ClosePopup()
    {
        SetOpen(false);
    }

    /// <summary>
    /// Builds the fixed part of the tree under uiParent: a title, a clickable header that shows the
    /// current choice and an arrow, and a hidden panel that receives the rows. All children hang
    /// from the root's top-left corner and stack downward.
    /// </summary>
    private void BuildUi()
    {
        _root = CreateRect(BuildRootName(), uiParent);
        _root.anchorMin = new Vector2(0.5f, 0.5f);
        _root.anchorMax = new Vector2(0.5f, 0.5f);
        _root.pivot = new Vector2(0f, 1f);
        // Root height covers only the title and the header; with the defaults it is 22 + 4 + 38 =
        // 64, and the panel lies below this rect.
        _root.sizeDelta = new Vector2(width, titleHeight + titleGap + rowHeight);

        RectTransform titleRect = CreateRect("Title", _root);
        titleRect.anchorMin = new Vector2(0f, 1f);
        titleRect.anchorMax = new Vector2(0f, 1f);
        titleRect.pivot = new Vector2(0f, 1f);
        titleRect.anchoredPosition = Vector2.zero;
        titleRect.sizeDelta = new Vector2(width, titleHeight);
        _titleLabel = titleRect.gameObject.AddComponent<TextMeshProUGUI>();
        ConfigureText(_titleLabel, TextAlignmentOptions.MidlineLeft, titleColor, FontStyles.Bold, titleFontSize);
        _titleLabel.text = GetTitleText();

        _headerRect = CreateRect("Header", _root);
        _headerRect.anchorMin = new Vector2(0f, 1f);
        _headerRect.anchorMax = new Vector2(0f, 1f);
        _headerRect.pivot = new Vector2(0f, 1f);
        _headerRect.anchoredPosition = new Vector2(0f, -(titleHeight + titleGap));
        _headerRect.sizeDelta = new Vector2(width, rowHeight);

        _headerImage = _headerRect.gameObject.AddComponent<Image>();
        _headerImage.color = headerBackground;

        Outline headerOutline = _headerRect.gameObject.AddComponent<Outline>();
        headerOutline.effectColor = new Color(1f, 1f, 1f, 0.18f);
        headerOutline.effectDistance = new Vector2(1f, -1f);

        _headerButton = _headerRect.gameObject.AddComponent<Button>();
        _headerButton.transition = Selectable.Transition.ColorTint;
        ColorBlock headerColors = _headerButton.colors;
        headerColors.normalColor = Color.white;
        headerColors.highlightedColor = new Color(1f, 1f, 1f, 0.96f);
        headerColors.pressedColor = new Color(0.92f, 0.92f, 0.92f, 0.96f);
        headerColors.selectedColor = Color.white;
        headerColors.disabledColor = Color.white;
        headerColors.colorMultiplier = 1f;
        _headerButton.colors = headerColors;
        _headerButton.onClick.AddListener(TogglePopup);

        RectTransform headerLabelRect = CreateRect("HeaderLabel", _headerRect);
        headerLabelRect.anchorMin = Vector2.zero;
        headerLabelRect.anchorMax = Vector2.one;
        headerLabelRect.offsetMin = new Vector2(textPaddingX, 0f);
        // The right inset of 26 reserves room for the arrow label, which is anchored to the
        // header's right edge.
        headerLabelRect.offsetMax = new Vector2(-26f, 0f);
        _headerLabel = headerLabelRect.gameObject.AddComponent<TextMeshProUGUI>();
        ConfigureText(_headerLabel, TextAlignmentOptions.MidlineLeft, textColor, FontStyles.Normal, fontSize);

        RectTransform arrowRect = CreateRect("HeaderArrow", _headerRect);
        arrowRect.anchorMin = new Vector2(1f, 0f);
        arrowRect.anchorMax = new Vector2(1f, 1f);
        arrowRect.pivot = new Vector2(1f, 0.5f);
        arrowRect.sizeDelta = new Vector2(20f, rowHeight);
        arrowRect.anchoredPosition = new Vector2(-8f, 0f);
        _headerArrow = arrowRect.gameObject.AddComponent<TextMeshProUGUI>();
        ConfigureText(_headerArrow, TextAlignmentOptions.Center, arrowColor, FontStyles.Normal, fontSize);
        _headerArrow.text = "▼";

        _panelRect = CreateRect("Panel", _root);
        _panelRect.anchorMin = new Vector2(0f, 1f);
        _panelRect.anchorMax = new Vector2(0f, 1f);
        _panelRect.pivot = new Vector2(0f, 1f);
        // With the defaults the panel starts 22 + 4 + 38 + 2 = 66 units below the root's top edge,
        // just under the header.
        _panelRect.anchoredPosition = new Vector2(0f, -(titleHeight + titleGap + rowHeight + gapBelowHeader));
        _panelRect.sizeDelta = new Vector2(width, 0f);

        _panelImage = _panelRect.gameObject.AddComponent<Image>();
        _panelImage.color = panelBackground;

        Outline panelOutline = _panelRect.gameObject.AddComponent<Outline>();
        panelOutline.effectColor = new Color(1f, 1f, 1f, 0.14f);
        panelOutline.effectDistance = new Vector2(1f, -1f);

        _panelLayout = _panelRect.gameObject.AddComponent<VerticalLayoutGroup>();
        _panelLayout.childAlignment = TextAnchor.UpperCenter;
        _panelLayout.spacing = 0f;
        _panelLayout.childControlWidth = true;
        _panelLayout.childControlHeight = true;
        _panelLayout.childForceExpandWidth = true;
        _panelLayout.childForceExpandHeight = false;
        _panelLayout.padding = new RectOffset(0, 0, 0, 0);

        // The vertical layout stacks the rows at their preferred height, and this fitter sets the
        // panel height to their sum; for example, three rows of 38 give 114. The width stays at
        // the fixed value set above.
        _panelSizeFitter = _panelRect.gameObject.AddComponent<ContentSizeFitter>();
        _panelSizeFitter.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
        _panelSizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;

        // The panel starts closed; after this, only SetOpen shows or hides it.
        _panelRect.gameObject.SetActive(false);
        _isOpen = false;
    }

    private string BuildRootName()
    {
        if (popupMode == PopupMode.ViewSelection)
        {
            return "ViewPopupRoot";
        }

        return "ModelPopupRoot";
    }

    /// <summary>
    /// An empty field, or a default title in any of the three languages, is replaced by the
    /// translated text, so an untouched Inspector value follows the replay language; any other text
    /// is shown as typed.
    /// </summary>
    private string GetTitleText()
    {
        if (popupMode == PopupMode.ModelSelection)
        {
            if (string.IsNullOrWhiteSpace(modelTitle) || IsDefaultTitle(modelTitle, "Modellauswahl", "Model selection", "Selección de modelo"))
            {
                return TrLocal("hud_model_selection", "Modellauswahl");
            }

            return modelTitle;
        }

        if (string.IsNullOrWhiteSpace(viewTitle) || IsDefaultTitle(viewTitle, "Flugansicht", "Flight view", "Vista de vuelo"))
        {
            return TrLocal("hud_flight_view", "Flugansicht");
        }

        return viewTitle;
    }

    private string GetSelectionPrefix()
    {
        if (!showSelectionPrefix)
        {
            return string.Empty;
        }

        if (popupMode == PopupMode.ViewSelection)
        {
            return viewPrefix;
        }

        return modelPrefix;
    }

    /// <summary>
    /// Positions the root on each frame. With a HUD reference, the HUD's top-right corner is
    /// converted to uiParent's local space, and the camera stays null for overlay canvases, as
    /// RectTransformUtility expects.
    /// </summary>
    private void UpdateRootPlacement()
    {
        if (_root == null || uiParent == null)
        {
            return;
        }

        if (alignToHudReference && hudReference != null)
        {
            Canvas canvas = uiParent.GetComponentInParent<Canvas>();
            Camera canvasCamera = null;
            if (canvas != null && canvas.renderMode != RenderMode.ScreenSpaceOverlay)
            {
                canvasCamera = canvas.worldCamera;
            }

            // Rechte obere Ecke des HUD-Panels (World-Space der Corner [2] = Top-Right).
            Vector3[] hudCorners = new Vector3[4];
            hudReference.GetWorldCorners(hudCorners);
            Vector2 hudTopRightScreen = RectTransformUtility.WorldToScreenPoint(canvasCamera, hudCorners[2]);

            // Screen-Punkt → Local-Koordinaten des uiParent, damit _root korrekt
            // innerhalb des UI-Parents positioniert wird.
            Vector2 localPoint;
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(uiParent, hudTopRightScreen, canvasCamera, out localPoint))
            {
                // Worked example: for the second column (index 1), with width 220 and spacing 16,
                // offsetX is 236; with the default hudOffset, the root's left edge lands 254 units
                // right of the HUD corner and 8 units below it.
                float offsetX = hudColumnIndex * (width + hudHorizontalSpacing);
                float targetX = localPoint.x + hudOffset.x + offsetX;
                float targetY = localPoint.y + hudOffset.y;
                // localPosition is used because localPoint is expressed in uiParent's local space,
                // which is the root's parent space.
                _root.localPosition = new Vector3(targetX, targetY, 0f);
                _hasValidHudPlacement = true;
                return;
            }
        }

        // Without a usable HUD conversion, the fixed fallback position is applied, measured from
        // the centre anchor set in BuildUi.
        if (!_hasValidHudPlacement)
        {
            _root.anchoredPosition = anchoredPosition;
        }
    }

    /// <summary>
    /// Example: for entries [A usable, B disabled, C without prefab, D usable] the map becomes [0,
    /// 3], so two rows appear and row 1 shows D.
    /// </summary>
    private void RebuildSelectableIndexMap()
    {
        _selectableModelIndices.Clear();

        if (popupMode != PopupMode.ModelSelection || modelSelector == null || modelSelector.availableModels == null)
        {
            return;
        }

        for (int modelIndex = 0; modelIndex < modelSelector.availableModels.Count; modelIndex++)
        {
            CsvVisualizerReplayModelSelector.ReplayAircraftModelEntry entry = modelSelector.availableModels[modelIndex];
            if (entry == null || !entry.enabled || entry.prefab == null)
            {
                continue;
            }

            _selectableModelIndices.Add(modelIndex);
        }
    }

    private int GetSelectableCount()
    {
        if (popupMode == PopupMode.ViewSelection)
        {
            if (cameraRig == null)
            {
                return 0;
            }

            // View rows come straight from the camera's label array, so row n is view mode n.
            return cameraRig.GetViewModeLabels().Length;
        }

        return _selectableModelIndices.Count;
    }

    /// <summary>
    /// Out-of-range positions, including the -1 given for a missing source, return an empty string,
    /// which RefreshVisualState replaces with a placeholder. A model name falls back to the entry
    /// id when its display name is blank.
    /// </summary>
    private string GetDisplayName(int selectableIndex)
    {
        if (popupMode == PopupMode.ViewSelection)
        {
            if (cameraRig == null)
            {
                return string.Empty;
            }

            string[] labels = cameraRig.GetViewModeLabels();
            if (selectableIndex < 0 || selectableIndex >= labels.Length)
            {
                return string.Empty;
            }

            return labels[selectableIndex];
        }

        if (selectableIndex < 0 || selectableIndex >= _selectableModelIndices.Count)
        {
            return string.Empty;
        }

        int modelIndex = _selectableModelIndices[selectableIndex];
        CsvVisualizerReplayModelSelector.ReplayAircraftModelEntry entry = modelSelector.availableModels[modelIndex];
        if (entry == null)
        {
            return string.Empty;
        }

        if (!string.IsNullOrWhiteSpace(entry.displayName))
        {
            return entry.displayName;
        }

        return entry.id;
    }

    /// <summary>
    /// Returns the position to highlight, or -1 when the source is missing; in view mode this is
    /// the current view enum value cast to int.
    /// </summary>
    private int GetCurrentSelectedIndex()
    {
        if (popupMode == PopupMode.ViewSelection)
        {
            if (cameraRig == null)
            {
                return -1;
            }

            return (int)cameraRig.CurrentViewMode;
        }

        if (modelSelector == null)
        {
            return -1;
        }

        return modelSelector.CurrentSelectableIndex;
    }

    private void ApplySelection(int selectableIndex)
    {
        if (popupMode == PopupMode.ViewSelection)
        {
            if (cameraRig != null)
            {
                // The row index is clamped to 0 through 2 before the cast, so any other value maps
                // to the nearer end of that range.
                cameraRig.SetViewMode((CsvVisualizerFollowCamera.CameraViewMode)Mathf.Clamp(selectableIndex, 0, 2));
            }
            return;
        }

        if (modelSelector != null)
        {
            modelSelector.SelectModelByIndex(selectableIndex);
        }
    }

    /// <summary>
    /// Per-frame change test against the values stored by the last RefreshVisualState; renaming the
    /// selected entry counts as a change even when the index stays the same.
    /// </summary>
    private bool NeedsVisualRefresh()
    {
        int currentIndex = GetCurrentSelectedIndex();
        string currentText = GetDisplayName(currentIndex);
        return currentIndex != _lastKnownSelectedIndex || currentText != _lastKnownSelectedText;
    }

    /// <summary>
    /// Builds one row: the LayoutElement gives it rowHeight inside the panel's vertical layout, the
    /// Image acts as both background and raycast target, and the label fills the row minus
    /// textPaddingX on each side.
    /// </summary>
    private RowUi CreateRow(int selectableIndex)
    {
        RowUi row = new RowUi();
        row.selectableIndex = selectableIndex;

        row.rect = CreateRect("Row_" + selectableIndex, _panelRect);
        LayoutElement layoutElement = row.rect.gameObject.AddComponent<LayoutElement>();
        layoutElement.preferredHeight = rowHeight;
        layoutElement.flexibleWidth = 1f;

        row.background = row.rect.gameObject.AddComponent<Image>();
        row.background.color = rowNormal;

        row.button = row.rect.gameObject.AddComponent<Button>();
        row.button.transition = Selectable.Transition.ColorTint;
        ColorBlock rowColors = row.button.colors;
        rowColors.normalColor = Color.white;
        rowColors.highlightedColor = new Color(1f, 1f, 1f, 0.98f);
        rowColors.pressedColor = new Color(0.94f, 0.94f, 0.94f, 0.98f);
        rowColors.selectedColor = Color.white;
        rowColors.disabledColor = Color.white;
        rowColors.colorMultiplier = 1f;
        row.button.colors = rowColors;

        RectTransform labelRect = CreateRect("Label", row.rect);
        labelRect.anchorMin = Vector2.zero;
        labelRect.anchorMax = Vector2.one;
        labelRect.offsetMin = new Vector2(textPaddingX, 0f);
        labelRect.offsetMax = new Vector2(-textPaddingX, 0f);

        row.label = labelRect.gameObject.AddComponent<TextMeshProUGUI>();
        ConfigureText(row.label, TextAlignmentOptions.Center, textColor, FontStyles.Normal, fontSize);

        // The lambda captures this row's selectableIndex, so each row applies its own position;
        // the forced refresh moves the highlight at once instead of waiting for the next frame's
        // change test.
        row.button.onClick.AddListener(() =>
        {
            ApplySelection(selectableIndex);
            RefreshVisualState(true);

            if (closeOnSelection)
            {
                SetOpen(false);
            }
        });

        return row;
    }

    /// <summary>
    /// Shared text setup: labels are single-line with an ellipsis on overflow, and raycastTarget is
    /// off so clicks reach the Image on the header or row beneath.
    /// </summary>
    private void ConfigureText(TextMeshProUGUI text, TextAlignmentOptions alignment, Color color, FontStyles fontStyle, float size)
    {
        text.font = fontAssetOverride != null ? fontAssetOverride : TMP_Settings.defaultFontAsset;
        text.fontSize = size;
        text.color = color;
        text.fontStyle = fontStyle;
        text.alignment = alignment;
        text.enableWordWrapping = false;
        text.overflowMode = TextOverflowModes.Ellipsis;
        text.margin = Vector4.zero;
        text.raycastTarget = false;
    }

    /// <summary>
    /// Redraws the header and rows from the current selection. The cache is stored before
    /// placeholder text is substituted, so it holds the raw value that NeedsVisualRefresh compares
    /// against.
    /// </summary>
    private void RefreshVisualState(bool force)
    {
        if (!HasValidSource())
        {
            return;
        }

        int currentIndex = GetCurrentSelectedIndex();
        string currentText = GetDisplayName(currentIndex);

        if (!force && currentIndex == _lastKnownSelectedIndex && currentText == _lastKnownSelectedText)
        {
            return;
        }

        _lastKnownSelectedIndex = currentIndex;
        _lastKnownSelectedText = currentText;

        if (_titleLabel != null)
        {
            _titleLabel.text = GetTitleText();
        }

        // Placeholder used when nothing is selected or the name is blank: a fixed word per
        // language in model mode, and a translated key in view mode.
        if (string.IsNullOrWhiteSpace(currentText))
        {
            currentText = popupMode == PopupMode.ModelSelection ? LocalUiText("Modell", "Model", "Modelo") : TrLocal("hud_view", "Ansicht");
        }

        _headerLabel.text = GetSelectionPrefix() + currentText;
        _headerArrow.text = _isOpen ? "▲" : "▼";

        for (int i = 0; i < _rows.Count; i++)
        {
            RowUi row = _rows[i];
            // Row i is highlighted when its position equals the current index; unselected rows get
            // three leading spaces so their text roughly lines up with the check mark.
            bool selected = i == currentIndex;
            string marker = selected ? "✓ " : "   ";
            row.label.text = marker + GetDisplayName(i);
            row.background.color = selected ? rowSelected : rowNormal;
            row.label.color = selected ? selectedTextColor : textColor;
            row.label.fontStyle = selected ? FontStyles.Bold : FontStyles.Normal;
        }
    }


    /// <summary>
    /// Example: a player language code of " EN " becomes "en"; without a player, or with a blank
    /// code, the result is "de".
    /// </summary>
    private string CurrentLanguageCodeOrDefault()
    {
        if (_player != null && !string.IsNullOrWhiteSpace(_player.CurrentLanguageCode))
        {
            return _player.CurrentLanguageCode.Trim().ToLowerInvariant();
        }

        return "de";
    }

    /// <summary>
    /// Any code other than "en" or "es" falls back to the German text.
    /// </summary>
    private string LocalUiText(string german, string english, string spanish)
    {
        switch (CurrentLanguageCodeOrDefault())
        {
            case "en":
                return english;
            case "es":
                return spanish;
            default:
                return german;
        }
    }

    /// <summary>
    /// Once a player exists, the value from its Tr method is returned as is; the German fallback
    /// applies only while no player has been found.
    /// </summary>
    private string TrLocal(string key, string germanFallback)
    {
        if (_player != null)
        {
            return _player.Tr(key);
        }

        return germanFallback;
    }

    /// <summary>
    /// The comparison trims the value and ignores case, so " flight VIEW " matches the English
    /// default; null is treated as empty.
    /// </summary>
    private bool IsDefaultTitle(string value, string german, string english, string spanish)
    {
        string normalized = (value ?? string.Empty).Trim();
        return string.Equals(normalized, german, System.StringComparison.OrdinalIgnoreCase) ||
               string.Equals(normalized, english, System.StringComparison.OrdinalIgnoreCase) ||
               string.Equals(normalized, spanish, System.StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Keeps the open flag, panel visibility and arrow glyph together; TogglePopup, ClosePopup, the
    /// outside-click check and row clicks all go through here.
    /// </summary>
    private void SetOpen(bool open)
    {
        _isOpen = open;

        if (_panelRect != null)
        {
            _panelRect.gameObject.SetActive(open);
        }

        if (_headerArrow != null)
        {
            _headerArrow.text = open ? "▲" : "▼";
        }
    }

    /// <summary>
    /// Reads the Input System mouse directly; without a mouse device no outside click is ever
    /// detected, and GetPointerPosition falls back to the screen origin.
    /// </summary>
    private bool WasLeftClickPressedThisFrame()
    {
        return Mouse.current != null && Mouse.current.leftButton.wasPressedThisFrame;
    }

    private Vector2 GetPointerPosition()
    {
        if (Mouse.current != null)
        {
            return Mouse.current.position.ReadValue();
        }

        return Vector2.zero;
    }

    /// <summary>
    /// An inactive rect never counts as containing the pointer, so a closed panel is treated as
    /// outside.
    /// </summary>
    private bool IsPointerInside(RectTransform rect, Vector2 pointerPosition)
    {
        if (rect == null || !rect.gameObject.activeInHierarchy)
        {
            return false;
        }

        // Like the placement, a canvas that is not an overlay is hit-tested through its camera.
        Canvas canvas = rect.GetComponentInParent<Canvas>();
        Camera canvasCamera = canvas != null && canvas.renderMode != RenderMode.ScreenSpaceOverlay ? canvas.worldCamera : null;
        return RectTransformUtility.RectangleContainsScreenPoint(rect, pointerPosition, canvasCamera);
    }

    /// <summary>
    /// Rows are destroyed back to front and the list is emptied at once; in play mode Destroy takes
    /// effect at the end of the frame, so rows built in the same call coexist with the old objects
    /// until then.
    /// </summary>
    private void ClearRows()
    {
        for (int i = _rows.Count - 1; i >= 0; i--)
        {
            if (_rows[i] != null && _rows[i].rect != null)
            {
                SafeDestroy(_rows[i].rect.gameObject);
            }
        }

        _rows.Clear();
    }

    /// <summary>
    /// Parenting with worldPositionStays set to false keeps plain local values instead of
    /// compensating for the parent's transform.
    /// </summary>
    private RectTransform CreateRect(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        return go.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Destroy is used in play mode, and DestroyImmediate outside it, where deferred destruction is
    /// not available.
    /// </summary>
    private void SafeDestroy(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        if (Application.isPlaying)
        {
            Destroy(go);
        }
        else
        {
            DestroyImmediate(go);
        }
    }

    /// <summary>
    /// Per-row references are kept so RefreshVisualState can recolour and relabel rows without
    /// searching the hierarchy; the stored selectableIndex equals the row's list position.
    /// </summary>
    private class RowUi
    {
        public int selectableIndex;
        public RectTransform rect;
        public Button button;
        public Image background;
        public TextMeshProUGUI label;
    }
}
