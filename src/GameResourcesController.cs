/*
 * Holds the sprite lists assigned in the inspector and returns a random sprite for a tile type. A
 * static instance is set in Awake for other scripts to use.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameResourcesController : MonoBehaviour
{
    public static GameResourcesController instance;

    [SerializeField]
    List<Sprite> shoalSprites;

    [SerializeField]
    List<Sprite> bigRockSprites;

    private void Awake()
    {
        instance = this;
    }

    public Sprite GetShoalSprite()
    {
        // Random.Range with ints excludes the upper bound, so any index 0 to Count-1 can come out;
        // the list must not be empty, or indexing throws.
        return shoalSprites[Random.Range(0, shoalSprites.Count)];
    }

    public Sprite GetBigRockSprite()
    {
        return bigRockSprites[Random.Range(0, bigRockSprites.Count)];
    }

    public Sprite GetTileSprite(TileType tileType)
    {
        switch (tileType)
        {
            case TileType.RockBig:
                return GetBigRockSprite();
            case TileType.Shoal:
                return GetShoalSprite();
            // Tile types other than RockBig and Shoal get no sprite: a warning is logged and null
            // is returned.
            default:
                Debug.LogWarning("No such category!");
                return null;
        }
    }
}
