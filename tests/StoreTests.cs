/*
 * Checks in-app purchases through the stubbed Java bridge and through Unity IAP. A purchase
 * message goes to the StoreClass object, and the Java side answers on the next frame according to
 * AndroidJavaClass.pays. The tests then read the diamonds, stored as Tickets, and the texts of
 * TipView, CarsView and ShopView.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
    [Theory]
    [InlineData(false, "100.diamonds", 0)]
    [InlineData(true, "100.diamonds", 100)]
    [InlineData(true, "5.diamonds", 0)]
    public void OnlyAPaidOrderOfAKnownProductGivesDiamonds(bool pays, string product, int diamonds)
    {
        Game.Launch(0);
        Game.Frames(1);
        AndroidJavaClass.pays = pays;
        // The product id string is passed as the message's argument. An unknown id such as
        // "5.diamonds" gives nothing even when paid.
        GameObject.Find("StoreClass").SendMessage("DoIapPurchase", product);
        Game.Frames(1);

        Assert.Equal(diamonds, PlayerManager.Instance.player.Tickets);
        // Without diamonds, the tip still shows the "OnInitialized" text left from setup.
        Assert.Equal(diamonds > 0 ? "Get 100 Diamonds" : "OnInitialized", Game.Text("TipView", TipView.txtMessage).text);
        Assert.True(Game.Shows("TipView"));
        Assert.Equal(diamonds > 0 ? "100" : "", Game.Text("CarsView", CarsView.txtTickets).text);
        Assert.Equal(diamonds > 0 ? "100" : "", Game.Text("ShopView", ShopView.txtTickets).text);
    }

    [Fact]
    public void UnityIapPurchaseGivesTheProductsDiamonds()
    {
        Game.Launch(0);
        Product product = new Product { definition = new ProductDefinition { id = StoreClass.diamonds210 } };
        PurchaseProcessingResult result = StoreClass.storeClass.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });

        Assert.Equal(PurchaseProcessingResult.Complete, result);
        Assert.Equal(210, PlayerManager.Instance.player.Tickets);
        Assert.Equal("Get 210 Diamonds", Game.Text("TipView", TipView.txtMessage).text);
    }

    [Fact]
    public void InitSdkCallsBackOneWhenPaidTwoWhenNotAndTellsPricesGot()
    {
        Game.NewApp();
        List<(int, int)> answers = new List<(int, int)>();
        int pricesGot = 0;
        ValvirelHelper.instance.InitSdk((code, product) => answers.Add((code, product)));
        ValvirelHelper.instance.setProductPriceGotCallback(() => pricesGot++);
        // Two frames let the price callback fire exactly once. Each Pay is answered a frame later
        // with code 2 when unpaid and 1 when paid, together with the product number 3.
        Game.Frames(2);
        Assert.Equal(1, pricesGot);

        ValvirelPurchase.instance.Pay(3);
        Game.Frames(1);
        AndroidJavaClass.pays = true;
        ValvirelPurchase.instance.Pay(3);
        Game.Frames(1);
        Assert.Equal(new List<(int, int)> { (2, 3), (1, 3) }, answers);

        // The gold price at index 0 matches product "5", and the cash price at index 1 matches
        // product "0".
        Assert.Equal(ValvirelPurchase.instance.getI18nPrice("5"), ValvirelPurchase.instance.getI18nPriceGold(0));
        Assert.Equal(ValvirelPurchase.instance.getI18nPrice("0"), ValvirelPurchase.instance.getI18nPriceCash(1));
        Assert.NotEqual(ValvirelPurchase.instance.getI18nPrice("0"), ValvirelPurchase.instance.getI18nPrice("5"));
    }
}
