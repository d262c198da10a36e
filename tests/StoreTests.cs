/*
 * Checks the store scene's offers and the billing answers. An unpaid request changes no saved
 * value, while Game.Pay makes the store answer paid, which adds cash or gold or removes the ads.
 */
using Xunit;

public class StoreTests
{
    [Fact]
    public void OffersShowPricesAndAmountsAndBillingAnswersUnpaid()
    {
        using Game game = new Game();
        string offers = game.Play("load Store", "wait 0.1", "show CashOffers", "show GoldOffers");
        Assert.Contains("text=\"$ 0.99\"", offers.Line("CashOffers/Price1"));
        Assert.Contains("text=\"5000 CASH\"", offers.Line("CashOffers/Amount5"));
        Assert.Contains("text=\"$ 34.99\"", offers.Line("GoldOffers/Price6"));
        Assert.Contains("text=\"750 GOLD\"", offers.Line("GoldOffers/Amount6"));

        // Neither GameCoins nor AdsRemoved appears in prefs afterwards, so the unpaid answers save
        // nothing.
        string asked = game.Play("send CashOffers offerCash2Selected", "send GoldOffers offerGold3Selected", "send InAppHandler Purchase_AdRemoval", "prefs");
        Assert.Contains("Billing: asked to buy 'szs.500cash'", asked);
        Assert.Contains("purchaseFailedEvent: Purchase of 'szs.100bars' not paid", asked);
        Assert.Contains("purchaseFailedEvent: Purchase of 'szs.noad' not paid", asked);
        Assert.DoesNotContain("GameCoins", asked);
        Assert.DoesNotContain("AdsRemoved", asked);
    }

    [Fact]
    public void PaidCashAndGoldAddTheirAmountsAndShowOnTheTopBar()
    {
        using Game game = new Game();
        game.Play("load Store", "wait 3");
        // Pay runs outside Play, so what it prints is collected by the next Play.
        game.Pay("szs.2500cash");
        game.Pay("szs.200bars");
        string paid = game.Play("show TopBar", "prefs");
        Assert.Contains("text=\"2500\"", paid.Line("TopBar/Cash"));
        // Gold shows 210: the starting 10 plus the 200 paid.
        Assert.Contains("text=\"210\"", paid.Line("TopBar/Gold"));
        Assert.Contains("consumePurchaseSucceededEvent: GooglePurchase szs.200bars", paid);
    }

    [Fact]
    public void PaidNoAdsStopsEveryAd()
    {
        using Game game = new Game();
        game.Pay("szs.noad");
        string removed = game.Play("prefs");
        Assert.Contains("Ad Status = True", removed);
        Assert.Contains("AdMob: banner hidden", removed);
        Assert.Contains("AdsRemoved = 1", removed);

        // After ad removal, none of the menu, the level or its win prints any AdMob or Upsight
        // content line.
        string later = game.Play("load MainMenu", "load ep1lvl1") + game.KillAll() + game.Play("wait 5");
        Assert.Contains("Level1:Success", later);
        Assert.DoesNotContain("AdMob", later);
        Assert.DoesNotContain("Upsight: content", later);
    }
}
