// Stand-in for TextMesh Pro's TMP_Text: text with a size, color and alignment.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text;
        public float fontSize;
        public Color color = Color.white;
        public TextAlignmentOptions alignment;

        internal override string Describe()
        {
            return "text=\"" + (text ?? "").Replace("\n", "\\n") + "\"";
        }
    }
}
