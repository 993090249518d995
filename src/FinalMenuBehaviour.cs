/*
 * Fills in the end-of-round screen each time it is enabled: the score, the best score and whether
 * the ad-revive option is shown. The restart button is hidden and reappears after three real-time
 * seconds. Pressing it publishes a gameplay restart request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FinalMenuBehaviour : MenuBehaviour
{
    [SerializeField]
    private Button restartBtn;
    [SerializeField]
    private TextMeshProUGUI scoreText, bestScoreText;
    [SerializeField]
    private GameObject adsForReviveObj;

    IEnumerator restartRoutine;

    const string SCORE_TEXT = "SCORE\n{0}";
    const string BEST_SCORE_TEXT = "BEST\n{0}";
    const float SECONDS_BEFORE_RESTART_APPEAR = 3f;

    private void Awake()
    {
        restartBtn.onClick.AddListener(RestartBtnPressed);
    }

    private void OnEnable()
    {
        scoreText.text = string.Format(SCORE_TEXT, GameController.roundScore);
        // Takes the higher value, so a new record shows as best even if it hasn't been saved yet.
        // For example, a round of 40 with a saved 25 shows BEST 40.
        bestScoreText.text = string.Format(BEST_SCORE_TEXT, Mathf.Max(GameController.roundScore, DataController.GetBestScore()));
        adsForReviveObj.SetActive(!AdsController.isAdsReviveUsed && AdsController.isRewardedLoaded);

        restartBtn.gameObject.SetActive(false);

        // Stops a timer left over from an earlier enable, so only one restart timer runs at a
        // time.
        if (restartRoutine != null)
        {
            StopCoroutine(restartRoutine);
            restartRoutine = null;
        }

        restartRoutine = RestartAppearRoutine();
        StartCoroutine(restartRoutine);
    }

    void RestartBtnPressed()
    {
        EventAggregator.GameplayRestartRequested.Publish();
    }

    IEnumerator RestartAppearRoutine()
    {
        // A realtime wait, so the delay is unaffected by Time.timeScale.
        yield return new WaitForSecondsRealtime(SECONDS_BEFORE_RESTART_APPEAR);

        restartBtn.gameObject.SetActive(true);
    }
}
