using MarchingBytes;
using UnityEngine;

/// <summary>
/// Pooled arrow: faces its target, flies straight to it on GameController.deltaTime and goes back
/// to the pool on arrival.
/// </summary>
public class ArrowBehaviour : MonoBehaviour
{
    Vector3 target;
    float speed;

    public void SetUp(Vector3 target, float speed)
    {
        this.target = target;
        this.speed = speed;

        // The arrow points along its up axis, as the archer does.
        Vector3 direction = target - transform.position;
        transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90);
    }

    private void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * GameController.deltaTime);

        if ((transform.position - target).sqrMagnitude < 0.0001f)
        {
            EasyObjectPool.instance.ReturnObjectToPool(gameObject);
        }
    }
}
