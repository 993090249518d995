/*
 * Drives scenes through the GameRun harness and checks startup: the splash scene initializes
 * analytics and then loads the boat scene, the main menu shows the tutorial canvas depending on a
 * tutorialStatus pref, and a benchmark scene spawns its texts.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashStartsServicesThenLoadsMainSceneAfterHalfASecond()
    {
        GameRun.Start("SplashScene");
        // After 25 frames analytics has reported but the boat is not there yet; ten more frames
        // bring it.
        string printed = GameRun.Run("frames 25");
        Assert.Contains("GameAnalytics: initialized", printed);
        Assert.Null(GameRun.Find("boat"));

        GameRun.Run("frames 10");
        Assert.NotNull(GameRun.Find("boat"));
        Assert.True(SplashScreenBehaviour.isFromSplashscreen);
    }

    [Fact]
    public void MainMenuShowsWithTheTutorialCanvasOnTheFirstRunOnly()
    {
        GameRun.Start("MainScene");
        GameRun.Run("frames 10");
        Assert.Equal(1f, GameRun.Get<CanvasGroup>("mainMenu").alpha);
        Assert.Null(GameRun.Find("inGameHud"));
        Assert.Null(GameRun.Find("finalMenu"));
        Assert.NotNull(GameRun.Find("TutorialCanvas(Clone)"));

        // Starting with tutorialStatus=1 stands for a player who has already seen the tutorial, so
        // no canvas clone is created.
        GameRun.Start("MainScene", "tutorialStatus=1");
        GameRun.Run("frames 10");
        Assert.NotNull(GameRun.Find("mainMenu"));
        Assert.Null(GameRun.Find("TutorialCanvas(Clone)"));
    }

    [Fact]
    public void Benchmark03SpawnsTwelveTextsOfEachKind()
    {
        GameRun.Start("Benchmark03");
        string shown = GameRun.Run("frames 5", "show");
        // All 24 texts match the first pattern, and 12 of them also carry the placeholder font, so
        // the other 12 differ in their font.
        Assert.Equal(24, GameRun.Count(shown, "text=\"@\""));
        Assert.Equal(12, GameRun.Count(shown, "text=\"@\" font=placeholder font"));
    }
}
