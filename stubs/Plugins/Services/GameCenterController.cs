// Stand-in for the leaderboard service (Game Center): it keeps the scores that are reported while
// the program runs and prints them when the leaderboard is shown. It sits in the main scene.
using System.Collections.Generic;
using UnityEngine;

public class GameCenterController : MonoBehaviour
{
    public static GameCenterController instance;

    static readonly List<int> reportedScores = new List<int>();

    Subscription scoreSubscription;

    private void Awake()
    {
        instance = this;
        scoreSubscription = EventAggregator.LeaderboardScoreUpdated.Subscribe(reportedScores.Add);
    }

    public void ShowLeadeBoards()
    {
        Debug.Log("Leaderboard: " + (reportedScores.Count == 0 ? "no scores" : string.Join(", ", reportedScores)));
    }

    private void OnDestroy()
    {
        scoreSubscription.Unsubscribe();
    }
}
