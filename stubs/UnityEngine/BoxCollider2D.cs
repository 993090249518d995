// Stand-in for Unity's BoxCollider2D: a box of size x scale around the object's position.
using System;

namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position + (Vector3)offset, new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y)));
            }
        }
    }
}
