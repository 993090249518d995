/*
 * Checks the game's helpers: the intercept maths and JSON parsing and saving without a scene,
 * player data read and kept across a simulated relaunch, and the order in which event subscribers
 * are called. The DataController test loads the splash scene through GameRun.Start so that
 * settings are read the way the game reads them. It then calls EngineHost.Reset so that later
 * reads can only come from what was written to PlayerPrefs.txt. All tests share static state,
 * which is why the assembly turns off parallel test runs.
 */
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class BuildTests
{
    /// <summary>
    /// Each case lands in one branch, and its expected time is a root of |P + V·t| = s·t. Speed 3
    /// with P = (10,0), V = (0,3) gives 100 + 9t² = t², which has no real root. Speed 1 with V =
    /// (2,0) gives 3t² + 40t + 100 = 0, roots −10/3 and −10. Speed 1 with V = (−1,0) gives 100 −
    /// 20t = 0, so t = 5.
    /// </summary>
    [Fact]
    public void InterceptCalculatorCoversEachBranch()
    {
        // A still target is aimed at where it is.
        Assert.Equal(new Vector3(4, 2, 0), InterceptCalculator.FirstOrderIntercept(Vector3.zero, Vector3.zero, 3, new Vector3(4, 2, 0), Vector3.zero));
        // The worked example of the comment: t = 10.
        Assert.Equal(10f, InterceptCalculator.FirstOrderInterceptTime(Mathf.Sqrt(2), new Vector3(10, 0, 0), new Vector3(0, 1, 0)), 3);
        // A target crossing faster than the shot has no real root: aim where it is.
        Assert.Equal(0f, InterceptCalculator.FirstOrderInterceptTime(1, new Vector3(10, 0, 0), new Vector3(0, 3, 0)));
        // One receding faster than the shot has two negative roots: never hit, aim where it is.
        Assert.Equal(0f, InterceptCalculator.FirstOrderInterceptTime(1, new Vector3(10, 0, 0), new Vector3(2, 0, 0)));
        // Equal speeds toward the shooter meet halfway; away, never.
        Assert.Equal(5f, InterceptCalculator.FirstOrderInterceptTime(1, new Vector3(10, 0, 0), new Vector3(-1, 0, 0)), 3);
        // Receding at the shot's own speed gives 100 + 20t = 0, a single root at t = −5, so the
        // expected result is 0.
        Assert.Equal(0f, InterceptCalculator.FirstOrderInterceptTime(1, new Vector3(10, 0, 0), new Vector3(1, 0, 0)));
    }

    /// <summary>
    /// Array entries come back as their raw text, so the string "a" loses its quotes, while object
    /// values keep them ("\"boat\""). Numbers such as 2.5 and 1.5 stay text in both shapes.
    /// </summary>
    [Fact]
    public void JSONUtilsParsesBothShapesAndSaves()
    {
        var levels = JSONUtils.GetArrayParamsData("[[1, \"a\"], [2.5]]");
        Assert.Equal(new List<string> { "1", "a" }, levels[0]);
        Assert.Equal(new List<string> { "2.5" }, levels[1]);

        var settings = JSONUtils.GetJSObjectParamsData("{\"speed\": 1.5, \"name\": \"boat\"}");
        Assert.Equal("1.5", settings["speed"]);
        Assert.Equal("\"boat\"", settings["name"]);

        // The file goes under Application.persistentDataPath with the given name, and the expected
        // text is the compact form with no spaces.
        JSONUtils.SaveJSONConfig("levels.json", JSONNode.Parse("[[1,\"a\"]]").AsArray);
        Assert.Equal("[[1,\"a\"]]", File.ReadAllText(Path.Combine(Application.persistentDataPath, "levels.json")));
    }

    [Fact]
    public void DataControllerReadsSettingsAndKeepsPlayerData()
    {
        GameRun.Start("SplashScene");
        DataController.RetrieveData();
        Assert.Equal(2.5f, DataController.GetFloatValue("BoatRotationAngle"));
        Assert.Equal(0.05f, DataController.GetFloatValue("ThirstDecreaseSpeed"));

        // The best score keeps the larger value, 12, even though 7 is reported later.
        DataController.UpdateScore(12);
        DataController.UpdateScore(7);
        DataController.heartsAmount = 4;
        int purchases = 0;
        var subscription = EventAggregator.HeartsPurchased.Subscribe(() => purchases++);
        // Starting from 4 hearts, one pack brings the count to 14, so a pack adds 10. The
        // subscriber sees exactly one HeartsPurchased publish.
        DataController.HeartsPackSuccessfulPurchase(new UnityEngine.Purchasing.Product());
        subscription.Unsubscribe();

        // A new start reads what the file kept.
        EngineHost.Reset();
        Assert.Equal(12, DataController.GetBestScore());
        Assert.Equal(14, DataController.heartsAmount);
        Assert.Equal(1, purchases);
        Assert.Contains("heartsAmount=14", File.ReadAllText(GameRun.prefsPath));
    }

    /// <summary>
    /// The first handler unsubscribes the second during the same Publish. The expected calls, 1 and
    /// then 3 from the third handler, show that the second is skipped mid-loop. Publish(4) after
    /// everyone has unsubscribed adds nothing. `second` is assigned before Publish runs, so the
    /// captured variable is not null when the first handler uses it.
    /// </summary>
    [Fact]
    public void EventsCallSubscribersInOrderAndSkipOnesUnsubscribedMidway()
    {
        var calls = new List<int>();
        Subscription second = null;
        var first = EventAggregator.ScoreUpdated.Subscribe(value => { calls.Add(1); second.Unsubscribe(); });
        second = EventAggregator.ScoreUpdated.Subscribe(value => calls.Add(2));
        var third = EventAggregator.ScoreUpdated.Subscribe(value => calls.Add(value));

        EventAggregator.ScoreUpdated.Publish(3);
        first.Unsubscribe();
        third.Unsubscribe();
        EventAggregator.ScoreUpdated.Publish(4);

        Assert.Equal(new List<int> { 1, 3 }, calls);
    }
}
