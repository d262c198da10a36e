/*
 * Checks the upgrade screen and the top bar outside levels: buying guns with gold, spending fuel
 * on Next, refilling the tank with gold, the refill countdown and the top bar's buttons. A new
 * game starts with 10 gold and a full tank, and each Next uses a quarter of the fuel.
 */
using Xunit;

public class ShopTests
{
    [Fact]
    public void UpgradeSceneSellsGunsForGoldAndHidesTheBoughtOnes()
    {
        using Game game = new Game();
        string shop = game.Play("load UpgradeScene", "wait 1", "show UpgradeScene");
        Assert.Contains("text=\"10\"", shop.Line("UpgradeScene/Panel/bubbleGunButton/bubbleGunPrice"));
        Assert.Contains("text=\"30\"", shop.Line("UpgradeScene/Panel/gernadeGunButton/gernadeGunPrice"));

        string bought = game.Play("send UpgradeScene purchaseBubbleGun", "show UpgradeScene", "show TopBar/Gold");
        Assert.DoesNotContain("bubbleGunButton", bought);
        Assert.Contains("text=\"BubbleGun\"", bought.Line("UpgradeScene/Panel/bubbleGunCount"));
        // The bubble gun costs all 10 gold, and buying it opens no dialog.
        Assert.Contains("text=\"0\"", bought.Line("TopBar/Gold"));
        Assert.DoesNotContain("UpgradeScene/DialogPanel", bought);

        // With no gold left, trying to buy the pistol opens the dialog and leaves its button in
        // place.
        string tooDear = game.Play("send UpgradeScene pistolGun", "show UpgradeScene");
        Assert.Contains("UpgradeScene/DialogPanel", tooDear);
        Assert.Contains("UpgradeScene/Panel/pistolGunButton", tooDear);
        // After reloading the screen the bought gun is still hidden, so ownership lasts beyond the
        // scene.
        Assert.DoesNotContain("bubbleGunButton", game.Play("load UpgradeScene", "wait 0.1", "show UpgradeScene"));
    }

    [Fact]
    public void NextUsesFuelFillsTheBarAndLoadsTheLevel()
    {
        using Game game = new Game();
        string next = game.Play("load UpgradeScene", "send UpgradeScene nextbuttonPressed", "prefs", "wait 0.5", "show TopBar/FuelBar");
        Assert.Contains("Fuel = 0.75", next);
        // Half a second after Next the inner bar is drawn at 0.87 of its width, while the saved
        // fuel is already 0.75. The level loads half a second later.
        Assert.Contains("scale=(0.87, 1, 1)", next.Line("TopBar/FuelBar/FuelInnerBar"));
        Assert.Contains("== scene ep1lvl1 ==", game.Play("wait 0.5"));
    }

    [Fact]
    public void WithNoFuelNextOpensTheEnergyDialogAndTenGoldFillsTheTank()
    {
        using Game game = new Game();
        // Four Next presses empty the tank, so the fifth opens the energy dialog instead of the
        // level.
        for (int i = 0; i < 4; i++) game.Play("load UpgradeScene", "send UpgradeScene nextbuttonPressed");
        string empty = game.Play("load UpgradeScene", "send UpgradeScene nextbuttonPressed", "wait 2", "show UpgradeScene/PurchaseEnergyDialog");
        Assert.DoesNotContain("== scene ep1lvl1", empty);
        Assert.Contains("UpgradeScene/PurchaseEnergyDialog", empty);

        // Yes fills the tank to 1 and costs all 10 gold.
        string filled = game.Play("send UpgradeScene PurchaseEnergyDialogYesBtnAction", "prefs", "show UpgradeScene");
        Assert.Contains("Fuel = 1", filled);
        Assert.Contains("GameGold = 0", filled);
        Assert.DoesNotContain("PurchaseEnergyDialog", filled.Substring(filled.IndexOf("> show")));

        // With 0 gold the same Yes opens the dialog panel and charges nothing.
        string broke = game.Play("load UpgradeScene", "send UpgradeScene PurchaseEnergyDialogYesBtnAction", "prefs", "show UpgradeScene/DialogPanel");
        Assert.Contains("UpgradeScene/DialogPanel", broke);
        Assert.Contains("GameGold = 0", broke);
    }

    [Fact]
    public void TopBarCountsDownTheRefillAndTheFuelComesBack()
    {
        using Game game = new Game();
        string bar = game.Play("load UpgradeScene", "send UpgradeScene nextbuttonPressed", "load Store", "wait 3", "show TopBar");
        // Three seconds after the first fuel use the timer reads 09:57. After 599 seconds it reads
        // 00:01, and at 600 the tank is full and the timer is hidden, so a quarter refills in ten
        // minutes.
        Assert.Contains("text=\"09:57\"", bar.Line("TopBar/EnergyTimer"));
        Assert.Contains("text=\"0\"", bar.Line("TopBar/Cash"));
        Assert.Contains("text=\"10\"", bar.Line("TopBar/Gold"));
        Assert.Contains("text=\"00:01\"", game.Play("wait 596", "show TopBar").Line("TopBar/EnergyTimer"));
        string full = game.Play("wait 1", "show TopBar", "prefs");
        Assert.DoesNotContain("EnergyTimer", full);
        Assert.DoesNotContain("scale", full.Line("TopBar/FuelBar/FuelInnerBar"));
        Assert.Contains("Fuel = 1", full);
    }

    [Fact]
    public void ATankFilledWithGoldStartsTheNextCountdownAfresh()
    {
        using Game game = new Game();
        game.Play("load UpgradeScene", "send UpgradeScene nextbuttonPressed", "load UpgradeScene", "wait 100",
            "send UpgradeScene PurchaseEnergyDialogYesBtnAction", "wait 1", "send UpgradeScene nextbuttonPressed", "load UpgradeScene");
        // Filling with gold after 100 seconds and then using fuel again restarts the countdown
        // from ten minutes instead of continuing the old one.
        Assert.Contains("text=\"09:5", game.Play("wait 3", "show TopBar").Line("TopBar/EnergyTimer"));
    }

    [Fact]
    public void AchievementsSignInThenShowAndAddCashOpensTheStore()
    {
        using Game game = new Game();
        game.Play("load UpgradeScene");
        // The first achievements press signs in, and the second shows the achievements.
        Assert.Contains("Achievements: signed in", game.Play("send TopBar OnAchievemtsPressed"));
        Assert.Contains("Achievements: shown", game.Play("send TopBar OnAchievemtsPressed"));
        Assert.Contains("== scene Store ==", game.Play("send TopBar OnAddCashORGoldPressed"));
    }
}
