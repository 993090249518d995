/*
 * Shows either a use button with the number of hearts or a buy button marked "+", and refreshes
 * that choice whenever it is enabled or hearts are bought. Using a heart lowers the stored count
 * and publishes a revive request, which the boat, the game controller and the try data handle.
 */
using GameAnalyticsSDK;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;

public class HeartReviveBeahaviour : MonoBehaviour
{
    const string HEARTS_AMOUNT_TEXT = "{0}";

    [SerializeField]
    TextMeshProUGUI heartsAmountText;

    [SerializeField]
    Button useBtn;

    [SerializeField]
    IAPButton buyBtn;

    List<Subscription> subscriptionList = new List<Subscription>();

    private void Awake()
    {
        useBtn.onClick.AddListener(UseBtnPressed);
        buyBtn.onPurchaseComplete.AddListener(DataController.HeartsPackSuccessfulPurchase);
        // OnEnable doubles as the purchase handler, so the buttons switch right after a purchase
        // even while the panel stays open.
        subscriptionList.Add(EventAggregator.HeartsPurchased.Subscribe(OnEnable));
    }

    private void OnEnable()
    {
        // With, e.g., 3 hearts the use button and the text "3" show; with 0 the buy button and "+"
        // show.
        if (DataController.heartsAmount > 0)
        {
            useBtn.gameObject.SetActive(true);
            buyBtn.gameObject.SetActive(false);
        }
        else
        {
            useBtn.gameObject.SetActive(false);
            buyBtn.gameObject.SetActive(true);
        }

        if (DataController.heartsAmount > 0)
        {
            heartsAmountText.text = string.Format(HEARTS_AMOUNT_TEXT, DataController.heartsAmount);
        }
        else
        {
            heartsAmountText.text = "+";
        }
    }

    void UseBtnPressed()
    {
        // The count falls before the revive is published, so subscribers already see the reduced
        // value.
        DataController.heartsAmount--;
        EventAggregator.PlayerReviveRequested.Publish();
    }

    private void OnDestroy()
    {
        foreach (var sub in subscriptionList)
        {
            sub.Unsubscribe();
        }
    }
}
