// Stand-in for Unity's Material: a named material; nothing draws with it here.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }
}
