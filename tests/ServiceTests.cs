/*
 * Checks the shop and leaderboard buttons by the log lines they print and the prefs they change.
 * UnityPurchasing.paying decides whether a purchase succeeds, and signing in decides whether
 * scores are posted.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>Jobs 10 and 11: the shop and the leaderboard.</summary>
public class ServiceTests
{
    [Fact]
    public void TheShopAnswersUnpaidAndLogsACancel()
    {
        // Unpaid, a star pack fails and logs a cancel, leaving StarNumber at 7 and Noads at 0.
        // Restore reports it is not supported.
        Play.Start(("StarNumber", 7));
        string said = Play.Do("click 20stars", "click removeAds");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: '20stars'", said);
        Assert.Contains("FB event PurchaseCanceled 1", said);
        Assert.Equal(7, Play.Pref("StarNumber"));
        Assert.Equal(0, Play.Pref("Noads"));
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", Play.Do("click restore"));
    }

    [Fact]
    public void APaidPackAddsItsStarsAndLogsThePurchase()
    {
        Play.Start(("StarNumber", 7));
        UnityPurchasing.paying = true;
        // The packs add up in turn: 7+20+50+80+110+150+200 = 617, which the stars label then
        // shows.
        int stars = 7;
        foreach (int pack in new[] { 20, 50, 80, 110, 150, 200 })
        {
            string said = Play.Do("click " + pack + "stars");
            stars += pack;
            Assert.Equal(stars, Play.Pref("StarNumber"));
            Assert.Contains("FB purchase", said);
            Assert.Contains("fb_content_id: " + pack + "star", said);
        }
        Assert.Contains("stars (0, -4) \"617\"", Play.Do("show"));
        Assert.Contains("FB purchase 1.99 USD", Play.Do("click removeAds"));
        Assert.Equal(1, Play.Pref("Noads"));
        UnityPurchasing.paying = false;
    }

    [Fact]
    public void TheLeaderboardSubmitsLevelsPassedAndBestStars()
    {
        // The star total sums the saved bests: 3+2 in mode 1 plus 1 in mode 2 makes 6. Without
        // sign-in, nothing is posted to the boards.
        Play.Start(("NumberLevelPass", 4), ("Star1_1", 3), ("Star2_1", 2), ("Star1_2", 1));
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.False(Social.localUser.authenticated);
        string said = Play.Do("click leaderboard");
        Assert.Contains("Level: 4", said);
        Assert.Contains("Star: 6", said);
        Assert.Contains("Leaderboards: nobody signed in", said);

        // Once signed in, both boards receive the player's levels passed and star total.
        Social.localUser.Authenticate(success => Assert.True(success));
        said = Play.Do("click leaderboard");
        Assert.Contains("Leaderboard " + GPGSIds.leaderboard_touching_drawing_level_ranking + ": Player 4", said);
        Assert.Contains("Leaderboard " + GPGSIds.leaderboard_touching_drawing_star_ranking + ": Player 6", said);
    }
}
