/*
 * Shows its tipObject only while the latest requested tip equals its type, so each request turns
 * off tips of every other type. It hides the tipObject when the tutorial finishes and releases its
 * subscriptions in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialObjectBehaviour : MonoBehaviour {
    [SerializeField] private TutorialTips type;
    [SerializeField] private GameObject   tipObject;
    private List<Subscription> subscriptionList = new List<Subscription>();

    private void Awake() {
        subscriptionList.Add(EventAggregator.TutorialTipRequested.Subscribe(HandleTutorialTipRequest));
        subscriptionList.Add(EventAggregator.TutorialFinished.Subscribe(HandleTutorialFinished));
    }

    private void HandleTutorialTipRequest(TutorialTips tutorialTipType) {
        tipObject.SetActive(tutorialTipType == type);
    }

    private void HandleTutorialFinished() {
        tipObject.SetActive(false);
    }

    private void OnDestroy() {
        foreach (var subscription in subscriptionList) {
            subscription.Unsubscribe();
        }
    }
}
