// Stand-in for Unity's UI Image: a sprite and how much of it is filled.
using System.Globalization;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;

        internal override string Describe()
        {
            return string.Format(CultureInfo.InvariantCulture, "image={0} fill={1:F2}", sprite == null ? "none" : sprite.name, fillAmount);
        }
    }
}
