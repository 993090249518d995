/*
 * Pause menu with two buttons. Home publishes a gameplay restart request. Continue publishes
 * GamePauseRequested with false, which CanvasBehaviour handles by swapping back to menu index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuBehaviour : MenuBehaviour
{
    [SerializeField]
    private Button homeBtn;
    [SerializeField]
    private Button continueBtn;

    public override void Initialize()
    {
        base.Initialize();

        homeBtn.onClick.AddListener(HomeBtnPressed);
        continueBtn.onClick.AddListener(ContinueBtnPressed);
    }

    void HomeBtnPressed()
    {
        EventAggregator.GameplayRestartRequested.Publish();
    }

    void ContinueBtnPressed()
    {
        EventAggregator.GamePauseRequested.Publish(false);
    }
}
