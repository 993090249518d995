// Stand-in for Unity's UI Button: a click calls onClick; it can be pressed while it and every
// CanvasGroup above it are interactable.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;

        public UnityEvent onClick { get; } = new UnityEvent();

        internal bool IsPressable()
        {
            if (!enabled || !interactable || !gameObject.activeInHierarchy)
                return false;

            for (Transform t = transform; t != null; t = t.parent)
            {
                var group = t.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable)
                    return false;
            }

            return true;
        }

        internal override string Describe()
        {
            return IsPressable() ? "button" : "button(off)";
        }
    }
}
