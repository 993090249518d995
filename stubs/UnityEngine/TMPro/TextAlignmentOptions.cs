// Stand-in for TextMesh Pro's TextAlignmentOptions.
namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center
    }
}
