/*
 * Each time the object is enabled, it sets its renderer's sprite to the one
 * GameResourcesController gives for its tile type, and does nothing if that controller has no
 * instance.
 */
using UnityEngine;

public class SpriteLoader : MonoBehaviour
{
    [SerializeField]
    private TileType tileType;
    [SerializeField]
    private SpriteRenderer mainRenderer;
	
	void OnEnable ()
    {
        if (GameResourcesController.instance == null)
            return;

        mainRenderer.sprite = GameResourcesController.instance.GetTileSprite(tileType);
	}
}
