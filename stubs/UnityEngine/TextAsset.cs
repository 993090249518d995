// Stand-in for Unity's TextAsset: the text of a file in Resources.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }
}
