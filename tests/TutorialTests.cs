/*
 * Steps the tutorials of episode 1 through commands and reads the TutorialHandler/Step line after
 * each one. Level 2 follows the shop flow and restarts it, levels 5 to 7 end on a grenade hit, a
 * bubble capture or a head shot, and completion is checked through the TutorialPlayed_N entry in
 * prefs.
 */
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Picks the one output line that names the active tutorial step, so the tests can assert its
    /// prefix.
    /// </summary>
    static string Step(string output) => output.Line("TutorialHandler/Step");

    [Fact]
    public void LevelTwoStepsThroughTheShopAndStartsOverWhenTheShopIsLeftEarly()
    {
        using Game game = new Game();
        Assert.StartsWith("TutorialHandler/Step1", Step(game.Play("load ep1lvl2", "show TutorialHandler")));
        Assert.StartsWith("TutorialHandler/Step2", Step(game.Play("send HUD SwtichGunButtonPressed", "show TutorialHandler")));
        // Backing out of the shop before buying resets the tutorial to Step1 instead of keeping
        // Step2.
        Assert.StartsWith("TutorialHandler/Step1", Step(game.Play("send HUD BackPressedInLevelPlay", "show TutorialHandler")));
        // The tutorial is brought back to Step2 here without a check, so that the purchases below
        // start from the shop again.
        game.Play("send HUD SwtichGunButtonPressed");
        Assert.StartsWith("TutorialHandler/Step3", Step(game.Play("send PurchasePanel purchaseBubbleGun", "show TutorialHandler")));
        Assert.StartsWith("TutorialHandler/Step4", Step(game.Play("send PurchasePanel purchaseBubbleGun", "show TutorialHandler")));
        // Reaching Step4 alone does not yet mark level 2's tutorial as played.
        Assert.DoesNotContain("TutorialPlayed_2", game.Play("prefs"));
    }

    [Fact]
    public void LevelFiveEndsWhenTheGrenadeHitsAnEnemyAndIsNotShownAgain()
    {
        using Game game = new Game();
        game.Play("load ep1lvl5");
        // The grenade gun must be paid for before FireNew can fire it.
        game.Pay("szs.50bars");
        game.FireNew("gernadeGun");
        Assert.StartsWith("TutorialHandler/Step4", Step(game.Play("show TutorialHandler")));
        string hit = game.Play("hit Grenade(Clone) Enemy1", "show TutorialHandler", "prefs");
        Assert.Contains("No active object TutorialHandler", hit);
        Assert.Contains("TutorialPlayed_5 = 1", hit);
        // Reloading the level shows no tutorial, because the flag stored by the hit is read again
        // on load.
        Assert.Contains("No active object TutorialHandler", game.Play("load ep1lvl5", "show TutorialHandler"));
    }

    [Fact]
    public void LevelSixEndsWhenABubbleTakesTheCivilian()
    {
        using Game game = new Game();
        game.Play("load ep1lvl6");
        game.FireNew("purchaseBubbleGun");
        string taken = game.Play("hit BubbleShot(Clone) Civilian", "show TutorialHandler", "prefs");
        Assert.StartsWith("TutorialHandler/Step2", Step(taken));
        Assert.Contains("TutorialPlayed_6 = 1", taken);
    }

    [Fact]
    public void LevelSevenEndsOnAHeadShot()
    {
        using Game game = new Game();
        // The head of Enemy1's ragdoll is the target, and only a hit on it ends level 7's
        // tutorial.
        string shot = game.Play("load ep1lvl7", "hit Enemy1 Enemy2", "press 0 0 FireGun", "release", "hit Bullet(Clone) Enemy1/Ragdoll/Head",
            "show TutorialHandler", "prefs");
        Assert.StartsWith("TutorialHandler/Step2", Step(shot));
        Assert.Contains("TutorialPlayed_7 = 1", shot);
    }
}
