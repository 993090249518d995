/*
 * Drives the player boat. Each frame it moves along its up axis at tileSize times three
 * multipliers (boost, shoal, thirst), turns smoothly toward a target rotation and publishes the
 * score as whole tiles travelled. Tap input and steering wheel events change the target rotation
 * or boost speed, trigger colliders handle death, shoals, bottles and boosters, and a coroutine
 * slows the boat while thirst is active. A revive request finds a free spot ahead, clears
 * obstacles around it and plays a blinking invincibility period with the collider off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroBehaviour : MonoBehaviour
{
    /// <summary>
    /// Static, so listeners can subscribe without a reference to the boat; Update publishes the
    /// position on it each frame that game time runs.
    /// </summary>
    static public BaseEvent<Vector3> heroPositonChanged = new BaseEvent<Vector3>();

    [SerializeField]
    Collider2D mainCollider;

    [SerializeField]
    List<SpriteRenderer> renderersList;

    [SerializeField]
    GameObject spritesParent;

    [SerializeField]
    RectTransform steeringWheelRect;

    [SerializeField]
    Transform boatSailTransform;

    Transform transform;

    #region Speed

    float speed
    {
        // World units per second. Example: tileSize 1, boost 1.8, shoal 0.5, thirst 1 give 0.9
        // units per second, before GameController.deltaTime scales it.
        get { return GameController.tileSize * currentSpeedCoeff * shoalCoeff * thirstCoeff; }
    }

    float animationSpeed
    {
        get { return currentSpeedCoeff * shoalCoeff * thirstCoeff * ANIMATION_SPEED_COEFF; }
    }

    /// <summary>
    /// Seconds left before a boost starts to fade; counted down with unscaled Time.deltaTime in
    /// Update.
    /// </summary>
    float timeToDecelerate;
    float currentSpeedCoeff = 1f;
    float shoalCoeff = 1f;
    float thirstCoeff = 1f;

    /// <summary>
    /// Multiplication coefficient, by which straight speed is increased
    /// </summary>
    float defaultSpeedCoeff = 1f;

    /// <summary>
    /// Adds this angle to each of turning inputs
    /// </summary>
    float rotationAdder = ROTATION_LERP_COEFF;

    float turnCoeff = 1.5f;
    float speedUpCoeff = 1.8f;
    float shoalSpeedCoeff = 0.5f;
    float thirstDecreaseTime = 1;
    float thirstDecreaseRate = 0.1f;

    bool isThirstActivated;
    IEnumerator thirstRoutine;

    #endregion

    #region Angle

    // Angle limits are reversed, cause Quaternion.identity is 360, or 0
    const float ROTATION_LIMIT = 89;

    Vector3 startPosition;
    Quaternion targetRotation = Quaternion.identity;
    Vector2 boatColliderSize;

    const float ROTATION_LERP_COEFF = 5f;
    const float DECELERATE_SPEED_COEFF = 5f;

    #endregion

    #region Revive

    const float REVIVE_Y_STEP = 1;
    const float INVINCIBILITY_TIME = 2f;
    const float BLINKING_TIME = 0.2f;

    #endregion

    const float ANIMATION_SPEED_COEFF = 0.8f;
    const float TIME_BEFORE_DECELERATE = 0.5f;

    List<Subscription> subscriptionList = new List<Subscription>();

    private void Awake()
    {
        // Caches the component's transform in the field that hides the inherited property, so
        // later lines use this cached reference.
        transform = base.transform;
        startPosition = transform.position;
        boatColliderSize = mainCollider.bounds.size;
        subscriptionList.Add(EventAggregator.ControlInput.Subscribe(HandleControlInput));
        subscriptionList.Add(EventAggregator.PlayerThirstChanged.Subscribe(HandleThirstChange));
        subscriptionList.Add(EventAggregator.PlayerReviveRequested.Subscribe(HandleReviveRequest));
        subscriptionList.Add(EventAggregator.SteeringWheelRotationUpdated.Subscribe(HandleSteeringWheelUpdate));

        LoadConfigValues();
        SetAnimationSpeed(0);
    }

    void LoadConfigValues()
    {
        defaultSpeedCoeff = DataController.GetFloatValue("BoatSpeedBase");
        turnCoeff = DataController.GetFloatValue("BoatSpeedTurning");
        speedUpCoeff = DataController.GetFloatValue("BoatSpeedDoubleTap");
        shoalSpeedCoeff = DataController.GetFloatValue("BoatShoalSpeedCoeff");
        rotationAdder = DataController.GetFloatValue("BoatRotationAngle");
        // The configured angle is doubled once here.
        rotationAdder *= 2;
        thirstDecreaseTime = DataController.GetFloatValue("ThirstHeroSpeedDecreaseTime");
        thirstDecreaseRate = DataController.GetFloatValue("ThirstHeroSpeedDecreaseValue");
    }

    private void Update()
    {
        ScoreUpdate();

        // Uses scaled time, so the boat stands still while GameController has time frozen.
        transform.position += transform.up * speed * GameController.deltaTime;

        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, GameController.deltaTime * ROTATION_LERP_COEFF);
        steeringWheelRect.rotation = transform.rotation;

        if (timeToDecelerate <= 0)
        {
            // Once the boost timer runs out, the multiplier eases back toward defaultSpeedCoeff,
            // covering about 5 times the scaled frame time of the gap each frame, e.g. 8% at 60
            // fps.
            currentSpeedCoeff = Mathf.Lerp(currentSpeedCoeff, defaultSpeedCoeff, GameController.deltaTime * DECELERATE_SPEED_COEFF);
        }
        else
        {
            timeToDecelerate -= Time.deltaTime;
        }

        if (GameController.deltaTime > 0)
        {
            heroPositonChanged.Publish(transform.position);
        }
    }

    void SetAnimationSpeed(float value)
    {

    }

    void ScoreUpdate()
    {
        // Only the vertical distance counts, in whole tiles: start y 0, current y 7.6, tileSize 2
        // gives 3.8 and a published score of 3.
        var distance = Mathf.Abs(startPosition.y - transform.position.y) / GameController.tileSize;
        EventAggregator.ScoreUpdated.Publish(Mathf.FloorToInt(distance));
    }

    private void Accelerate(float targetAcceleration)
    {
        // Sets the multiplier at once rather than blending, and restarts the 0.5 second hold
        // before Update lets it fade.
        currentSpeedCoeff = targetAcceleration;
        timeToDecelerate = TIME_BEFORE_DECELERATE;
    }

    private void TurnLeft(float angle)
    {
        // Example: target at 80 degrees and a 15 degree turn would reach 95, past 89, so it is
        // refused; at 300 degrees (tilted right) the same turn is allowed and gives 315.
        if (targetRotation.eulerAngles.z + angle > ROTATION_LIMIT)
        {
            if(targetRotation.eulerAngles.z < 271)
            {
                return;
            }
        }

        targetRotation *= Quaternion.Euler(0, 0, angle);
    }

    private void TurnRight(float angle)
    {
        // Example: target at 280 and a 15 degree turn would give 265, below 271, so it is refused;
        // at 10 degrees the turn is allowed and wraps to 355.
        if (targetRotation.eulerAngles.z > ROTATION_LIMIT)
        {
            if (targetRotation.eulerAngles.z - angle < 271)
            {
                return;
            }
        }

        targetRotation *= Quaternion.Euler(0, 0, -angle);
    }

    #region Event handling

    void HandleControlInput(ControlType controlType)
    {
        switch(controlType)
        {
            case ControlType.Accelerate:
                Accelerate(speedUpCoeff);
                break;

            case ControlType.TurnLeft:
                TurnLeft(15f);
                break;

            case ControlType.TurnRight:
                TurnRight(15f);
                break;
        }
    }

    void HandleSteeringWheelUpdate(float turnAngle)
    {
        // During the tutorial only tap input turns the boat; steering wheel updates are ignored.
        if(GameController.isTutorial)
        {
            return;
        }

        // Negative wheel angles turn right and positive ones turn left; 0 does nothing.
        if(turnAngle < 0)
        {
            TurnRight(Mathf.Abs(turnAngle));
        }
        else if(turnAngle > 0)
        {
            TurnLeft(Mathf.Abs(turnAngle));
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // On a deadly hit the boat deactivates itself, and the rest of this method still runs; an
        // arrow that hits is hidden as well.
        if(IsDeadlyObject(collision))
        {
            EventAggregator.PlayerHasDied.Publish();
            gameObject.SetActive(false);
            EventAggregator.SoundRequested.Publish(SoundType.BoatCrash);

            if (collision.CompareTag("Arrow"))
            {
                collision.gameObject.SetActive(false);
            }

            Handheld.Vibrate();
        }

        if(collision.CompareTag("Shoal"))
        {
            // Halves speed while inside a shoal if the configured coefficient is 0.5;
            // OnTriggerExit2D restores 1.
            shoalCoeff = shoalSpeedCoeff;
        }

        if(collision.CompareTag("Bottle"))
        {
            EventAggregator.BottlePickedUp.Publish();
        }

        if(collision.CompareTag("SpeedBooster"))
        {
            EventAggregator.SoundRequested.Publish(SoundType.SpeedUp);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("SpeedBooster"))
        {
            // Re-applied every physics step inside a booster, so the boost hold keeps restarting
            // and only begins to fade after leaving it.
            Accelerate(speedUpCoeff);
        }
    }

    bool IsDeadlyObject(Collider2D collision)
    {
        return collision.CompareTag("Rock") || 
               collision.CompareTag("Coast") ||
               collision.CompareTag("EnemyShip") ||
               collision.CompareTag("Arrow");
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.tag == "Shoal")
        {
            shoalCoeff = 1f;
        }
    }

    IEnumerator ThirstHandleRoutine()
    {
        // Each step lowers the multiplier by the configured rate, e.g. 0.1 gives 0.9, 0.8 and so
        // on down to 0.5; the floor keeps the condition true, so the routine runs until
        // HandleThirstChange stops it.
        while (thirstCoeff > 0)
        {
            thirstCoeff -= thirstDecreaseRate;
            thirstCoeff = Mathf.Max(0.5f, thirstCoeff);
            yield return new WaitForSeconds(thirstDecreaseTime);
        }
    }

    void HandleThirstChange(float value)
    {
        // A positive value ends thirst: the slowdown is stopped and speed returns to full at once;
        // zero or less starts the slowdown unless it is already running.
        if(value > 0)
        {
            if(isThirstActivated)
            {
                if (thirstRoutine != null)
                {
                    StopCoroutine(thirstRoutine);
                    thirstRoutine = null;
                }

                thirstCoeff = 1;
                isThirstActivated = false;
            }
        }
        else
        {
            if(!isThirstActivated)
            {
                thirstRoutine = ThirstHandleRoutine();
                StartCoroutine(thirstRoutine);
                isThirstActivated = true;
            }
        }
    }

    void HandleReviveRequest()
    {
        var newPos = (Vector2)transform.position;
        newPos.x = 0;
        // The search box is twice the boat collider in each axis, centred at x 0.
        var boxSize = boatColliderSize * 2;
        var result = Physics2D.OverlapBoxAll(newPos, boxSize, 0);

        var moveY = true;
        // Moves the spot up one world unit at a time until the box no longer overlaps an enemy
        // ship.
        while(moveY)
        {
            moveY = false;

            for (int i = 0; i < result.Length; i++)
            {
                if (result[i].CompareTag("EnemyShip"))
                {
                    moveY = true;
                    newPos.y++;
                    result = Physics2D.OverlapBoxAll(newPos, boxSize, 0);
                    break;
                }
            }
        }

        // Checks half a box further ahead and hides the colliders found there, but the player's and
        // enemy ships', before placing the boat.
        newPos.y += boxSize.y / 2;
        result = Physics2D.OverlapBoxAll(newPos, boxSize, 0);

        for (int i = 0; i < result.Length; i++)
        {
            if (!result[i].CompareTag("Player") && !result[i].CompareTag("EnemyShip"))
            {
                result[i].gameObject.SetActive(false);
            }
        }

        newPos.y -= boxSize.y / 2;

        // Clears any boost and straightens both the real and target rotation before reactivating
        // the boat.
        currentSpeedCoeff = 1f;
        transform.position = newPos;
        transform.rotation = Quaternion.identity;
        targetRotation = Quaternion.identity;
        gameObject.SetActive(true);

        StartCoroutine(InvincibleRoutine());
    }

    IEnumerator InvincibleRoutine()
    {
        // The collider is off while the boat blinks, so it cannot collide with anything until the
        // routine ends.
        mainCollider.enabled = false;

        float time = INVINCIBILITY_TIME;
        var blinkingTime = BLINKING_TIME;
        var blinkingDecreaseCoeff = 0.95f;

        bool isEnabled = spritesParent.activeInHierarchy;

        // Each wait is 5% shorter than the last (0.2, 0.19, 0.1805 and so on), so the 2 seconds
        // are used up after 14 toggles.
        while (time > 0)
        {
            isEnabled = !isEnabled;
            EnableRenderers(isEnabled);

            spritesParent.SetActive(isEnabled);

            yield return new WaitForSeconds(blinkingTime);
            time -= blinkingTime;
            blinkingTime *= blinkingDecreaseCoeff;
        }

        // Ends fully visible with the collider back on, whatever state the toggling left.
        spritesParent.SetActive(true);

        EnableRenderers(true);

        mainCollider.enabled = true;
    }

    void EnableRenderers(bool enable)
    {
        for (int i = 0; i < renderersList.Count; i++)
        {
            renderersList[i].enabled = enable;
        }
    }
    private void OnDestroy()
    {
        foreach (var sub in subscriptionList)
        {
            sub.Unsubscribe();
        }
    }

    #endregion
}
