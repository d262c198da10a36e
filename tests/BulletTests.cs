using Xunit;

public class BulletTests
{
    /// <summary>
    /// Each test starts from one bullet fired on the first level.
    /// </summary>
    static Game Fired()
    {
        Game game = new Game();
        game.Play("load ep1lvl1", "press 0 0 FireGun", "release");
        return game;
    }

    [Fact]
    public void ReflectingWallsSendAHitBasedBulletBackToThePoolAtItsHitLimit()
    {
        using Game game = Fired();
        string twice = game.Play("hit Bullet(Clone) ReflectingWall", "hit Bullet(Clone) ReflectingWall", "show Bullet(Clone)");
        Assert.Equal(2, twice.Lines("(sound: ReflectingWall)"));
        Assert.Contains("Bullet(Clone) [Bullet]", twice);
        // Two reflections keep the bullet active and play the wall sound twice; the third sends it
        // back to the pool.
        Assert.Contains("No active object", game.Play("hit Bullet(Clone) ReflectingWall", "show Bullet(Clone)"));
    }

    [Fact]
    public void GlassAndMirrorSendTheBulletBackToThePool()
    {
        using Game game = Fired();
        Assert.Contains("No active object", game.Play("hit Bullet(Clone) GlassBox", "show Bullet(Clone)"));
        string again = game.Play("press 0 0 FireGun", "release", "hit Bullet(Clone) Mirror", "show Bullet(Clone)", "show Mirror");
        Assert.Contains("No active object Bullet(Clone)", again);
        Assert.Contains("Mirror [GlassWall]", again);
    }

    [Fact]
    public void ABulletOnTheHeroFailsTheLevel()
    {
        using Game game = Fired();
        Assert.Contains("GA: Level1:Failure", game.Play("hit Bullet(Clone) train"));
        Assert.Contains("HUD/LevelFailPanel", game.Play("wait 2", "show HUD"));
    }

    [Fact]
    public void ATimedBulletGoesAfterItsTime()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        game.Pay("szs.50bars");
        game.FireNew("pistolGun");
        Assert.Contains("Bullet(Clone) [Bullet] pos=(436.33, -7, 0)", game.Play("wait 4.9", "show Bullet(Clone)"));
        // It is shown at 4.9 s and gone by 5 s, so its time runs out in between.
        Assert.Contains("No active object", game.Play("wait 0.1", "show Bullet(Clone)"));
    }

    [Fact]
    public void ABulletThatLeavesThePlayAreaGoesBackToThePoolAndIsFiredAgain()
    {
        using Game game = Fired();
        // From the spawn point at -43.67 seen below, 956.33 after 2.5 s is 400 units a second; 0.2
        // s more takes it out of the play area.
        Assert.Contains("Bullet(Clone) [Bullet] pos=(956.33, -7, 0)", game.Play("wait 2.5", "show Bullet(Clone)"));
        Assert.Contains("No active object", game.Play("wait 0.2", "show Bullet(Clone)"));
        string again = game.Play("press 0 0 FireGun", "release", "show");
        Assert.Equal(1, again.Lines("Bullet(Clone)"));
        Assert.Contains("pos=(-43.67, -7, 0)", again.Line("Bullet(Clone)"));
    }
}
