/*
 * Wires the main menu's buttons when Initialize is called. Start publishes a gameplay request,
 * hearts opens the heart sub-menu, leaderboard shows the leaderboards, and sound toggles audio.
 * The no-ads and heart-pack purchase buttons have their completion listeners replaced with the
 * handlers here. The no-ads button is hidden when ads are already deactivated or once it is
 * bought.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Purchasing;

public class MainMenuBehaiour : MenuBehaviour
{
    [SerializeField]
    private Button startBtn;
    [SerializeField]
    private Button heartsMenuBtn;
    [SerializeField]
    private MenuBehaviour heartMenuScript;
    [SerializeField]
    private GameObject restoreBtn;
    [SerializeField]
    private IAPButton noAdsBtn;
    [SerializeField]
    private Button soundBtn;
    [SerializeField]
    private Button restorePurchases;
    [SerializeField]
    private IAPButton purchaseBtn;
    [SerializeField]
    private Button leaderboardBtn;

    [Header("SoundIcons")]
    [SerializeField]
    private Image soundIcon;
    [SerializeField]
    private Sprite soundOnSprite, soundOffSprite;

    public override void Initialize()
    {
        base.Initialize();

        startBtn.onClick.AddListener(StartBtnPressed);
        heartsMenuBtn.onClick.AddListener(HeartsMenuBtnPressed);
        leaderboardBtn.onClick.AddListener(LeaderboardBtnPressed);

        // Clears runtime listeners first, so calling Initialize again doesn't register the
        // purchase handlers twice.
        noAdsBtn.onPurchaseComplete.RemoveAllListeners();
        noAdsBtn.onPurchaseComplete.AddListener(AdsController.NoAdsPurchased);
        // Added after the AdsController handler, so the purchase is recorded before this menu
        // hides the button.
        noAdsBtn.onPurchaseComplete.AddListener(NoAdsPurchased);
        if (AdsController.isAdsDeactivated)
            noAdsBtn.gameObject.SetActive(false);

        // The restore button is hidden on every Initialize.
        restoreBtn.SetActive(false);

        soundBtn.onClick.AddListener(SoundBtnPressed);
        SetUpSoundBtn();

        purchaseBtn.onPurchaseComplete.RemoveAllListeners();
        purchaseBtn.onPurchaseComplete.AddListener(DataController.HeartsPackSuccessfulPurchase);
    }

    void LeaderboardBtnPressed() {
        GameCenterController.instance.ShowLeadeBoards();
    }

    void StartBtnPressed()
    {
        EventAggregator.GameplayRequested.Publish();
    }

    void HeartsMenuBtnPressed()
    {
        heartMenuScript.Appear();
    }

    void NoAdsPurchased(Product product)
    {
        noAdsBtn.gameObject.SetActive(false);
    }

    void SoundBtnPressed()
    {
        // The icon is then set from isAudioEnabled, so it shows the new state only if handling
        // this event has already changed that flag.
        EventAggregator.SoundStatusChanged.Publish(!AudioController.isAudioEnabled);
        SetUpSoundBtn();
    }

    void SetUpSoundBtn()
    {
        if (AudioController.isAudioEnabled)
            soundIcon.sprite = soundOnSprite;
        else
            soundIcon.sprite = soundOffSprite;
    }
}
