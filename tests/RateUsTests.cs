/*
 * Wins level after level in one game and checks when the complete panel offers rate-us and what
 * its buttons do. No offer shows up as the No active object reply to showing RateUs.
 */
using Xunit;

public class RateUsTests
{
    // Plays the level, from the first or from the last one won, and shows whether rate-us is offered.
    static string Win(Game game, int level)
    {
        // Level 1 is loaded directly, and each later level is reached with Next from the previous
        // win, so Win must be called with consecutive levels.
        game.Play(level == 1 ? "load ep1lvl1" : "send LevelCompletePanel onNextPressed", "wait 0.1");
        string shown = game.KillAll() + game.Play("show HUD/LevelCompletePanel/RateUs");
        Assert.Contains("Level" + level + ":Success", shown);
        return shown;
    }

    [Fact]
    public void OfferedOnEveryThirdWinOnceLevelFiveIsOpenAndMaybeAsksAgainLater()
    {
        using Game game = new Game();
        // Levels 1 to 5 get no offer, and the first offer comes at level 6. After Maybe it comes
        // back three wins later, at level 9.
        for (int level = 1; level <= 5; level++) Assert.Contains("No active object", Win(game, level));
        Assert.DoesNotContain("No active object", Win(game, 6));

        string maybe = game.Play("send RateUs onMayBePressed", "show HUD/LevelCompletePanel", "prefs");
        Assert.DoesNotContain("RateUs", maybe.Substring(maybe.IndexOf("> show")));
        Assert.DoesNotContain("RatedUs", maybe);
        Assert.Contains("No active object", Win(game, 7));
        Assert.Contains("No active object", Win(game, 8));
        Assert.DoesNotContain("No active object", Win(game, 9));

        Assert.Contains("RatedUs = 1", game.Play("send RateUs onNoPressed", "prefs"));
        // After No, RatedUs is stored and no later win brings the offer.
        for (int level = 10; level <= 12; level++) Assert.Contains("No active object", Win(game, level));
    }

    [Fact]
    public void YesGivesTheRewardOpensTheStorePageAndIsNotOfferedAgain()
    {
        using Game game = new Game();
        for (int level = 1; level <= 6; level++) Win(game, level);
        string coins = game.Play("prefs").Line("GameCoins");
        string yes = game.Play("send RateUs onYesPressed", "prefs");
        // Yes stores RatedUs, adds 100 coins and opens the store page, and the following wins
        // bring no offer.
        Assert.Contains("Opening market://details?id=com.example.shootergame", yes);
        Assert.Contains("RatedUs = 1", yes);
        Assert.Equal(int.Parse(coins.Split(' ')[2]) + 100, int.Parse(yes.Line("GameCoins").Split(' ')[2]));
        for (int level = 7; level <= 9; level++) Assert.Contains("No active object", Win(game, level));
    }
}
