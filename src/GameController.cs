/*
 * Runs one round of play. Awake loads saved data, initializes two controllers, measures tile and
 * coast sizes from two renderers, subscribes its handlers to EventAggregator events and freezes
 * game time. Other scripts move by GameController.deltaTime, which is Time.deltaTime times a
 * static coefficient that is set to 0 or 1, so death, pause and the wait before a round stop them.
 * The event handlers flip the static isGameplaying and isTutorial flags that Update and other
 * scripts read. A GameTryData records the try's time, bottles, ash clouds and revive use from
 * events, and is sent to analytics before the scene is reloaded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class GameController : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer tileRenderer;

    [SerializeField]
    SpriteRenderer coastRenderer;

    /// <summary>
    /// Set in Awake from the renderers' world bounds and static, so HeroBehaviour can turn tiles
    /// into world units for speed and score.
    /// </summary>
    private static float _tileSize;
    private static float _coastSize;

    /// <summary>
    /// Scaled frame time: with timeCoeff 0 it is 0 whatever the frame length, so whatever moves by
    /// it stands still; with 1 it equals Time.deltaTime, e.g. about 0.0167 at 60 fps.
    /// </summary>
    public static float deltaTime
    {
        get { return Time.deltaTime * timeCoeff; }
    }

    public static float tileSize
    {
        get { return _tileSize; }
    }
    public static float coastSize
    {
        get { return _coastSize; }
    }

    public static int roundScore { get; private set; }
    public static bool isGameplaying { get; private set; }
    public static bool isTutorial { get; private set; }

    List<Subscription> subscriptionList = new List<Subscription>();

    GameTryData tryData = new GameTryData();

    /// <summary>
    /// Static, so it keeps its value across scene loads; Awake sets it back to 0 through
    /// FreezeTime.
    /// </summary>
    static float timeCoeff = 1.0f;


    private void Awake()
    {
        Application.targetFrameRate = 60;

        DataController.RetrieveData();
        AdsController.Initialize();
        FacebookController.Initialize();
        tryData.Subscribe();

        _tileSize = tileRenderer.bounds.size.x;
        _coastSize = coastRenderer.bounds.size.y;

        isGameplaying = false;
        // The stored status becomes true once the tutorial is finished, so until then every scene
        // load starts in tutorial mode.
        isTutorial = !DataController.GetTutorialStatus();
        subscriptionList.Add(EventAggregator.PlayerHasDied.Subscribe(HandlePlayerDeath));
        subscriptionList.Add(EventAggregator.GameplayRequested.Subscribe(StartRound));
        subscriptionList.Add(EventAggregator.GameplayRestartRequested.Subscribe(RestartGamemplay));
        subscriptionList.Add(EventAggregator.ScoreUpdated.Subscribe(ScoreUpdated));
        subscriptionList.Add(EventAggregator.GamePauseRequested.Subscribe(HandlePauseRequest));
        subscriptionList.Add(EventAggregator.PlayerReviveRequested.Subscribe(HandlePlayerRevive));
        subscriptionList.Add(EventAggregator.TutorialFinished.Subscribe(TutorialFinished));
        subscriptionList.Add(EventAggregator.TutorialSecondPartStarted.Subscribe(FreezeTime));
        // The world stays still until a handler below unfreezes time, normally StartRound on a
        // gameplay request.
        FreezeTime();
    }

    #region Event handling

    void StartRound()
    {
        // During the tutorial time is unfrozen but isGameplaying stays false until
        // TutorialFinished, so Update does not time the try yet.
        if (DataController.GetTutorialStatus())
        {
            isGameplaying = true;
        }

        AdsController.isAdsReviveUsed = false;
        AnalyticsController.SessionPlayed();
        // roundScore is static and keeps the previous round's value across the scene reload, so it
        // is cleared here.
        roundScore = 0;
        UnfreezeTime();

        // GA - round started
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "game");

        AnalyticsController.CheckDaysInGame();
    }

    void HandlePlayerDeath()
    {
        isGameplaying = false;
        // Saves the last value HeroBehaviour published, which is distance travelled in whole
        // tiles.
        DataController.UpdateScore(roundScore);
        FreezeTime();
    }

    void ScoreUpdated(int value)
    {
        roundScore = value;
    }

    private void FreezeTime()
    {
        timeCoeff = 0;
    }

    void UnfreezeTime()
    {
        timeCoeff = 1;
    }

    private void HandlePauseRequest(bool pause)
    {
        if(pause)
        {
            FreezeTime();
        }
        else
        {
            UnfreezeTime();
        }
    }

    private void RestartGamemplay()
    {
        // LoadScene below destroys this object, whose OnDestroy drops all subscriptions; the next
        // GameController's Awake starts frozen again.
        isGameplaying = false;

        //FB - gametry finished
        AnalyticsController.SendFirebaseGameTryFinished(tryData);
        EventAggregator.LeaderboardScoreUpdated.Publish(roundScore);
        AdsController.ShowInterstetial();
        Brandings.instance.ShowInterstetial();
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "game", roundScore);
        SceneManager.LoadScene("MainScene");
    }

    private void Update()
    {
        // Try time counts only in a live, non-tutorial round, and TimerUpdate adds scaled time, so
        // frozen stretches add nothing.
        if(isTutorial || !isGameplaying)
        {
            return;
        }

        tryData.TimerUpdate();
    }

    void OnApplicationPause(bool pause)
    {
        // Publishing the request, rather than calling FreezeTime directly, lets HandlePauseRequest
        // and any other subscriber react as they would to an in-game pause.
        if(isGameplaying && pause)
        {
            EventAggregator.GamePauseRequested.Publish(true);
        }
    }

    void HandlePlayerRevive()
    {
        isGameplaying = true;
        UnfreezeTime();
    }

    void TutorialFinished()
    {
        // Clears tutorial mode and starts the round in one step, since StartRound left
        // isGameplaying false while the tutorial was running.
        isTutorial = false;
        isGameplaying = true;
        UnfreezeTime();
        DataController.SetTutorialStatus(true);
    }

    private void OnDestroy()
    {
        foreach (var sub in subscriptionList)
        {
            sub.Unsubscribe();
        }

        tryData.Unsubscribe();
    }

    #endregion
}

/// <summary>
/// Per-try counters, filled by event handlers between Subscribe and Unsubscribe; the owner must
/// call both, as GameController does in Awake and OnDestroy.
/// </summary>
public class GameTryData
{
    public float tryTimeSeconds;
    public bool isReviveUsed;
    public float bottlesPickedUp;
    public float ashCloudInteracted;

    List<Subscription> subscriptionList = new List<Subscription>();

    public GameTryData()
    {
        Reset();
    }

    public void Subscribe()
    {
        subscriptionList.Add(EventAggregator.BottlePickedUp.Subscribe(HandleBottlePickUp));
        subscriptionList.Add(EventAggregator.AshCloudCreated.Subscribe(HandleAshCloudCreation));
        subscriptionList.Add(EventAggregator.PlayerReviveRequested.Subscribe(HandleReviveRequest));
    }

    public void Unsubscribe()
    {
        foreach (var sub in subscriptionList)
        {
            sub.Unsubscribe();
        }
    }

    public void TimerUpdate()
    {
        tryTimeSeconds += GameController.deltaTime;
    }

    private void HandleBottlePickUp()
    {
        bottlesPickedUp++;
    }

    private void HandleAshCloudCreation()
    {
        ashCloudInteracted++;
    }

    private void HandleReviveRequest()
    {
        isReviveUsed = true;
    }

    public void Reset()
    {
        tryTimeSeconds = 0;
        isReviveUsed = false;
        bottlesPickedUp = 0;
        ashCloudInteracted = 0;
    }
}
