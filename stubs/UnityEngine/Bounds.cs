// Stand-in for Unity's Bounds: an axis-aligned box given by its center and size.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min { get { return center - size / 2; } }
        public Vector3 max { get { return center + size / 2; } }

        /// <summary>
        /// True when the two boxes overlap in x and y (2D physics ignores z).
        /// </summary>
        internal bool Overlaps2D(Bounds other)
        {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
        }
    }
}
