// Stand-in for Unity's SpriteRenderer: its bounds are the sprite's size x scale.
namespace UnityEngine
{
    /// <summary>
    /// Describe reports only an enabled renderer with a sprite, and adds alpha when it is below
    /// one.
    /// </summary>
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        public override Bounds bounds
        {
            get
            {
                Vector3 size = sprite == null ? Vector3.zero : Vector3.Scale(sprite.size, transform.lossyScale);
                return new Bounds(transform.position, size);
            }
        }

        internal override string Describe()
        {
            if (!enabled || sprite == null)
                return null;

            return color.a < 1 ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "sprite={0} alpha={1:F2}", sprite.name, color.a)
                               : "sprite=" + sprite.name;
        }
    }
}
