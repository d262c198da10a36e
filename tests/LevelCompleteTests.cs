using Xunit;

public class LevelCompleteTests
{
    [Fact]
    public void KillingTheLastEnemyScoresTheLevel()
    {
        using Game game = new Game();
        string output = game.Play("load ep1lvl1", "press 10 -7", "release",
            "press 0 0 FireGun", "release", "hit Bullet(Clone) Enemy1", "hit Bullet(Clone) Enemy2", "hit Bullet(Clone) Enemy3",
            "wait 5", "prefs");
        Assert.Contains("Level1:Success", output);
        Assert.Contains("LevelStars_1_1 = 3", output);
        Assert.Contains("LevelUnlocked_1_2 = 1", output);
        Assert.Contains("GameCoins = 58", output);
    }
}
