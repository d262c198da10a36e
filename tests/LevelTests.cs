/*
 * Follows a level from the menus to its end. It covers starting through the main menu, level
 * select and upgrade screen, failing after the civilian is hit, retrying with fuel, pausing, and
 * buying and equipping a gun in the in-level shop. A panel counts as present when a shown line's
 * path starts with it.
 */
using Xunit;

public class LevelTests
{
    [Fact]
    public void ALevelStartsWithItsNumberTheGunsBulletsTheEnemyCountABackgroundAndAnOverlay()
    {
        using Game game = new Game();
        // The third press argument names the object pressed, here the level button named 1, just
        // as FireGun names the fire button elsewhere.
        string level = game.Play("send MainMenu ButtonPlayPresssed", "wait 0.1", "press 0 60 1", "release", "send LevelMenu LevelButtonPress",
            "wait 0.1", "send UpgradeScene nextbuttonPressed", "wait 1.1", "show");
        Assert.Contains("== scene ep1lvl1 ==", level);
        Assert.Contains("text=\"Level : 1\"", level.Line("HUD/GameTopbarPanel/textLevel"));
        Assert.Contains("text=\"10\"", level.Line("HUD/txtBullets"));
        Assert.Contains("text=\"3\"", level.Line("HUD/GameTopbarPanel/txtZombieCount"));
        Assert.Contains("sprite=15", level.Line("HUD/SelectedGun"));
        // The background may be any of five sprites, so the pattern accepts each of them.
        Assert.Matches("sprite=(23|25|28|32|34)$", level.Line("BackGround"));
        Assert.Contains("HUD/Overlay", level);
        Assert.DoesNotContain("HUD/Overlay", game.Play("wait 2", "show HUD"));
    }

    [Fact]
    public void AFailedLevelShowsItsPanelAfterTwoSecondsAndBackLoadsTheMainMenu()
    {
        using Game game = new Game();
        // Hitting the civilian fails the level, but the fail panel only appears once two seconds
        // have passed: it is absent at 1.9 and present at 2.0.
        Assert.DoesNotContain("LevelFailPanel", game.Play("load ep1lvl1", "hit Spikes Civilian", "wait 1.9", "show HUD"));
        string failed = game.Play("wait 0.1", "show HUD");
        Assert.Contains("HUD/LevelFailPanel", failed);
        Assert.DoesNotContain("ButtonPause", failed);
        Assert.Contains("text=\"0\"", game.Play("wait 3", "show HUD/LevelFailPanel").Line("HUD/LevelFailPanel/multikills"));
        Assert.Contains("== scene ep1lvl1 ==", game.Play("send LevelFailPanel onRetryPressed"));
        Assert.Contains("== scene MainMenu ==", game.Play("hit Spikes Civilian", "wait 2", "send LevelFailPanel onBackPressed"));
    }

    [Fact]
    public void TheHudsRetryUsesFuelOrOpensTheEnergyDialog()
    {
        using Game game = new Game();
        game.Play("load ep1lvl1", "hit Spikes Civilian", "wait 2");
        string retried = game.Play("send HUD onRetryPressed", "prefs");
        Assert.Contains("== scene ep1lvl1 ==", retried);
        // Each HUD retry uses a quarter of the fuel: 1 drops to 0.75 here, and three more retries
        // bring it to 0.
        Assert.Contains("Fuel = 0.75", retried);
        for (int i = 0; i < 3; i++) game.Play("send HUD onRetryPressed");
        // With the tank empty, a fifth retry loads no scene and opens the energy dialog instead,
        // and fuel stays at 0.
        string empty = game.Play("send HUD onRetryPressed", "show HUD/PurchaseEnergyDialog", "prefs");
        Assert.DoesNotContain("== scene", empty);
        Assert.Contains("HUD/PurchaseEnergyDialog", empty);
        Assert.Contains("Fuel = 0", empty);
    }

    [Fact]
    public void PauseShowsItsPanel()
    {
        using Game game = new Game();
        Assert.Contains("HUD/PausePanel", game.Play("load ep1lvl1", "send HUD onPausePressed", "show HUD"));
    }

    [Fact]
    public void TheInLevelShopOpensBuysEquipsAndCloses()
    {
        using Game game = new Game();
        string open = game.Play("load ep1lvl1", "send HUD SwtichGunButtonPressed", "wait 0.5", "show HUD");
        // The trailing space selects the button's own line rather than its price child.
        Assert.Contains("pos=(0, 0, 0) sprite=4", open.Line("HUD/StoreScenePanel/PurchasePanel/knifeGunButton "));
        Assert.Contains("text=\"10\"", open.Line("HUD/StoreScenePanel/PurchasePanel/bubbleGunButton/bubbleGunPrice"));
        Assert.DoesNotContain("GameTopbarPanel", open);

        string bought = game.Play("send PurchasePanel purchaseBubbleGun", "show HUD", "show TopBar/Gold");
        Assert.Contains("sprite=4", bought.Line("HUD/StoreScenePanel/PurchasePanel/bubbleGunButton "));
        Assert.Contains("text=\"BubbleGun\"", bought.Line("HUD/StoreScenePanel/PurchasePanel/bubbleGunCount"));
        // Gold falls to 0 after paying the bubble gun's shown price of 10.
        Assert.Contains("text=\"0\"", bought.Line("TopBar/Gold"));

        // A second purchase of a gun already owned equips it, closes the shop and brings back the
        // top bar.
        string equipped = game.Play("send PurchasePanel purchaseBubbleGun", "show HUD");
        Assert.DoesNotContain("StoreScenePanel", equipped);
        Assert.Contains("HUD/GameTopbarPanel", equipped);
        Assert.Contains("sprite=8", equipped.Line("HUD/SelectedGun"));
        Assert.Contains("sprite=28", equipped.Line("HUD/FireGun"));
        Assert.Contains("text=\"3\"", equipped.Line("HUD/txtBullets"));

        // With no gold left the pistol cannot be bought, so the shop's dialog panel opens.
        Assert.Contains("HUD/StoreScenePanel/PurchasePanel/DialogPanel", game.Play("send HUD SwtichGunButtonPressed", "send PurchasePanel pistolGun", "show HUD"));
        Assert.DoesNotContain("StoreScenePanel", game.Play("send HUD BackPressedInLevelPlay", "show HUD"));
    }
}
