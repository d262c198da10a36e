/*
 * Drives enemies in the first level with hit commands and reads the HUD's enemy count to see which
 * hits kill. It covers bullets and spikes, an enemy knocked into by another, a bubble that carries
 * an enemy upward, and a grenade that sticks, explodes after a delay and fails the level when its
 * blast reaches the train.
 */
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Takes the text between the first pair of double quotes on the count line, so a line ending
    /// in text="2" gives 2.
    /// </summary>
    static string Alive(string output) => output.Line("HUD/GameTopbarPanel/txtZombieCount").Split('"')[1];

    [Fact]
    public void BulletsAndSpikesKillEnemiesAndSlideSpikesKillOnlyOne()
    {
        using Game game = new Game();
        // The gun is fired first so that a Bullet(Clone) exists for the hit command to name.
        string shot = game.Play("load ep1lvl1", "press 0 0 FireGun", "release", "hit Bullet(Clone) Enemy1", "show HUD", "show Enemy1");
        Assert.Equal("2", Alive(shot));
        Assert.Contains("Enemy1/Ragdoll ", shot);
        Assert.DoesNotContain("Enemy1/Animated", shot);
        Assert.Equal("1", Alive(game.Play("hit Spikes Enemy2", "show HUD")));
        Assert.Equal("0", Alive(game.Play("hit SlideSpikes Enemy3", "show HUD")));
        // A second slide-spike hit on the already ragdolled enemy reports No contact instead of
        // counting another kill.
        Assert.Contains("No contact", game.Play("hit SlideSpikes Enemy3/Ragdoll/Torso"));
    }

    [Fact]
    public void AnEnemyKnockedByAnotherTurnsRagdollAndAHeadShotCountsOnlyBeforeABodyShot()
    {
        using Game game = new Game();
        string knocked = game.Play("load ep1lvl1", "hit Enemy1 Enemy2", "show HUD", "show Enemy1");
        // The count stays at 3: being knocked turns Enemy1 into a ragdoll without counting it as
        // killed.
        Assert.Equal("3", Alive(knocked));
        Assert.Contains("Enemy1/Ragdoll/Head", knocked);

        game.Play("press 0 0 FireGun", "release", "hit Bullet(Clone) Enemy1/Ragdoll/Head",
            "hit Bullet(Clone) Enemy2/Ragdoll/Torso", "hit Bullet(Clone) Enemy2/Ragdoll/Head", "hit Spikes Enemy3");
        // Only Enemy1's head shot counts, because Enemy2's head shot comes after its torso shot,
        // so the panel's tally is 1.
        Assert.Contains("text=\"1\"", game.Play("wait 4", "show HUD/LevelCompletePanel").Line("HUD/LevelCompletePanel/headShots"));
    }

    [Fact]
    public void ABubbleCarriesAnEnemyUpUntilItLeavesThePlayAreaAndDies()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        game.FireNew("purchaseBubbleGun");
        game.Play("hit BubbleShot(Clone) Enemy1");
        string carried = game.Play("wait 4", "show BubbleShot(Clone)", "show HUD");
        // After four seconds the enemy sits under the bubble in the hierarchy and still counts as
        // alive. It only drops from the count six seconds later.
        Assert.Contains("BubbleShot(Clone)/Bubble/Enemy1 [enemy] pos=(20, 2.13, 0)", carried);
        Assert.Equal("3", Alive(carried));
        Assert.Equal("2", Alive(game.Play("wait 6", "show HUD")));
    }

    [Fact]
    public void AGrenadeSticksExplodesAfterItsDelayAndItsBlastKillsEnemiesAndFailsOnTheHero()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        game.Pay("szs.50bars");
        game.FireNew("gernadeGun");
        string ragdoll = game.Play("hit Grenade(Clone) Enemy1", "show Enemy1", "show HUD", "show Grenade(Clone)");
        Assert.Contains("Enemy1/Ragdoll ", ragdoll);
        Assert.Equal("3", Alive(ragdoll));
        Assert.Contains("Grenade(Clone) pos=", ragdoll);

        Assert.Contains("FloatingBubble/Grenade(Clone)", game.Play("hit Grenade(Clone) FloatingBubble", "wait 0.9", "show FloatingBubble"));
        Assert.Equal("3", Alive(game.Play("wait 0.1", "hit Explosive Enemy3", "show HUD")));
        Assert.Equal("2", Alive(game.Play("wait 0.5", "hit Explosive Enemy2", "show HUD")));
        Assert.Contains("GA: Level1:Failure", game.Play("hit Explosive train"));
        Assert.Contains("No active object Explosive", game.Play("wait 1", "show Explosive"));
    }

    [Fact]
    public void AGrenadeThatHitsNothingExplodesAfterItsFuse()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        game.Pay("szs.50bars");
        game.FireNew("gernadeGun");
        Assert.Contains("No active object Explosive", game.Play("wait 2.9", "show Explosive"));
        Assert.Contains("Explosive pos=", game.Play("wait 0.1", "show Explosive"));
    }
}
