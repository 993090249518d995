/// <summary>
/// The game's events. They are static, so they outlive a scene: every subscriber unsubscribes in
/// OnDestroy.
/// </summary>
public static class EventAggregator
{
    /// <summary>
    /// Each field is readonly, so every subscriber and publisher shares one instance for the whole
    /// run.
    /// </summary>
    public static readonly BaseEvent PlayerHasDied = new BaseEvent();
    public static readonly BaseEvent GameplayRequested = new BaseEvent();
    public static readonly BaseEvent GameplayRestartRequested = new BaseEvent();
    public static readonly BaseEvent PlayerReviveRequested = new BaseEvent();
    public static readonly BaseEvent TutorialFinished = new BaseEvent();
    public static readonly BaseEvent TutorialFirstPartFinished = new BaseEvent();
    public static readonly BaseEvent TutorialSecondPartStarted = new BaseEvent();
    public static readonly BaseEvent BottlePickedUp = new BaseEvent();
    public static readonly BaseEvent AshCloudCreated = new BaseEvent();
    public static readonly BaseEvent HeartsPurchased = new BaseEvent();

    /// <summary>
    /// The events below pass one value of the given type to each subscriber.
    /// </summary>
    public static readonly BaseEvent<int> ScoreUpdated = new BaseEvent<int>();
    public static readonly BaseEvent<int> LeaderboardScoreUpdated = new BaseEvent<int>();
    public static readonly BaseEvent<bool> GamePauseRequested = new BaseEvent<bool>();
    public static readonly BaseEvent<bool> SoundStatusChanged = new BaseEvent<bool>();
    public static readonly BaseEvent<float> PlayerThirstChanged = new BaseEvent<float>();
    public static readonly BaseEvent<float> SteeringWheelRotationUpdated = new BaseEvent<float>();
    public static readonly BaseEvent<ControlType> ControlInput = new BaseEvent<ControlType>();
    public static readonly BaseEvent<SoundType> SoundRequested = new BaseEvent<SoundType>();
    public static readonly BaseEvent<TutorialTips> TutorialTipRequested = new BaseEvent<TutorialTips>();
}
