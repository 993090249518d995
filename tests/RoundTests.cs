/*
 * Checks a round's core mechanics: starting from the menu, sailing speed with the camera and score
 * following, steering by wheel drags and by taps, the turn limits, and thirst. Screen input is
 * given to the touch and drag commands as fractions of the screen, and time passes in frames of
 * 1/60 s. Each test begins with GameRun.StartRound, which first sets the tutorial as done.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests
{
    const float TILE = MainScene.TILE;

    static string Text(string name)
    {
        return GameRun.Get<TextMeshProUGUI>(name).text;
    }

    [Fact]
    public void StartButtonShowsTheHudAtZeroAndSetsTheBoatGoing()
    {
        GameRun.Start("MainScene", "tutorialStatus=1");
        GameRun.Run("frames 10");
        string printed = GameRun.Run("click startBtn", "frames 30");
        Assert.Null(GameRun.Find("mainMenu"));
        Assert.NotNull(GameRun.Find("inGameHud"));
        Assert.Contains("GameAnalytics: progression Start game", printed);
        Assert.True(GameRun.boat.position.y > 0);
    }

    /// <summary>
    /// 200 frames are 3.33 s at a tile per second, so the boat must cover 200·TILE/60. The camera
    /// keeps the offset it started with, and the score shows 3.
    /// </summary>
    [Fact]
    public void BoatSailsATilePerSecondWithTheCameraAndScoreFollowing()
    {
        GameRun.StartRound();
        float cameraOffset = GameRun.Find("Main Camera").transform.position.y - GameRun.boat.position.y;
        float start = GameRun.boat.position.y;
        GameRun.Run("frames 200");
        float y = GameRun.boat.position.y;
        Assert.Equal(200 * TILE / 60, y - start, 2);
        Assert.Equal(cameraOffset, GameRun.Find("Main Camera").transform.position.y - y, 2);
        Assert.Equal("3", Text("scoreText"));
    }

    /// <summary>
    /// Positive heading is left. A short right-to-left drag must turn between 1 and 89 degrees
    /// left. Two long drags the other way must end between −60 and −89.
    /// </summary>
    [Fact]
    public void WheelDragsTurnTheBoatAndStopShortOf89Degrees()
    {
        GameRun.StartRound();
        // Above the wheel's center, right to left is anticlockwise.
        GameRun.Run("drag 0.55 0.25 0.45 0.25 4", "frames 60");
        Assert.InRange(GameRun.heading, 1, 89);

        GameRun.Run("drag 0.3 0.25 0.7 0.25 20", "drag 0.3 0.25 0.7 0.25 20", "frames 90");
        Assert.InRange(GameRun.heading, -89, -60);
    }

    /// <summary>
    /// A tap on each half within a short window must leave the heading at 0 and speed the boat up.
    /// 42·TILE/60 is the distance 42 frames would take at normal speed, roughly the round's frames
    /// so far, and the boat must beat it by 30%.
    /// </summary>
    [Fact]
    public void TapsTurnBySideAccelerateTogetherAndIgnoreButtons()
    {
        GameRun.StartRound();
        // Both halves within the window: a boost instead of a turn.
        GameRun.Run("touch 0.2 0.5", "touch 0.8 0.5", "frames 40");
        Assert.Equal(0, GameRun.heading, 0);
        Assert.True(GameRun.boat.position.y > 42 * TILE / 60 * 1.3f);

        // One left tap turns 15° left, and one right tap brings the heading back to 0.
        GameRun.Run("touch 0.2 0.5", "frames 90");
        Assert.Equal(15, GameRun.heading, 0);
        GameRun.Run("touch 0.8 0.5", "frames 90");
        Assert.Equal(0, GameRun.heading, 0);

        // The pause button's rect: no turn.
        GameRun.Run("touch 0.89 0.94", "frames 90");
        Assert.Equal(0, GameRun.heading, 0);
        Assert.NotNull(GameRun.Find("inGameHud"));
    }

    [Fact]
    public void TurnsStopAt75DegreesBothWays()
    {
        GameRun.StartRound();
        // Seven left taps would reach 105°, but the heading must stop at 75.
        for (int i = 0; i < 7; i++)
            GameRun.Run("touch 0.2 0.5", "frames 10");
        GameRun.Run("frames 120");
        Assert.Equal(75, GameRun.heading, 0);

        // Twelve right taps from 75° would reach −105°, but the heading must stop at −75.
        for (int i = 0; i < 12; i++)
            GameRun.Run("touch 0.8 0.5", "frames 10");
        GameRun.Run("frames 120");
        Assert.Equal(-75, GameRun.heading, 0);
    }

    [Fact]
    public void ThirstDrainsShakesSlowsTheBoatAndABottleRestoresIt()
    {
        GameRun.StartRound();
        // Without the enemy ship no arrows are shot over the 27 s the test runs.
        Find("enemyShip").SetActive(false);
        GameRun.Place("boat", -1, 0);
        var bar = GameRun.Get<Image>("thirstBar");
        var icon = (RectTransform)Find("thirstIcon").transform;
        Vector2 iconPosition = icon.anchoredPosition;

        // 120 frames are 2 s. Dropping from 1 to 0.9 is 0.05 per second, the ThirstDecreaseSpeed
        // value checked in BuildTests.
        GameRun.Run("frames 120");
        Assert.Equal(0.9f, bar.fillAmount, 2);
        Assert.Equal(iconPosition, icon.anchoredPosition);

        // 17 s in, the bar is near 0.15, and the icon must have moved from where it was.
        GameRun.Run("frames 900");
        Assert.InRange(bar.fillAmount, 0.01f, 0.2f);
        Assert.NotEqual(iconPosition, icon.anchoredPosition);

        // Empty: the boat slows step by step to half speed.
        GameRun.Run("frames 600");
        Assert.Equal(0f, bar.fillAmount);
        ClearBoosters();
        GameRun.Run("frames 60");
        float y = GameRun.boat.position.y;
        GameRun.Run("frames 60");
        Assert.Equal(TILE / 2, GameRun.boat.position.y - y, 2);

        // A bottle restores a third, with the Drink sound, and full speed.
        GameRun.Place("boat", 0, 4.6f);
        string printed = GameRun.Run("frames 10");
        Assert.Contains("Sound: Drink", printed);
        // A third is about 0.333. Ten frames of drain at 0.05 per second take off about 0.008,
        // hence the range 0.3 to 0.33.
        Assert.InRange(bar.fillAmount, 0.3f, 0.33f);
        y = GameRun.boat.position.y;
        GameRun.Run("frames 60");
        Assert.Equal(TILE, GameRun.boat.position.y - y, 2);
    }

    /// <summary>
    /// Hides the boosters spawned so far, so that none speeds up the boat while it is timed.
    /// </summary>
    static void ClearBoosters()
    {
        // The loop ends only once Find stops returning a booster, so it relies on Find skipping
        // objects that were just turned off.
        for (var booster = Find("SpeedBooster(Clone)"); booster != null; booster = Find("SpeedBooster(Clone)"))
            booster.SetActive(false);
    }

    static GameObject Find(string name)
    {
        return GameRun.Find(name);
    }
}
