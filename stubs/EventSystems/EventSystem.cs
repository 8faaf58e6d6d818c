// Stand-in for UnityEngine.EventSystems (Unity UI): UIBehaviour, the base of the UI components, and
// EventSystem, whose pointer test looks for raycast-target Graphics under a Canvas at the mouse.
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; private set; }

        private void OnEnable()
        {
            current = this;
        }

        private void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }

        /// <summary>
        /// This stub tests each active raycast-target Graphic's rectangle against the mouse with no
        /// camera, as for an overlay canvas. Unity instead asks its input module whether the
        /// pointer is over a UI object.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            if (Mouse.current == null)
            {
                return false;
            }

            Vector2 pointer = Mouse.current.position.ReadValue();
            foreach (Graphic graphic in FindObjectsByType<Graphic>(FindObjectsSortMode.None))
            {
                if (!graphic.raycastTarget || !graphic.isActiveAndEnabled || graphic.GetComponentInParent<Canvas>() == null)
                {
                    continue;
                }

                RectTransform rect = graphic.transform as RectTransform;
                if (rect != null && RectTransformUtility.RectangleContainsScreenPoint(rect, pointer, null))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
