// Stand-in for UnityEngine.UI (Unity UI): Graphic, Image, Selectable, Button, Dropdown, Outline and the
// layout components. Button clicks and dropdown values work; looks and layout are only stored, except that a vertical
// preferred-size ContentSizeFitter gives its rect the summed preferred height of its rows.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color selectedColor;
        public Color disabledColor;
        public float colorMultiplier;
    }

    public class Selectable : UIBehaviour
    {
        public enum Transition
        {
            None,
            ColorTint
        }

        public Transition transition = Transition.ColorTint;
        public ColorBlock colors;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    /// <summary>Options and value shared by the legacy Dropdown and TMP_Dropdown stand-ins.</summary>
    public abstract class OptionDropdown : Selectable
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public List<OptionData> options = new List<OptionData>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        private int _value;

        /// <summary>Clamped to the options; a change raises onValueChanged.</summary>
        public int value
        {
            get { return _value; }
            set
            {
                int previous = _value;
                SetValueWithoutNotify(value);
                if (_value != previous)
                {
                    onValueChanged.Invoke(_value);
                }
            }
        }

        public void SetValueWithoutNotify(int input)
        {
            _value = Mathf.Clamp(input, 0, Mathf.Max(0, options.Count - 1));
        }

        public void ClearOptions()
        {
            options.Clear();
            _value = 0;
        }

        public void AddOptions(List<string> labels)
        {
            foreach (string label in labels)
            {
                options.Add(new OptionData(label));
            }
        }

        public void RefreshShownValue()
        {
        }
    }

    public class Dropdown : OptionDropdown
    {
    }

    public class Outline : UIBehaviour
    {
        public Color effectColor;
        public Vector2 effectDistance;
    }

    public class HorizontalOrVerticalLayoutGroup : UIBehaviour
    {
        public TextAnchor childAlignment;
        public float spacing;
        public bool childControlWidth;
        public bool childControlHeight;
        public bool childForceExpandWidth = true;
        public bool childForceExpandHeight = true;
        public RectOffset padding = new RectOffset();
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        public FitMode horizontalFit;
        public FitMode verticalFit;

        // The height a vertical preferred-size fit gives a stack of rows: the active children's
        // LayoutElement.preferredHeight summed (what the popup hit-test reads as its panel's height).
        internal float PreferredHeight()
        {
            float height = 0f;
            for (int i = 0; i < transform.childCount; i++)
            {
                LayoutElement element = transform.GetChild(i).GetComponent<LayoutElement>();
                height += element != null && element.gameObject.activeSelf ? Mathf.Max(0f, element.preferredHeight) : 0f;
            }

            return height;
        }
    }

    public class LayoutElement : UIBehaviour
    {
        public float preferredHeight = -1f;
        public float flexibleWidth = -1f;
    }
}
