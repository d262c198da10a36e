/*
 * Wins levels by killing every enemy, then checks the complete panel's bonuses and medal, the
 * saved stars, unlocks and currencies from prefs, and where each panel button leads. Coins are
 * compared between snapshots taken before and after a win, so only that win's reward is measured.
 */
using Xunit;

public class LevelCompleteTests
{
    /// <summary>
    /// Reads an integer from a prefs line such as GameCoins = 58, where the value is the third
    /// space-separated word.
    /// </summary>
    static int Pref(string prefs, string key) => int.Parse(prefs.Line(key + " = ").Split(' ')[2]);

    [Fact]
    public void KillingTheLastEnemyScoresTheLevel()
    {
        using Game game = new Game();
        string output = game.Play("load ep1lvl1", "press 10 -7", "release",
            "press 0 0 FireGun", "release", "hit Bullet(Clone) Enemy1", "hit Bullet(Clone) Enemy2", "hit Bullet(Clone) Enemy3",
            "wait 4", "show HUD/LevelCompletePanel", "prefs");
        Assert.Contains("Level1:Success", output);
        Assert.Contains("Achievements: unlocked YOUR_ACHIEVEMENT_ID_1", output);
        Assert.Contains("text=\"50\"", output.Line("HUD/LevelCompletePanel/missionBonus"));
        Assert.Contains("text=\"5\"", output.Line("HUD/LevelCompletePanel/timeBonus"));
        Assert.Contains("text=\"2\"", output.Line("HUD/LevelCompletePanel/multikills"));
        Assert.Contains("sprite=13", output.Line("HUD/LevelCompletePanel/Medal3"));
        Assert.Contains("LevelStars_1_1 = 3", output);
        Assert.Contains("LevelUnlocked_1_2 = 1", output);
        Assert.Contains("KilledEnemies = 3", output);
        Assert.Contains("GameCoins = 58", output);
        Assert.Contains("GameGold = 13", output);
    }

    [Fact]
    public void StarsComeFromTheBulletsUsedCashStopsAtThreeStarsAndTheBestIsKept()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        // Level one is won first so that Next opens level two, which the rest of this test scores.
        game.KillAll();
        game.Play("send LevelCompletePanel onNextPressed", "wait 0.1");
        // Six shots before the kills leave two stars and no medal instead of three.
        for (int i = 0; i < 6; i++) game.Play("press 0 0 FireGun", "release");
        string before = game.Play("prefs");
        // The four-second wait comes before the complete panel is shown.
        string first = game.Play("hit Spikes Enemy1", "wait 1", "hit Spikes Enemy2", "wait 1", "hit Spikes Enemy3", "wait 4", "show HUD/LevelCompletePanel", "prefs");
        Assert.Contains("LevelStars_1_2 = 2", first);
        Assert.Contains("sprite=0", first.Line("HUD/LevelCompletePanel/Medal3"));
        // Coins rise by 2 + 50 + 10 = 62 here, against 3 + 60 = 63 for the three-star replay
        // below. Gold does not change in either case.
        Assert.Equal(Pref(before, "GameCoins") + 2 + 50 + 10, Pref(first, "GameCoins"));
        Assert.Equal(Pref(before, "GameGold"), Pref(first, "GameGold"));

        before = game.Play("send LevelCompletePanel onRetryPressed", "wait 0.1", "prefs");
        string best = game.KillAll() + game.Play("prefs");
        Assert.Contains("LevelStars_1_2 = 3", best);
        Assert.Equal(Pref(before, "GameCoins") + 3 + 60, Pref(best, "GameCoins"));
        Assert.Equal(Pref(before, "GameGold"), Pref(best, "GameGold"));

        game.Play("send LevelCompletePanel onRetryPressed", "wait 0.1");
        for (int i = 0; i < 9; i++) game.Play("press 0 0 FireGun", "release");
        before = game.Play("prefs");
        string worse = game.KillAll() + game.Play("prefs");
        Assert.Contains("LevelStars_1_2 = 3", worse);
        // A worse replay after nine shots keeps the stored three stars and adds only 60 coins.
        Assert.Equal(Pref(before, "GameCoins") + 60, Pref(worse, "GameCoins"));
    }

    [Fact]
    public void NextRetryUpgradeAndBackLoadTheirScenes()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        game.KillAll();
        Assert.Contains("== scene UpgradeScene ==", game.Play("send LevelCompletePanel onUpgradePressed"));
        game.Play("load ep1lvl1");
        game.KillAll();
        Assert.Contains("== scene LevelMenu ==", game.Play("send LevelCompletePanel onBackPressed"));
        game.Play("load ep1lvl1");
        game.KillAll();
        Assert.Contains("== scene ep1lvl1 ==", game.Play("send LevelCompletePanel onRetryPressed"));
        game.KillAll();
        // Next after a retry loads level two, and after a short wait its top bar reads Level : 2.
        string next = game.Play("send LevelCompletePanel onNextPressed", "wait 0.1", "show HUD/GameTopbarPanel");
        Assert.Contains("== scene ep1lvl2 ==", next);
        Assert.Contains("text=\"Level : 2\"", next.Line("HUD/GameTopbarPanel/textLevel"));
    }
}
