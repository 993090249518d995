// Stand-in for Unity's Collider2D: a 2D collider, always a trigger here.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position + (Vector3)offset, Vector3.zero); }
        }
    }
}
