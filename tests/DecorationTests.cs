/*
 * Checks the scene decorations from the printed object lines. It covers the background's fit to
 * the screen, the logo's swing and the play button's pulse over time, a blood effect that goes
 * away, and a mirror that plays its sound once and then stops being active.
 */
using Xunit;

public class DecorationTests
{
    [Fact]
    public void ScreenFitScalesByTheRatioAndTheDecorationsSwingAndPulse()
    {
        using Game game = new Game();
        string early = game.Play("wait 4", "show");
        // The trailing space in the prefix matches the Background line itself, not children such
        // as Background/Left.
        Assert.Contains("scale=(1.33, 1, 1)", early.Line("Background "));
        Assert.Contains("pos=(-682.67, 0, 0)", early.Line("Background/Left"));
        Assert.Contains("rot=10.1", early.Line("Logo"));
        Assert.Contains("scale=(0.88, 0.88, 1)", early.Line("Play"));
        // Play returns only what was printed since the previous Play, so this snapshot is separate
        // from the first one. It is taken 12.3 seconds in, and the rotation and scale differ from
        // it.
        string later = game.Play("wait 8.3", "show");
        Assert.Contains("rot=350.5", later.Line("Logo"));
        Assert.Contains("scale=(1.05, 1.05, 1)", later.Line("Play"));
    }

    [Fact]
    public void BlastGoesAfterItsLifetime()
    {
        using Game game = new Game();
        Assert.Contains("Enemy1/Blood", game.Play("load ep1lvl1", "hit Spikes Enemy1", "show Enemy1"));
        Assert.DoesNotContain("Blood", game.Play("wait 1", "show Enemy1"));
    }

    [Fact]
    public void MirrorHidesAndPlaysItsSoundOnceOnItsTrigger()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1", "press 0 0 FireGun", "release");
        Assert.Contains("(sound: Mirror)", game.Play("trigger Mirror Bullet(Clone)"));
        Assert.DoesNotContain("(sound: Mirror)", game.Play("trigger Mirror Bullet(Clone)", "show Mirror"));
        Assert.Contains("No active object Mirror", game.Play("wait 2", "show Mirror"));
    }
}
