/*
 * Plays the tutorial through the GameRun harness using clicks, drags and frame steps.
 * StartTutorialRound opens the main scene and presses start. Each test then checks which step
 * objects exist, the boat heading and GameController's deltaTime. The first test also restarts
 * from the saved prefs file to confirm the tutorial is not shown again.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    static GameObject Find(string name)
    {
        return GameRun.Find(name);
    }

    /// <summary>
    /// Ten frames let the menu settle before startBtn is clicked, and one more frame lets the click
    /// take effect, leaving step1 on screen.
    /// </summary>
    static void StartTutorialRound()
    {
        GameRun.Start("MainScene");
        GameRun.Run("frames 10", "click startBtn", "frames 1");
    }

    [Fact]
    public void TutorialTeachesTurnsAndTheBoostThenPagesTipsAndIsNotShownAgain()
    {
        StartTutorialRound();
        Assert.NotNull(Find("step1"));
        Assert.NotNull(Find("inGameHud"));
        Assert.True(GameController.deltaTime > 0);

        // Step 2 appears between 6 and 16 frames after the step 1 click, and by then the boat has
        // turned past a heading of 1.
        GameRun.Run("click step1Btn", "frames 6");
        Assert.Null(Find("step2"));
        GameRun.Run("frames 10");
        Assert.NotNull(Find("step2"));
        Assert.True(GameRun.heading > 1);

        // Step 3 waits for both sides tapped together: 1.5 s of boost, then time freezes on the first tip.
        GameRun.Run("click step2Btn", "frames 15");
        Assert.NotNull(Find("step3"));
        GameRun.Run("frames 60");
        Assert.NotNull(Find("step3"));
        GameRun.Run("click step3LeftBtn", "click step3RightBtn", "frames 1");
        Assert.Null(Find("step3"));
        // Over 60 frames of boost the boat must gain more than one and a half tiles in y.
        float y = GameRun.boat.position.y;
        GameRun.Run("frames 60");
        Assert.True(GameRun.boat.position.y - y > MainScene.TILE * 1.5f);
        GameRun.Run("frames 30");
        // A deltaTime of zero shows the game is frozen while the first tip, rockTip, is shown.
        Assert.Equal(0, GameController.deltaTime);
        Assert.NotNull(Find("step4"));
        Assert.NotNull(Find("rockTip"));

        // Each step4 click, made after 45 frames, pages to the next tip in this order.
        foreach (var tip in new[] { "shoalTip", "bottleTip", "thirstTip", "enemyShipTip" })
        {
            GameRun.Run("frames 45", "click step4Btn", "frames 1");
            Assert.NotNull(Find(tip));
        }

        // The click past the last tip ends the tutorial: analytics logs it, the canvas goes away
        // and time runs again.
        string printed = GameRun.Run("frames 45", "click step4Btn", "frames 1");
        Assert.Contains("Analytics: tutorial finished", printed);
        Assert.Null(Find("TutorialCanvas(Clone)"));
        Assert.Null(Find("enemyShipTip"));
        Assert.True(GameController.isGameplaying);
        Assert.True(GameController.deltaTime > 0);

        // Restarting with the lines the run wrote to the prefs file carries the finished status
        // into the new run.
        GameRun.Start("MainScene", File.ReadAllLines(GameRun.prefsPath));
        GameRun.Run("frames 10");
        Assert.Null(Find("TutorialCanvas(Clone)"));
        GameRun.Run("click startBtn", "frames 1");
        Assert.True(GameController.isGameplaying);
    }

    [Fact]
    public void WheelAndButtonAdvanceAStepOnlyOnce()
    {
        StartTutorialRound();
        // An anticlockwise drag sends many wheel turns in step 1: one step, one 15 degree turn.
        GameRun.Run("drag 0.55 0.25 0.45 0.25 4", "frames 10", "click step1Btn");
        Assert.NotNull(Find("step2"));
        GameRun.Run("frames 60");
        // The heading is matched to zero decimal places.
        Assert.Equal(15, GameRun.heading, 0);

        // The drag the other way, with no button click, hides step2 and turns the heading back to
        // 0.
        GameRun.Run("drag 0.45 0.25 0.55 0.25 4", "frames 10");
        Assert.Null(Find("step2"));
        GameRun.Run("frames 60");
        Assert.Equal(0, GameRun.heading, 0);
    }

    [Fact]
    public void BothSidesCountTogetherOnlyWithinTheDoubleTapWindow()
    {
        StartTutorialRound();
        var tutorial = Find("TutorialCanvas(Clone)").GetComponent<TutorialCanvasBehaviour>();
        int finished = 0;
        // Counts each firing of TutorialFirstPartFinished.
        var subscription = EventAggregator.TutorialFirstPartFinished.Subscribe(() => finished++);

        // Presses made 10 frames apart fall outside the double-tap window, so nothing fires.
        tutorial.Step3LeftBtnPressed();
        GameRun.Run("frames 10");
        tutorial.Step3RightBtnPressed();
        GameRun.Run("frames 10");
        Assert.Equal(0, finished);

        // Presses made in the same frame fall inside the window and fire the event once.
        tutorial.Step3LeftBtnPressed();
        tutorial.Step3RightBtnPressed();
        GameRun.Run("frames 10");
        subscription.Unsubscribe();
        Assert.Equal(1, finished);
    }
}
