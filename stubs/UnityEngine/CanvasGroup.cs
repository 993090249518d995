// Stand-in for Unity's CanvasGroup: the alpha and interactable state of a UI subtree.
using System.Globalization;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;

        internal override string Describe()
        {
            return string.Format(CultureInfo.InvariantCulture, "alpha={0:F2}", alpha);
        }
    }
}
