/*
 * Offers a daily gift of three hearts and keeps the last claim time in PlayerPrefs as a string.
 * CheckAvailability does nothing until Initialize has run. After that, it shows the menu when
 * IsGiftAvailable allows it. Claiming adds the hearts, publishes HeartsPurchased and stores the
 * current time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GiftMenuBehaviour : MenuBehaviour
{
    [SerializeField]
    private Button claimBtn;

    const string GIFT_DATE_SAVE = "giftDateSave";
    public const int HOUR_FOR_GIFT = 20;
    public const int GIFT_LIFES_AMOUNT = 3;

    bool isInitialized;

    public override void Initialize()
    {
        base.Initialize();

        claimBtn.onClick.AddListener(ClaimBtnPressed);

        isInitialized = true;

        CheckAvailability();
    }

    bool IsGiftAvailable()
    {
        // On first run the current time is stored and no gift is offered, so the first gift must
        // pass the checks below on a later call.
        if (!PlayerPrefs.HasKey(GIFT_DATE_SAVE))
        {
            PlayerPrefs.SetString(GIFT_DATE_SAVE, DateTime.Now.ToString());
            return false;
        }

        // The string is written and parsed with the current culture. More than a full day since
        // the stored time, such as 25 hours, always grants the gift.
        DateTime parsedDate = DateTime.Parse(PlayerPrefs.GetString(GIFT_DATE_SAVE));
        if ((DateTime.Now - parsedDate).TotalDays > 1)
            return true;

        // Otherwise the gift unlocks when the stored time was before today's 20:00 and it is now
        // 20:00 or later; for example, stored 09:00 (or yesterday 21:00) and now 21:00 gives a gift.
        if (parsedDate < DateTime.Today.AddHours(HOUR_FOR_GIFT) && DateTime.Now.Hour >= HOUR_FOR_GIFT)
            return true;

        return false;
    }

    public void CheckAvailability()
    {
        if (!isInitialized)
            return;

        if (IsGiftAvailable())
            Appear();
    }

    private void OnEnable()
    {
        claimBtn.interactable = true;
    }

    void ClaimBtnPressed()
    {
        // Disabled at once, so a second tap during the fade-out can't claim twice. OnEnable turns
        // it back on the next time the menu shows.
        claimBtn.interactable = false;

        DataController.heartsAmount += GIFT_LIFES_AMOUNT;
        EventAggregator.HeartsPurchased.Publish();

        PlayerPrefs.SetString(GIFT_DATE_SAVE, DateTime.Now.ToString());

        Disappear();
    }
}
