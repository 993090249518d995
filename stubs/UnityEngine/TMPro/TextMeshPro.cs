// Stand-in for TextMesh Pro's TextMeshPro: text in the world.
namespace TMPro
{
    public class TextMeshPro : TMP_Text
    {
    }
}
