// Stand-in for Unity's Font: a named placeholder font with its material.
namespace UnityEngine
{
    public class Font : Object
    {
        public Material material { get; private set; }

        public Font(string name)
        {
            this.name = name;
            material = new Material(name + " Material");
        }
    }
}
