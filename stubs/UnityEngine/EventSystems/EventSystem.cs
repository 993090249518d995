// Stand-in for Unity's EventSystem: a raycast hits the pressable Buttons whose screen rectangle
// holds the point.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        private void OnEnable()
        {
            current = this;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (var obj in EngineHost.objects)
            {
                var button = obj.GetComponent<Button>();
                if (button != null && button.IsPressable() && obj.transform is RectTransform rect && rect.Contains(eventData.position))
                    raycastResults.Add(new RaycastResult { gameObject = obj });
            }
        }
    }
}
