// Stand-in for the Input System (UnityEngine.InputSystem): Keyboard.current and Mouse.current are fed by
// the host. A press or scroll belongs to the frame (Time.frameCount) in which the host fed it.
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    /// <summary>
    /// Only eight keys exist here, while the Input System's Key enum covers the whole keyboard.
    /// </summary>
    public enum Key
    {
        Space,
        Home,
        End,
        LeftArrow,
        RightArrow,
        PageUp,
        PageDown,
        Escape
    }

    public class Keyboard
    {
        /// <summary>
        /// Never null in this stub. In the Input System, Keyboard.current is null when no keyboard
        /// is present.
        /// </summary>
        public static Keyboard current { get; } = new Keyboard();

        private readonly Dictionary<Key, KeyControl> _keys = new Dictionary<Key, KeyControl>();

        public KeyControl this[Key key]
        {
            get
            {
                if (!_keys.TryGetValue(key, out KeyControl control))
                {
                    control = new KeyControl();
                    _keys[key] = control;
                }

                return control;
            }
        }

        public KeyControl spaceKey { get { return this[Key.Space]; } }
        public KeyControl homeKey { get { return this[Key.Home]; } }
        public KeyControl endKey { get { return this[Key.End]; } }
        public KeyControl leftArrowKey { get { return this[Key.LeftArrow]; } }
        public KeyControl rightArrowKey { get { return this[Key.RightArrow]; } }
        public KeyControl pageUpKey { get { return this[Key.PageUp]; } }
        public KeyControl pageDownKey { get { return this[Key.PageDown]; } }
        public KeyControl escapeKey { get { return this[Key.Escape]; } }

        /// <summary>Host: the key is pressed in the current frame.</summary>
        public void Press(Key key)
        {
            this[key].Press();
        }
    }

    public class Mouse
    {
        /// <summary>
        /// Never null in this stub. In the Input System, Mouse.current is null when no mouse is
        /// present.
        /// </summary>
        public static Mouse current { get; } = new Mouse();

        public Vector2Control position { get; } = new Vector2Control(false);
        public Vector2Control scroll { get; } = new Vector2Control(true);
        public ButtonControl leftButton { get; } = new ButtonControl();

        /// <summary>Host: the pointer's screen position, kept until moved.</summary>
        public void SetPosition(Vector2 screenPosition)
        {
            position.Set(screenPosition);
        }

        /// <summary>Host: the left button is pressed in the current frame.</summary>
        public void PressLeft()
        {
            leftButton.Press();
        }

        /// <summary>Host: wheel notches (y) in the current frame.</summary>
        public void Scroll(float y)
        {
            scroll.Set(new Vector2(0f, y));
        }
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class ButtonControl
    {
        private int _pressedFrame = -1;

        /// <summary>
        /// Here this is true only in the frame of the host's last Press, and no release or held
        /// state is kept. The Input System tracks real button down and up changes.
        /// </summary>
        public bool wasPressedThisFrame { get { return Time.frameCount == _pressedFrame; } }

        internal void Press()
        {
            _pressedFrame = Time.frameCount;
        }
    }

    public class KeyControl : ButtonControl
    {
    }

    public class Vector2Control
    {
        private readonly bool _onlyThisFrame;
        private Vector2 _value;
        private int _frame;

        internal Vector2Control(bool onlyThisFrame)
        {
            _onlyThisFrame = onlyThisFrame;
        }

        public Vector2 ReadValue()
        {
            return !_onlyThisFrame || _frame == Time.frameCount ? _value : Vector2.zero;
        }

        internal void Set(Vector2 value)
        {
            _value = value;
            _frame = Time.frameCount;
        }
    }
}
