/// <summary>
/// MainScene hands one of these to each tile's SpriteLoader.
/// </summary>
public enum TileType
{
    RockBig,
    Shoal
}
