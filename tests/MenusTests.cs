/*
 * Drives the main scene's menus through GameRun commands: clicks, runs of frames, and relaunches
 * that read back the saved prefs file, to check what each menu shows and what outlives a restart.
 * Restart hands the lines PlayerPrefs last wrote to a new launch, so anything kept only in memory
 * is lost. A purchase click on its own is expected to print "failed: unpaid". Only Complete, which
 * fires the IAP button's completion event directly, is expected to grant anything.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenusTests
{
    static GameObject Find(string name)
    {
        return GameRun.Find(name);
    }

    static string Text(string name)
    {
        return GameRun.Get<TextMeshProUGUI>(name).text;
    }

    static void Restart()
    {
        // The current prefs file becomes the new launch's saved lines. Ten frames are then run
        // before the test looks at the scene again.
        GameRun.Start("MainScene", File.ReadAllLines(GameRun.prefsPath));
        GameRun.Run("frames 10");
    }

    static void Complete(string button)
    {
        // An empty Product is enough here, since the test checks only what completion grants.
        GameRun.Get<IAPButton>(button).onPurchaseComplete.Invoke(new Product());
    }

    [Fact]
    public void SoundButtonTurnsSoundOffAndOnKeptForTheNextStart()
    {
        GameRun.Start("MainScene", "tutorialStatus=1");
        GameRun.Run("frames 10", "click soundBtn", "click startBtn", "frames 1");
        Assert.Equal("sound_off", GameRun.Get<Image>("soundIcon").sprite.name);
        // At y 7.9 the boat meets the rock, and RoundEventsTests expects that to print "Sound:
        // BoatCrash". With sound off, five frames must print no "Sound:" line at all.
        GameRun.Place("boat", 0, 7.9f);
        Assert.DoesNotContain("Sound:", GameRun.Run("frames 5"));

        // The sound-off choice must survive the relaunch, and one click turns it back on so that
        // the crash is heard again.
        Restart();
        Assert.Equal("sound_off", GameRun.Get<Image>("soundIcon").sprite.name);
        GameRun.Run("click soundBtn", "click startBtn", "frames 1");
        Assert.Equal("sound_on", GameRun.Get<Image>("soundIcon").sprite.name);
        GameRun.Place("boat", 0, 7.9f);
        Assert.Contains("Sound: BoatCrash", GameRun.Run("frames 5"));
    }

    [Fact]
    public void HeartsButtonOpensTheOfferWithTheKeptCountAndCloseHidesIt()
    {
        GameRun.Start("MainScene", "tutorialStatus=1", "heartsAmount=7");
        GameRun.Run("frames 10", "click heartsMenuBtn", "frames 30");
        // The offer names 10 hearts, the same amount one completed pack adds. The current amount
        // shows the 7 from the saved lines.
        Assert.Equal("Buy 10 hearts for revive?", Text("offerText"));
        Assert.Equal("7 hearts", Text("currentAmountText"));
        GameRun.Run("click closeBtn", "frames 30");
        // After close and 30 frames the submenu can no longer be found.
        Assert.Null(Find("heartSubMenu"));
    }

    [Fact]
    public void PurchasesAreRefusedUnpaidAndOnlyACompletedOneGrants()
    {
        GameRun.Start("MainScene", "tutorialStatus=1", "heartsAmount=7");
        string printed = GameRun.Run("frames 10", "click purchaseBtn", "click noAdsBtn");
        // Both unpaid clicks fail, one per button, and neither hearts (still 7) nor the ads state
        // changes.
        Assert.Equal(2, GameRun.Count(printed, "failed: unpaid"));
        Assert.Equal(7, DataController.heartsAmount);
        Assert.False(AdsController.isAdsDeactivated);
        Assert.NotNull(Find("noAdsBtn"));

        GameRun.Run("click heartsMenuBtn", "frames 30");
        Complete("purchaseBtn");
        // 7 + 10 gives the 17 shown.
        Assert.Equal("17 hearts", Text("currentAmountText"));
        Complete("noAdsBtn");
        // Completing the no-ads purchase removes its button and turns ads off. Both results, the
        // missing button and the 17 hearts, must still hold after a relaunch.
        Assert.Null(Find("noAdsBtn"));
        Assert.True(AdsController.isAdsDeactivated);

        Restart();
        Assert.Null(Find("noAdsBtn"));
        Assert.Equal(17, DataController.heartsAmount);
    }

    [Fact]
    public void RevivePanelOffersThePackWithoutHeartsAndTheUseButtonAfterAPurchase()
    {
        GameRun.StartRound();
        // At y 7.7 the boat sinks, and 30 frames later the revive panel is up. With no hearts, it
        // shows "+" and the buy button, and no use button.
        GameRun.Place("boat", 0, 7.7f);
        GameRun.Run("frames 30");
        Assert.Null(Find("useBtn"));
        Assert.Equal("+", Text("heartsAmountText"));
        Assert.Contains("failed: unpaid", GameRun.Run("click buyBtn"));

        // After one completed pack the panel switches to the count 10 and the use button, and the
        // buy button is gone.
        Complete("buyBtn");
        Assert.Equal("10", Text("heartsAmountText"));
        Assert.NotNull(Find("useBtn"));
        Assert.Null(Find("buyBtn"));
    }

    [Fact]
    public void GiftShowsAfterADayClaimsOnceAndIsCheckedAgainOnResume()
    {
        // A gift date two days old is more than a day ago, so the gift menu opens on launch.
        GameRun.Start("MainScene", "tutorialStatus=1", "heartsAmount=1", "giftDateSave=" + DateTime.Now.AddDays(-2));
        GameRun.Run("frames 30");
        Assert.NotNull(Find("giftMenu"));

        // The second click is refused because the claim button is no longer active. One claim
        // raises hearts from 1 to 4, and the stored gift date becomes the current time, within a
        // minute.
        string printed = GameRun.Run("click claimBtn", "click claimBtn", "frames 30");
        Assert.Contains("No active, interactable button named claimBtn", printed);
        Assert.Equal(4, DataController.heartsAmount);
        Assert.Null(Find("giftMenu"));
        Assert.InRange((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("giftDateSave"))).TotalMinutes, 0, 1);

        // Moving the stored date back two days and then pausing and resuming must bring the menu
        // back, so the check also runs on resume, not only on launch.
        PlayerPrefs.SetString("giftDateSave", DateTime.Now.AddDays(-2).ToString());
        GameRun.Run("pause", "resume", "frames 30");
        Assert.NotNull(Find("giftMenu"));
    }

    [Fact]
    public void FirstGiftCheckStoresTheTimeAndTheGiftHourUnlocksIt()
    {
        GameRun.Start("MainScene", "tutorialStatus=1");
        GameRun.Run("frames 30");
        Assert.Null(Find("giftMenu"));
        Assert.True(PlayerPrefs.HasKey("giftDateSave"));

        // Stored at midnight today, less than a day ago: a gift only from 20:00 on.
        GameRun.Start("MainScene", "tutorialStatus=1", "giftDateSave=" + DateTime.Today);
        GameRun.Run("frames 30");
        // The expected value depends on the hour the test runs, so it is compared with the clock
        // instead of being fixed.
        Assert.Equal(DateTime.Now.Hour >= GiftMenuBehaviour.HOUR_FOR_GIFT, Find("giftMenu") != null);
    }

    /// <summary>
    /// The regex accepts other scores before 40, separated by ", ", as long as 40 ends the printed
    /// list.
    /// </summary>
    [Fact]
    public void LeaderboardShowsTheScoresReportedAtRestart()
    {
        GameRun.StartRound();
        GameRun.Place("boat", -2.2f, 20);
        GameRun.Run("frames 1");
        GameRun.Place("boat", -2.4f, 20);
        GameRun.Run("frames 200", "click restartBtn", "frames 10");
        Assert.Matches(new Regex(@"Leaderboard: (.*, )?40\n"), GameRun.Run("click leaderboardBtn"));
    }
}
