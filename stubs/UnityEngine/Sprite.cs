// Stand-in for Unity's Sprite: blank art with a name and a size in world units.
namespace UnityEngine
{
    public class Sprite : Object
    {
        internal readonly Vector2 size;

        public Sprite(string name, Vector2 size)
        {
            this.name = name;
            this.size = size;
        }
    }
}
