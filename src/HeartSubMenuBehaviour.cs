/*
 * Shows the heart purchase offer and the player's current heart count. The count refreshes
 * whenever the menu is enabled or HeartsPurchased is published. A completed purchase is routed to
 * DataController.HeartsPackSuccessfulPurchase, and the close button fades the menu out.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class HeartSubMenuBehaviour : MenuBehaviour
{
    [SerializeField]
    private TextMeshProUGUI offerText, currentAmountText;
    [SerializeField]
    private Button closeBtn;
    [SerializeField]
    private IAPButton purchaseBtn;

    List<Subscription> subscriptionList = new List<Subscription>();

    const string OFFER_TEXT = "Buy {0} hearts for revive?";
    const string HEARTS_AMOUNT_TEXT = "{0} hearts";

    private void Awake()
    {
        // Fetches the CanvasGroup in Awake, so Appear and Disappear work here without a separate
        // Initialize call.
        base.Initialize();

        subscriptionList.Add(EventAggregator.HeartsPurchased.Subscribe(OnEnable));

        closeBtn.onClick.AddListener(CloseBtnPressed);

        // Clears runtime listeners first, so the handler below is added only once.
        purchaseBtn.onPurchaseComplete.RemoveAllListeners();
        purchaseBtn.onPurchaseComplete.AddListener(DataController.HeartsPackSuccessfulPurchase);
    }

    private void OnEnable()
    {
        // The offered count is the literal 10, not a value read from the purchase product.
        offerText.text = string.Format(OFFER_TEXT, 10);
        currentAmountText.text = string.Format(HEARTS_AMOUNT_TEXT, DataController.heartsAmount);
    }

    void CloseBtnPressed()
    {
        Disappear();
    }

    private void OnDestroy()
    {
        foreach (var subs in subscriptionList)
        {
            subs.Unsubscribe();
        }
    }
}
