/*
 * Plays round events in the main scene: the shoal, the rock, speed boosters, archers and their
 * arrows, wake tracks, the final menu, revive, restart, pause, and obstacle sprites. Each test
 * starts a round through GameRun, moves objects with Place, and advances time in frames of 1/60 s.
 * Speeds are measured in TILE units over 60 frames, which is one second of game time.
 */
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundEventsTests
{
    const float TILE = MainScene.TILE;

    static GameObject Find(string name)
    {
        return GameRun.Find(name);
    }

    static string Text(string name)
    {
        return GameRun.Get<TextMeshProUGUI>(name).text;
    }

    /// <summary>
    /// 60 frames at 1/60 s each make one second, so the result is the boat's speed in units per
    /// second. It is zero while the round is frozen.
    /// </summary>
    static float SpeedOverASecond(Transform boat)
    {
        float y = boat.position.y;
        GameRun.Run("frames 60");
        return boat.position.y - y;
    }

    /// <summary>
    /// At y 2.5 the boat is inside the shoal and sails at half a tile per second. At 3.5 it is
    /// clear and sails at a full tile. At 7.9 it hits the rock, which is expected to play the crash
    /// sound, vibrate, hide the boat and stop game time.
    /// </summary>
    [Fact]
    public void ShoalHalvesSpeedWhileInsideAndTheRockSinksTheBoat()
    {
        GameRun.StartRound();
        var boat = GameRun.boat;
        GameRun.Place("boat", 0, 2.5f);
        GameRun.Run("frames 2");
        Assert.Equal(TILE / 2, SpeedOverASecond(boat), 2);
        GameRun.Place("boat", 0, 3.5f);
        GameRun.Run("frames 2");
        Assert.Equal(TILE, SpeedOverASecond(boat), 2);

        GameRun.Place("boat", 0, 7.9f);
        string printed = GameRun.Run("frames 2");
        Assert.Contains("Sound: BoatCrash", printed);
        Assert.Contains("Handheld: vibrate", printed);
        Assert.False(boat.gameObject.activeSelf);
        Assert.Equal(0, GameController.deltaTime);
    }

    /// <summary>
    /// Crossing 10 tiles is expected to spawn a booster 5 units above the camera. A booster moved
    /// 0.2 above the boat is picked up in one frame, and the next second covers more than 1.5
    /// tiles.
    /// </summary>
    [Fact]
    public void ABoosterSpawnsAtTheTopEveryTenTilesAndSpeedsUpTheBoat()
    {
        GameRun.StartRound();
        var boat = GameRun.boat;
        GameRun.Place("boat", -1, 10 * TILE + 0.2f);
        GameRun.Run("frames 1");
        var booster = Find("SpeedBooster(Clone)");
        var camera = Find("Main Camera").transform;
        Assert.Equal(camera.position.y + 5, booster.transform.position.y, 1);

        GameRun.Place("SpeedBooster(Clone)", -1, boat.position.y + 0.2f);
        Assert.Contains("Sound: SpeedUp", GameRun.Run("frames 1"));
        Assert.True(SpeedOverASecond(boat) > TILE * 1.5f);
    }

    [Fact]
    public void AtMostThreeBoostersAndNoneInTheTutorial()
    {
        GameRun.StartRound();
        // 50 tile passes would allow five boosters at one per ten tiles, but only three are
        // expected to exist at once.
        for (int i = 0; i < 50; i++)
            GameRun.Get<SpeedBoosterSpawner>("SpeedBoosterSpawner").TilePassed();
        Assert.Equal(3, GameRun.Count(GameRun.Run("show"), "SpeedBooster(Clone)"));

        // No saved lines means a first run, so the round starts in the tutorial, where no booster
        // may appear.
        GameRun.Start("MainScene");
        GameRun.Run("frames 10", "click startBtn");
        for (int i = 0; i < 50; i++)
            GameRun.Get<SpeedBoosterSpawner>("SpeedBoosterSpawner").TilePassed();
        Assert.Null(Find("SpeedBooster(Clone)"));
    }

    [Fact]
    public void ArchersShootEverySecondFromFiveSecondsAheadOfTheBoatAndAnArrowSinksIt()
    {
        GameRun.StartRound();
        var boat = GameRun.boat;
        GameRun.Place("boat", -1, 0);
        // 290 frames is just under 5 s, so no shot yet. The next 300 frames reach 590 frames
        // (about 9.8 s), which allows shots at 5, 6, 7, 8 and 9 s: five in all.
        Assert.DoesNotContain("ArrowShoot", GameRun.Run("frames 290"));
        Assert.Equal(5, GameRun.Count(GameRun.Run("frames 300"), "Sound: ArrowShoot"));

        // The first arrow's line crosses the boat's lane well ahead of the boat.
        var arrow = Find("Arrow(Clone)").transform;
        Vector3 direction = arrow.up;
        // Follows the arrow's up direction from its position to the boat's x. The y reached there
        // must be more than 2 above the boat, so the arrow is aimed ahead of the boat.
        float crossing = arrow.position.y + (boat.position.x - arrow.position.x) / direction.x * direction.y;
        Assert.True(crossing > boat.position.y + 2);

        // A boat 0.3 below the arrow is hit within one frame, and the arrow is expected to be
        // turned off.
        GameRun.Place("boat", arrow.position.x, arrow.position.y - 0.3f);
        Assert.Contains("Sound: BoatCrash", GameRun.Run("frames 1"));
        Assert.False(arrow.gameObject.activeSelf);

        // With its target unset, the archer stops aiming and nothing throws.
        typeof(ShootingBehaviour).GetField("targetTransform", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(GameRun.Get<ShootingBehaviour>("enemyShip"), null);
        Assert.DoesNotContain("Exception", GameRun.Run("frames 60"));
    }

    [Fact]
    public void WakeTracksSpawnBehindTheBoatGrowFadeAndGoBackToThePool()
    {
        GameRun.StartRound();
        GameRun.Run("frames 20");
        var track = Find("WaterTrack(Clone)");
        Assert.True(track.transform.position.y < GameRun.boat.position.y);
        float scale = track.transform.localScale.x;
        float alpha = track.GetComponent<SpriteRenderer>().color.a;

        GameRun.Run("frames 20");
        Assert.True(track.transform.localScale.x > scale);
        Assert.True(track.GetComponent<SpriteRenderer>().color.a < alpha);
        int frames = 20;
        // The count starts at 20, the frames already run since the track was found, and grows by
        // one per frame until the track is inactive. It must end between 30 and 59, so the track
        // lives less than a second.
        for (; track.activeSelf; frames++)
            GameRun.Run("frames 1");
        Assert.InRange(frames, 30, 59);
        // Two or three tracks at once after two more seconds, with older ones reused from the
        // pool.
        Assert.InRange(GameRun.Count(GameRun.Run("frames 120", "show"), "WaterTrack(Clone)"), 2, 3);
    }

    [Fact]
    public void FinalMenuShowsScoreAndKeptBestThenRestartAfterThreeSeconds()
    {
        GameRun.StartRound("tutorialStatus=1", "bestScore=3");
        GameRun.Place("boat", 0, 7.7f);
        GameRun.Run("frames 60");
        // The saved best of 3 is replaced by this round's 15, both on screen and in the prefs
        // file.
        Assert.Equal("SCORE\n15", Text("scoreText"));
        Assert.Equal("BEST\n15", Text("bestScoreText"));
        Assert.Contains("bestScore=15", File.ReadAllText(GameRun.prefsPath));
        // 60 frames (1 s) after the crash the restart button is not yet shown. After 210 frames
        // (3.5 s) it is.
        Assert.Null(Find("restartBtn"));
        GameRun.Run("frames 150");
        Assert.NotNull(Find("restartBtn"));
    }

    [Fact]
    public void UseButtonSpendsAHeartAndRevivesTheBoatClearBlinkingAndFull()
    {
        GameRun.StartRound("tutorialStatus=1", "heartsAmount=2");
        var boat = GameRun.boat;
        GameRun.Place("boat", 0.2f, 7.7f);
        GameRun.Run("frames 30");
        // With 2 hearts the panel shows the count and the use button, and no buy button.
        Assert.Equal("2", Text("heartsAmountText"));
        Assert.Null(Find("buyBtn"));

        // Using a heart spends one (2 to 1), puts the boat back at x 0 from 0.2, turns off its
        // collider, refills thirst and brings back the HUD.
        GameRun.Run("click useBtn", "frames 2");
        Assert.Equal(1, DataController.heartsAmount);
        Assert.Equal(0, boat.position.x);
        Assert.False(boat.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(1f, GameRun.Get<Image>("thirstBar").fillAmount, 2);
        Assert.NotNull(Find("inGameHud"));

        // No arrow is shot in the 290 frames after the revive, and the boat is still afloat with
        // its collider back on by then.
        Assert.DoesNotContain("ArrowShoot", GameRun.Run("frames 290"));
        Assert.True(boat.gameObject.activeSelf);
        Assert.True(boat.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void ReviveMovesTheBoatPastAnEnemyShipInTheWay()
    {
        GameRun.StartRound("tutorialStatus=1", "heartsAmount=1");
        var boat = GameRun.boat;
        GameRun.Place("enemyShip", 0, 4);
        GameRun.Place("boat", 0, 2.8f);
        GameRun.Run("frames 30", "click useBtn", "frames 1");
        // The ship is placed at y 4 and the boat sinks at 2.8. The revived boat must end at 5.6 or
        // more, past the ship, and the ship itself stays.
        Assert.True(boat.position.y >= 5.6f);
        Assert.NotNull(Find("enemyShip"));
    }

    [Fact]
    public void RestartReportsTheTryAndReloadsWithoutDoubledHandlers()
    {
        GameRun.StartRound();
        GameRun.Place("boat", 0, 7.7f);
        GameRun.Run("frames 200");
        // Restart after a crash is expected to report the try to analytics and to both
        // interstitial providers, with the round's score of 15.
        string printed = GameRun.Run("click restartBtn", "frames 10");
        Assert.Contains("Analytics: game try finished", printed);
        Assert.Contains("Ads: interstitial requested", printed);
        Assert.Contains("Brandings: interstitial requested", printed);
        Assert.Contains("GameAnalytics: progression Complete game score 15", printed);
        Assert.NotNull(Find("mainMenu"));

        printed = GameRun.Run("click startBtn", "frames 1");
        // A second round must print the Start line and the crash sound once each. Two of either
        // would mean handlers left over from the first load.
        Assert.Equal(1, GameRun.Count(printed, "GameAnalytics: progression Start game"));
        GameRun.Place("boat", 0, 7.7f);
        Assert.Equal(1, GameRun.Count(GameRun.Run("frames 30"), "Sound: BoatCrash"));
    }

    [Fact]
    public void PauseFreezesTheRoundUntilContinueAndHomeGoesBackToTheMenu()
    {
        GameRun.StartRound();
        var boat = GameRun.boat;
        GameRun.Run("frames 30", "click pauseBtn", "frames 30");
        Assert.NotNull(Find("pauseMenu"));
        Assert.Null(Find("inGameHud"));
        // While paused the boat gains no height over a second. After continue it moves again.
        Assert.Equal(0, SpeedOverASecond(boat));

        GameRun.Run("click continueBtn", "frames 30");
        Assert.Null(Find("pauseMenu"));
        Assert.True(SpeedOverASecond(boat) > 0);

        // The "pause" command, not only the pause button, must open the pause menu.
        GameRun.Run("pause", "frames 30");
        Assert.NotNull(Find("pauseMenu"));
        GameRun.Run("click homeBtn", "frames 15");
        Assert.NotNull(Find("mainMenu"));
    }

    [Fact]
    public void RocksAndShoalsGetASpriteOfTheirKind()
    {
        GameRun.Start("MainScene", "tutorialStatus=1");
        string shown = GameRun.Run("frames 1", "show");
        // Counts lines of the "show" listing: two rocks with a rock_0 to rock_2 sprite and two
        // shoals with a shoal_0 or shoal_1 sprite.
        Assert.Equal(2, Regex.Matches(shown, @"^rock \(.*\) sprite=rock_[012]$", RegexOptions.Multiline).Count);
        Assert.Equal(2, Regex.Matches(shown, @"^shoal \(.*\) sprite=shoal_[01]$", RegexOptions.Multiline).Count);
    }
}
