using UnityEngine;

/// <summary>
/// Follows the boat's height, keeping the offset it had at the start, and tells the booster
/// spawner each time it has advanced one more tile.
/// </summary>
public class CameraBehaviour : MonoBehaviour
{
    [SerializeField]
    private SpeedBoosterSpawner boosterSpawner;

    Camera mainCamera;
    Subscription positionSubscription;

    float startY;
    float offsetY;
    bool isOffsetSet;
    int tilesPassed;

    public float cameraHalfHeight
    {
        get { return mainCamera.orthographicSize; }
    }

    private void Awake()
    {
        mainCamera = GetComponent<Camera>();
        startY = transform.position.y;
        positionSubscription = HeroBehaviour.heroPositonChanged.Subscribe(HandleHeroPositionChange);
    }

    void HandleHeroPositionChange(Vector3 heroPosition)
    {
        // The offset is taken from the first position the boat publishes, one frame after it
        // started moving.
        if (!isOffsetSet)
        {
            offsetY = startY - heroPosition.y;
            isOffsetSet = true;
        }

        var position = transform.position;
        position.y = heroPosition.y + offsetY;
        transform.position = position;

        while (position.y - startY >= (tilesPassed + 1) * GameController.tileSize)
        {
            tilesPassed++;
            boosterSpawner.TilePassed();
        }
    }

    private void OnDestroy()
    {
        positionSubscription.Unsubscribe();
    }
}
