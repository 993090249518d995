/*
 * Makes an archer fire arrows at a moving target at intervals, aiming where the target will be
 * when the arrow arrives. Each frame outside the tutorial, it estimates the target's velocity from
 * its change in position and runs the shot countdown on GameController.deltaTime. It also turns
 * the archer smoothly toward the intercept point. When the countdown runs out, it resets to the
 * configured interval and starts Shoot. Shoot plays the animation, waits 0.3 real seconds,
 * recomputes the intercept and launches a pooled arrow. A revive request puts the next shot five
 * seconds away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShootingBehaviour : MonoBehaviour
{
    List<Subscription> subscriptionList = new List<Subscription>();

    [SerializeField]
    private Transform targetTransform;
    [SerializeField]
    private Transform arrowSpawnTransform;
    [SerializeField]
    private Transform archerTransform;
    [SerializeField]
    private Animator mainAnimator;

    Transform thisTransform;


    Quaternion archerTargetRotation;
    Vector3 calculatedTargetPosition;

    Vector3 targetSpeedVector, targetPreviousPosition;

    bool haveTarget;

    /// <summary>
    /// These defaults are replaced by config values in Awake.
    /// </summary>
    float timeBetweenShot = 1,
          bulletSpeed = 2,
          currentTimeShot;

    const float ARCHER_ROTATION_COEFF = 3f;

    const float REVIVE_SHOOTING_TIME = 5f;
    const float FIRST_TIME_SHOOT = 5f;

    IEnumerator shootRoutine;

    private void Awake()
    {
        // The first shot waits FIRST_TIME_SHOOT seconds of game time.
        currentTimeShot = FIRST_TIME_SHOOT;
        thisTransform = transform;

        subscriptionList.Add(EventAggregator.PlayerReviveRequested.Subscribe(HandleReviveRequest));

        LoadConfigValues();
    }

    void LoadConfigValues()
    {
        timeBetweenShot = DataController.GetFloatValue("EnemyShipFireTime");
        bulletSpeed = DataController.GetFloatValue("ArrowSpeed");
    }

    IEnumerator Shoot()
    {
        mainAnimator.Play("Bowman");

        // The target can become null during this wait, so it is checked afterwards.
        yield return new WaitForSecondsRealtime(0.3f);

        if (targetTransform == null)
            yield break;

        // Arrow speed is multiplied by tileSize to get world units, and the shooter's own velocity
        // is passed as zero.
        Vector3 shootPosition = InterceptCalculator.FirstOrderIntercept(thisTransform.position, Vector3.zero, bulletSpeed * GameController.tileSize, 
                                                                        targetTransform.position, targetSpeedVector);

        // A NaN component is treated as no usable intercept, and the shot is skipped. The
        // countdown has already reset, so the next attempt waits a full interval.
        if (float.IsNaN(shootPosition.x) || float.IsNaN(shootPosition.y) || float.IsNaN(shootPosition.z))
        {
            yield break;
        }

        GameObject arrowObj = MarchingBytes.EasyObjectPool.instance.GetObjectFromPool("Arrow", arrowSpawnTransform.position, Quaternion.identity);

        EventAggregator.SoundRequested.Publish(SoundType.ArrowShoot);

        arrowObj.GetComponent<ArrowBehaviour>().SetUp(shootPosition, bulletSpeed * GameController.tileSize);
    }

    void Update()
    {
        if (GameController.isTutorial)
            return;

        CalculateTargetSpeed();

        if (currentTimeShot > 0)
        {
            currentTimeShot -= GameController.deltaTime;
        }
        else
        {
            currentTimeShot = timeBetweenShot;

            // Stops a Shoot still waiting on its delay before starting a new one, so at most one
            // is pending.
            if (shootRoutine != null)
            {
                StopCoroutine(shootRoutine);
                shootRoutine = null;
            }

            shootRoutine = Shoot();
            StartCoroutine(shootRoutine);
        }

        ArcherRotationUpdate();
    }

    void ArcherRotationUpdate()
    {
        if (targetTransform == null)
            return;

        Vector3 interceptPoint = InterceptCalculator.FirstOrderIntercept(thisTransform.position, Vector3.zero, bulletSpeed * GameController.tileSize,
                                                         targetTransform.position, targetSpeedVector);

        Vector3 v = interceptPoint - thisTransform.position;

        float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
        // Atan2 measures from the +x axis, so subtracting 90 makes 0 face +y. For example, a
        // target straight above gives 90 - 90 = 0.
        angle -= 90;

        if (float.IsNaN(angle))
            return;

        archerTargetRotation = Quaternion.Euler(0, 0, angle);

        // Slerp with a frame-scaled factor eases the archer toward the aim instead of snapping to
        // it.
        archerTransform.rotation = Quaternion.Slerp(archerTransform.rotation, archerTargetRotation, GameController.deltaTime * ARCHER_ROTATION_COEFF);
    }

    void CalculateTargetSpeed()
    {
        if (targetTransform == null)
        {
            targetSpeedVector = Vector3.zero;
            haveTarget = false;
            return;
        }

        // When a target first appears, the previous position is seeded with the current one, so
        // the first speed is zero rather than a jump from an old position.
        if (!haveTarget)
        {
            haveTarget = true;
            targetPreviousPosition = targetTransform.position;
        }

        // Velocity is the change in position divided by Time.deltaTime. For example, 0.1 units in
        // a 0.02 s frame gives 5 units per second.
        targetSpeedVector = (targetTransform.position - targetPreviousPosition) / Time.deltaTime;

        targetPreviousPosition = targetTransform.position;
    }

    void HandleReviveRequest()
    {
        currentTimeShot = REVIVE_SHOOTING_TIME;
    }

    private void OnDestroy()
    {
        foreach (var subs in subscriptionList)
        {
            subs.Unsubscribe();
        }
    }
}
