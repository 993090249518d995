/// <summary>
/// The order of CanvasBehaviour.menusList.
/// </summary>
public enum MenuType
{
    Main,
    InGame,
    Final,
    Pause
}
