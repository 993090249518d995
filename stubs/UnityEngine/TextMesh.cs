// Stand-in for Unity's TextMesh: legacy 3D text, drawn by the MeshRenderer it requires.
namespace UnityEngine
{
    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color color = Color.white;

        internal override string Describe()
        {
            return "text=\"" + text + "\" font=" + (font == null ? "none" : font.name);
        }
    }
}
