/*
 * Displays in-play state: thirst as a bar fill, the score as text, and a tutorial tip. It listens
 * for thirst, score, tutorial events and gameplay start, which resets the shown score to 0. Its
 * button publishes a pause request. Each frame it shakes the thirst icon around its starting
 * position, and the shake grows as the bar drops below 0.2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InGameHudBehaviour : MenuBehaviour
{
    [SerializeField]
    private Image thirstBar;
    [SerializeField]
    private RectTransform thirstIcon;
    [SerializeField]
    private TextMeshProUGUI scoreText;
    [SerializeField]
    private Button pauseBtn;
    [SerializeField]
    private GameObject tipObject;

    /// <summary>
    /// Captured in Awake before any shaking, so each offset is applied to the original position
    /// instead of piling up.
    /// </summary>
    Vector2 thirstIconInitialPosition;

    const float SHAKE_COEFF = 10;
    const float THIRST_START_SHAKE = 0.2f;

    List<Subscription> subscriptionList = new List<Subscription>();

    private void Awake()
    {
        subscriptionList.Add(EventAggregator.PlayerThirstChanged.Subscribe(ThirstChanged));
        subscriptionList.Add(EventAggregator.ScoreUpdated.Subscribe(ScoreUpdated));
        subscriptionList.Add(EventAggregator.GameplayRequested.Subscribe(() => { ScoreUpdated(0); }));
        subscriptionList.Add(EventAggregator.TutorialTipRequested.Subscribe(HandleTutorialTipRequest));
        subscriptionList.Add(EventAggregator.TutorialFinished.Subscribe(HandleTutorialFinish));

        pauseBtn.onClick.AddListener(PauseBtnPressed);

        thirstIconInitialPosition = thirstIcon.anchoredPosition;
    }

    void ThirstChanged(float thirstValue)
    {
        thirstBar.fillAmount = thirstValue;
    }

    void ThirstShakeUpdate()
    {
        // The intensity is 0 above a fill of 0.2 and rises linearly to 1 at empty. For example, a
        // fill of 0.05 gives (0.2 - 0.05) * 5 = 0.75, so the icon moves up to 7.5 units from its
        // origin.
        float resultShake = Mathf.Max(0, THIRST_START_SHAKE - thirstBar.fillAmount) * (1 / THIRST_START_SHAKE);
        thirstIcon.anchoredPosition = thirstIconInitialPosition + (Random.insideUnitCircle * SHAKE_COEFF * resultShake);
    }

    private void Update()
    {
        ThirstShakeUpdate();
    }

    void ScoreUpdated(int value)
    {
        scoreText.text = value.ToString();
    }

    void PauseBtnPressed()
    {
        EventAggregator.GamePauseRequested.Publish(true);
    }

    void HandleTutorialTipRequest(TutorialTips tutorialTipType)
    {
        // Only the Thirst tip shows this object. Any other tip type hides it.
        tipObject.SetActive(tutorialTipType == TutorialTips.Thirst);
    }

    void HandleTutorialFinish()
    {
        tipObject.SetActive(false);
    }

    private void OnDestroy()
    {
        foreach (var subs in subscriptionList)
        {
            subs.Unsubscribe();
        }
    }
}
