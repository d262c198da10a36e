/*
 * Loads every menu scene and each of the twenty levels in one game and runs each for three
 * seconds. Each level must start with three enemies.
 */
using Xunit;

public class HostTests
{
    [Fact]
    public void EveryScenePlaysForAWhileWithoutAFault()
    {
        using Game game = new Game();
        foreach (string scene in new[] { "MainMenu", "LevelMenu", "UpgradeScene", "Store", "Tank" }) Assert.Contains("== scene " + scene, game.Play("load " + scene, "wait 3"));
        for (int level = 1; level <= 20; level++) Assert.Contains("text=\"3\"", game.Play("load ep1lvl" + level, "wait 3", "show HUD").Line("HUD/GameTopbarPanel/txtZombieCount"));
    }
}
