/*
 * Tracks thirst as a value from 0 to 1 that drains over game time and is published every frame
 * outside the tutorial. It is refilled to 1 at gameplay start and on revive. A bottle pickup plays
 * a drink sound and adds a configured amount, capped at 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThirstBehaviour : MonoBehaviour
{
    /// <summary>
    /// Both are read from config in Awake, and the decrease is applied per unit of
    /// GameController.deltaTime.
    /// </summary>
    float thirstDecreaseSpeed,
          thirstRestoreAmount;

    float currentThirstAmount = 1;

    List<Subscription> subscriptionList = new List<Subscription>();

    void Awake()
    {
        subscriptionList.Add(EventAggregator.GameplayRequested.Subscribe(ResetThirst));
        subscriptionList.Add(EventAggregator.BottlePickedUp.Subscribe(HandleBottlePickUp));
        subscriptionList.Add(EventAggregator.PlayerReviveRequested.Subscribe(HandlePlayerRevive));

        LoadConfigValues();
        ResetThirst();
    }

    void ResetThirst()
    {
        currentThirstAmount = 1;
    }

    void LoadConfigValues()
    {
        thirstDecreaseSpeed = DataController.GetFloatValue("ThirstDecreaseSpeed");
        thirstRestoreAmount = DataController.GetFloatValue("ThirstRestoreAmount");
    }

    void Update()
    {
        if (GameController.isTutorial)
            return;

        if (currentThirstAmount > 0)
        {
            // For example, a speed of 0.05 drains a full 1 to 0 in 20 seconds of game time. The
            // next line clamps the value at 0.
            currentThirstAmount -= thirstDecreaseSpeed * GameController.deltaTime;
            currentThirstAmount = Mathf.Max(0, currentThirstAmount);
        }

        // Published every frame, even after the value has stopped at 0.
        EventAggregator.PlayerThirstChanged.Publish(currentThirstAmount);
    }

    void HandleBottlePickUp()
    {
        EventAggregator.SoundRequested.Publish(SoundType.Drink);

        currentThirstAmount += thirstRestoreAmount;
        currentThirstAmount = Mathf.Min(currentThirstAmount, 1f);

        EventAggregator.PlayerThirstChanged.Publish(currentThirstAmount);
    }

    void HandlePlayerRevive()
    {
        ResetThirst();
    }

    private void OnDestroy()
    {
        foreach (var subs in subscriptionList)
        {
            subs.Unsubscribe();
        }
    }
}
