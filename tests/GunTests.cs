/*
 * Exercises the first level's guns through press, release and fire commands. It checks that aiming
 * turns the train's top and moves its muzzle, that each bought gun shows its own sprites, shot and
 * remaining count, that side tops add bullets, and how an empty gun is refilled.
 */
using Xunit;

public class GunTests
{
    [Fact]
    public void AimingTurnsTheTopAndTheKnifeFiresFromTheMuzzleWhereItPoints()
    {
        using Game game = new Game();
        string aimed = game.Play("load ep1lvl1", "press 0 50", "release", "show train/top");
        // The trailing space picks the top's own line, not its FirePosition child.
        Assert.Contains("rot=43.5", aimed.Line("train/top "));
        Assert.Contains("pos=(-57.83, -4.93, 0)", aimed.Line("train/top/FirePosition"));

        // Holding fire for half a second still yields a single bullet, as the Lines count below
        // confirms.
        string fired = game.Play("press 0 0 FireGun", "wait 0.5", "release", "show Bullet(Clone)", "show HUD/txtBullets");
        Assert.Contains("(sound: top)", fired);
        Assert.Contains("pos=(96.84, 142, 0) rot=43.5", fired.Line("Bullet(Clone)"));
        Assert.Equal(1, fired.Lines("Bullet(Clone)"));
        // One shot takes the count from the level's starting 10 to x9.
        Assert.Contains("text=\"x9\"", fired.Line("HUD/txtBullets"));
    }

    [Fact]
    public void EachGunFiresItsOwnShotAndCountsDown()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        // The paid product supplies the gold that these purchases need. Without it, buying the
        // pistol opens the shop's dialog instead.
        game.Pay("szs.100bars");
        string pistol = game.FireNew("pistolGun") + game.Play("show HUD", "show Bullet(Clone)");
        Assert.Contains("sprite=3", pistol.Line("HUD/SelectedGun"));
        Assert.Contains("sprite=29", pistol.Line("HUD/FireGun"));
        Assert.Contains("text=\"x7\"", pistol.Line("HUD/txtBullets"));
        Assert.Contains("Bullet(Clone)", pistol);

        string bubble = game.FireNew("purchaseBubbleGun") + game.Play("show HUD/txtBullets", "show BubbleShot(Clone)");
        Assert.Contains("text=\"x2\"", bubble.Line("HUD/txtBullets"));
        Assert.Contains("BubbleShot(Clone) [BaloonShot]", bubble);

        string grenade = game.FireNew("gernadeGun") + game.Play("show HUD/txtBullets", "show Grenade(Clone)");
        Assert.Contains("text=\"x2\"", grenade.Line("HUD/txtBullets"));
        Assert.Contains("Grenade(Clone)", grenade);
    }

    [Fact]
    public void SideTopsFireBesideTheTopWhenShown()
    {
        using Game game = new Game();
        // Setting Constant.CurrentBulletType to 1 before the level loads brings in the side tops,
        // so one press gives three bullets.
        game.Set("Constant", "CurrentBulletType", 1);
        string fired = game.Play("load ep1lvl1", "press 0 0 FireGun", "release", "show");
        Assert.Contains("train/top1 ", fired);
        Assert.Contains("(sound: Smoke)", fired);
        Assert.Equal(3, fired.Lines("Bullet(Clone)"));
    }

    [Fact]
    public void AnEmptyGunPulsesTheRefillButtonAndThePaidDialogRefillsEveryGun()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1");
        // Ten shots use up the starting ten bullets, so the next press fires from an empty gun.
        for (int i = 0; i < 10; i++) game.Play("press 0 0 FireGun", "release");
        string empty = game.Play("press 0 0 FireGun", "release", "show HUD/RefillButton", "wait 0.2", "show HUD/RefillButton", "show HUD/txtBullets");
        Assert.Contains("text=\"x0\"", empty.Line("HUD/txtBullets"));
        // Compares the first RefillButton line with the one printed after the 0.2 second wait. A
        // difference shows that the button is pulsing.
        Assert.NotEqual(empty.Line("HUD/RefillButton"), empty.Substring(empty.LastIndexOf("> show HUD/RefillButton")).Line("HUD/RefillButton"));

        string refilled = game.Play("send HUD refillBullets", "show HUD");
        Assert.Contains("(sound: RefillButton)", refilled);
        Assert.DoesNotContain("RefillButton pos", refilled);
        Assert.Contains("text=\"x 5\"", refilled.Line("HUD/txtBullets"));

        string paid = game.Play("send HUD ShowPanelforBulletRefill", "show HUD/DialogPanel", "send HUD DialogPanelYesButtonAction", "prefs",
            "press 0 0 FireGun", "release", "show HUD/txtBullets");
        Assert.Contains("HUD/DialogPanel", paid);
        Assert.Contains("GameCoins = -250", paid);
        Assert.Contains("text=\"x9\"", paid.Line("HUD/txtBullets"));
    }
}
