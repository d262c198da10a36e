using Xunit;

public class CivilianTests
{
    [Theory]
    [InlineData("press 0 0 FireGun", "hit Bullet(Clone) Civilian/Ragdoll/Torso")]
    [InlineData("press 0 0 FireGun", "hit Bullet(Clone) Civilian/Ragdoll/Head")]
    [InlineData("hit Enemy1 Civilian/Ragdoll/Torso", "wait 0")]
    [InlineData("hit Spikes Civilian", "wait 0")]
    public void ABulletALiveEnemyOrSpikesKillACivilianAndFailTheLevel(string first, string then)
    {
        using Game game = new Game();
        // The civilian is hit while still alive; the level records a failure at once, before any
        // panel appears.
        string killed = game.Play("load ep1lvl1", first, "release", then, "show Civilian");
        Assert.Contains("GA: Level1:Failure", killed);
        // Sprite 1 on the eye is the dead look the civilian switches to.
        Assert.Contains("sprite=1", killed.Line("Civilian/Eye"));
        // Killing every enemy after the civilian died must not turn the failure into a win.
        game.KillAll();
        Assert.Contains("HUD/LevelFailPanel", game.Play("wait 2", "show HUD"));
    }

    [Fact]
    public void ADeadEnemyDoesNotHarmACivilian()
    {
        using Game game = new Game();
        // The enemy dies on the spikes first, so its ragdoll reaching the civilian is no longer
        // lethal.
        Assert.DoesNotContain("Failure", game.Play("load ep1lvl1", "hit Spikes Enemy1", "hit Enemy1/Ragdoll/Torso Civilian/Ragdoll/Torso"));
    }

    [Fact]
    public void ABubbleCarriesACivilianOff()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        game.FireNew("purchaseBubbleGun");
        // Three seconds after the bubble hits, the civilian still rides inside it, and the level
        // has not failed.
        string carried = game.Play("hit BubbleShot(Clone) Civilian", "wait 3", "show BubbleShot(Clone)");
        Assert.DoesNotContain("Failure", carried);
        Assert.Contains("BubbleShot(Clone)/Bubble/Civilian [Civilian] pos=(60, -1.87", carried);
    }
}
