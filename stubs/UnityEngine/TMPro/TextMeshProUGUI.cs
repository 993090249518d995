// Stand-in for TextMesh Pro's TextMeshProUGUI: text on a canvas.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
