/*
 * Drives the Tank level through text commands passed to Game.Play and checks its printed output.
 * The checks cover the turret aiming at a touch, one bullet per press until the bullets run out,
 * hits that update the HUD and end the level, and a missile that moves between enemies.
 */
using Xunit;

public class TankTests
{
    [Fact]
    public void TheTurretTurnsToTheTouchAndFiresOncePerPressWhileItHasBulletsAndItsBulletsKill()
    {
        using Game game = new Game();
        // A touch at (0, 50) turns the tank to 45 degrees, and the angle stays after the release.
        Assert.Contains("rot=45", game.Play("load Tank", "press 0 50", "release", "show Tank").Line("Tank "));
        // The button is held for half a second, but only one bullet appears, which shows that
        // firing happens per press rather than per frame.
        string held = game.Play("press 0 0 FireButton", "wait 0.5", "show");
        Assert.Equal(1, held.Lines("Bullet(Clone)"));
        Assert.Contains("rot=45", held.Line("Bullet(Clone)"));
        Assert.Contains("rot=45", held.Line("Tank "));
        Assert.Contains("text=\"1\"", game.Play("hit Bullet(Clone) Enemy1", "show HUD/GameTopbarPanel/txtZombieCount"));
        for (int i = 1; i < 10; i++) game.Play("release", "press 0 0 FireButton");
        Assert.Contains("No More Bullets", game.Play("release", "press 0 0 FireButton"));
        Assert.Contains("Level1:Success", game.Play("hit Bullet(Clone) Enemy2"));
    }

    [Fact]
    public void TheMissileHomesInGrowingThenShrinkingAndTakesTheNextEnemyUntilNoneIsLeft()
    {
        using Game game = new Game();
        // The scale grows from 0.5 to 0.87 and then shrinks to 0.76, while x advances about 30
        // units in each span.
        Assert.Contains("Missile pos=(-39.7, -10, 0) scale=(0.5, 0.5, 1)", game.Play("load Tank", "wait 1", "show Missile"));
        Assert.Contains("Missile pos=(-10.17, -10, 0) scale=(0.87, 0.87, 1)", game.Play("wait 7", "show Missile"));
        Assert.Contains("Missile pos=(19.83, -10, 0) scale=(0.76, 0.76, 1)", game.Play("wait 6", "show Missile"));
        // Enemies are switched off directly, which makes the missile turn toward Enemy2 and then
        // vanish once no enemy is left.
        game.Find("Enemy1").SetActive(false);
        Assert.Contains("Missile pos=(23.18, -6.99, 0) rot=90", game.Play("wait 1", "show Missile"));
        game.Find("Enemy2").SetActive(false);
        Assert.Contains("No active object Missile", game.Play("wait 0.1", "show Missile"));
    }
}
