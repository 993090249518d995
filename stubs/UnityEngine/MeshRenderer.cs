// Stand-in for Unity's MeshRenderer: the renderer beside a TextMesh.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
