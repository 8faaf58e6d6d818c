// Stand-in for UnityEngine.RectTransform, RectTransformUtility, Canvas and the small UI value types
// (Unity UI). Rectangles are laid out as on a Screen Space Overlay canvas: the root canvas covers the
// screen, children follow anchors, pivot, sizeDelta and anchoredPosition; no scale or rotation.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay
    }

    public enum TextAnchor
    {
        UpperCenter = 1
    }

    public class RectOffset
    {
        public int left;
        public int right;
        public int top;
        public int bottom;

        public RectOffset()
        {
        }

        public RectOffset(int left, int right, int top, int bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        // anchoredPosition is kept; localPosition follows it, and a direct write to localPosition
        // (noticed as a change from the value last written here) is taken back into it.
        private Vector2 _anchoredPosition;
        private Vector3 _writtenLocalPosition;
        private bool _hasWrittenLocalPosition;

        public Vector2 anchoredPosition
        {
            get
            {
                Resolve(out _, out _);
                return _anchoredPosition;
            }
            set
            {
                _anchoredPosition = value;
                _hasWrittenLocalPosition = false;
                Resolve(out _, out _);
            }
        }

        public Vector2 offsetMin
        {
            get
            {
                Vector2 p = anchoredPosition;
                return new Vector2(p.x - sizeDelta.x * pivot.x, p.y - sizeDelta.y * pivot.y);
            }
            set
            {
                // Moves the lower-left edge and keeps the upper-right one.
                Vector2 d = value - offsetMin;
                anchoredPosition = new Vector2(_anchoredPosition.x + d.x * (1f - pivot.x), _anchoredPosition.y + d.y * (1f - pivot.y));
                sizeDelta = sizeDelta - d;
            }
        }

        public Vector2 offsetMax
        {
            get
            {
                Vector2 p = anchoredPosition;
                return new Vector2(p.x + sizeDelta.x * (1f - pivot.x), p.y + sizeDelta.y * (1f - pivot.y));
            }
            set
            {
                Vector2 d = value - offsetMax;
                anchoredPosition = new Vector2(_anchoredPosition.x + d.x * pivot.x, _anchoredPosition.y + d.y * pivot.y);
                sizeDelta = sizeDelta + d;
            }
        }

        /// <summary>Screen-space corners (z 0): bottom-left, top-left, top-right, bottom-right.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Rect screen = GetScreenRect();
            fourCornersArray[0] = new Vector3(screen.xMin, screen.yMin, 0f);
            fourCornersArray[1] = new Vector3(screen.xMin, screen.yMax, 0f);
            fourCornersArray[2] = new Vector3(screen.xMax, screen.yMax, 0f);
            fourCornersArray[3] = new Vector3(screen.xMax, screen.yMin, 0f);
        }

        internal Rect GetScreenRect()
        {
            Resolve(out Vector2 pivotScreen, out Vector2 size);
            return new Rect(pivotScreen.x - size.x * pivot.x, pivotScreen.y - size.y * pivot.y, size.x, size.y);
        }

        internal Vector2 GetPivotScreenPoint()
        {
            Resolve(out Vector2 pivotScreen, out _);
            return pivotScreen;
        }

        private void Resolve(out Vector2 pivotScreen, out Vector2 size)
        {
            RectTransform parentRect = parent as RectTransform;
            if (parentRect == null)
            {
                // Any Canvas here is sized to the screen whatever its renderMode, and no scale
                // factor is applied; in Unity a World Space canvas keeps the size set on its own
                // RectTransform.
                if (GetComponent<Canvas>() != null)
                {
                    size = new Vector2(Screen.width, Screen.height);
                    pivotScreen = new Vector2(size.x * pivot.x, size.y * pivot.y);
                    return;
                }

                size = sizeDelta;
                pivotScreen = _anchoredPosition;
                return;
            }

            parentRect.Resolve(out Vector2 parentPivot, out Vector2 parentSize);
            Vector2 parentMin = new Vector2(-parentSize.x * parentRect.pivot.x, -parentSize.y * parentRect.pivot.y);
            Vector2 lowAnchor = new Vector2(parentMin.x + parentSize.x * anchorMin.x, parentMin.y + parentSize.y * anchorMin.y);
            Vector2 highAnchor = new Vector2(parentMin.x + parentSize.x * anchorMax.x, parentMin.y + parentSize.y * anchorMax.y);
            size = highAnchor - lowAnchor + sizeDelta;
            UI.ContentSizeFitter fitter = GetComponent<UI.ContentSizeFitter>();
            if (fitter != null && fitter.verticalFit == UI.ContentSizeFitter.FitMode.PreferredSize)
            {
                // Applied on every read; in Unity a ContentSizeFitter sets the size only when the
                // layout is rebuilt.
                size.y = fitter.PreferredHeight();
            }
            Vector2 reference = new Vector2(Mathf.LerpUnclamped(lowAnchor.x, highAnchor.x, pivot.x), Mathf.LerpUnclamped(lowAnchor.y, highAnchor.y, pivot.y));

            Vector3 local = localPosition;
            if (_hasWrittenLocalPosition && (local.x != _writtenLocalPosition.x || local.y != _writtenLocalPosition.y))
            {
                _anchoredPosition = new Vector2(local.x - reference.x, local.y - reference.y);
            }

            _writtenLocalPosition = new Vector3(reference.x + _anchoredPosition.x, reference.y + _anchoredPosition.y, local.z);
            _hasWrittenLocalPosition = true;
            if (local.x != _writtenLocalPosition.x || local.y != _writtenLocalPosition.y)
            {
                localPosition = _writtenLocalPosition;
            }

            pivotScreen = new Vector2(parentPivot.x + _writtenLocalPosition.x, parentPivot.y + _writtenLocalPosition.y);
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }

            Vector3 screen = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(screen.x, screen.y);
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The cam argument is ignored and the result is always true; Unity casts a ray from
            // cam when one is given and returns false when it misses the rect's plane.
            Vector2 pivotScreen = rect.GetPivotScreenPoint();
            localPoint = new Vector2(screenPoint.x - pivotScreen.x, screenPoint.y - pivotScreen.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            // The cam argument is ignored here, while Unity uses it to map the screen point onto
            // the rect.
            return rect.GetScreenRect().Contains(screenPoint);
        }
    }
}
