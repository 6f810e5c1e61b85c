/*
 * Exercises the store: coin purchases that fill weapons and save to preferences, in-app purchase
 * callbacks fed directly with products, and the book panel opened by key. Scene.Restart reloads
 * the same preferences to show what a purchase leaves behind.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
    [Fact]
    public void Buying_by_coins_fills_weapons_and_spends_coins_only_with_enough_coins()
    {
        Level level = Scene.New();
        level.store.OpenStore(true);
        Assert.Equal("$100", level.store.productUIs[1].price.text);
        GameSave.coins = 150;
        // 150 coins are too few: the not-enough panel opens and nothing changes.
        level.store.BuyByCoins(2);
        Assert.True(level.store.panelNotCoins.activeSelf);
        Assert.Equal(150, GameSave.coins);
        Assert.Equal("000000", level.player.GetIsExistString());

        GameSave.coins = 1000;
        // With 1000 coins the buy costs 200, leaving 800 in GameSave and in preferences, and the
        // saved flag string and the weapon's bullets change.
        level.store.BuyByCoins(2);
        Assert.False(level.store.panelNotCoins.activeSelf);
        Assert.Equal(800, GameSave.coins);
        Assert.Equal("100100", PlayerPrefs.GetString("isExistSaved"));
        Assert.True(level.player.additionalWeapons[1].bullets[0].activeSelf);
        Assert.False(level.player.additionalWeapons[1].bullets[1].activeSelf);
        Assert.Equal(800, PlayerPrefs.GetInt("coins"));
        Scene.Run(0.6f);
        Assert.Equal("800", level.ui.playerInfo.text_coins.text);

        // A new start with the same preferences restores the flags and the bullets.
        Level again = Scene.Restart();
        Assert.Equal("100100", again.player.GetIsExistString());
        Assert.True(again.player.additionalWeapons[1].bullets[0].activeSelf);
        Assert.False(again.player.additionalWeapons[1].bullets[1].activeSelf);
    }

    [Fact]
    public void A_purchase_is_answered_unpaid_and_changes_no_coins()
    {
        Level level = Scene.New();
        GameSave.coins = 0;
        // Neither buy path grants coins here, and showAds reads true.
        level.store.BuyConsumable(7);
        level.iap.BuyConsumable();
        Assert.Equal(0, GameSave.coins);
        Assert.True(RewardedAdmob.ins.showAds);
    }

    [Fact]
    public void A_paid_purchase_set_by_the_test_adds_its_pack_s_coins()
    {
        Level level = Scene.New();
        GameSave.coins = 0;
        level.store.OpenStore(true);
        var pack = new PurchaseEventArgs(new Product(level.store.productUIs[7].id, ProductType.Consumable));
        // Handing purchases in directly, the store's pack 7 adds 800 and closes the panel, then
        // the IAP product adds 1000 more, saved as 1800.
        Assert.Equal(PurchaseProcessingResult.Complete, level.store.ProcessPurchase(pack));
        Assert.Equal(800, GameSave.coins);
        Assert.False(level.store.panel.activeSelf);
        level.iap.ProcessPurchase(new PurchaseEventArgs(new Product(GameIAP.kProductIDConsumable, ProductType.Consumable)));
        Assert.Equal(1800, GameSave.coins);
        Assert.Equal(1800, PlayerPrefs.GetInt("coins"));

        Application.platform = RuntimePlatform.IPhonePlayer;
        // PlatformInit reads the platform again, giving the iOS id.
        level.store.productUIs[1].PlatformInit();
        Assert.Equal("com.example.game.ios.weapon1", level.store.productUIs[1].id);
    }

    [Fact]
    public void A_book_opens_and_closes_by_its_key_and_an_unknown_key_changes_nothing()
    {
        Level level = Scene.New();
        UIBook book = level.ui.book;
        book.OpenBookByKey("sea");
        Assert.True(book.panel.activeSelf);
        Assert.Equal("The sea", book.title.text);
        // An unknown key leaves the open book as it is, and the same key again closes it.
        book.OpenBookByKey("nothing");
        Assert.True(book.panel.activeSelf);
        Assert.Equal("The sea", book.title.text);
        book.OpenBookByKey("sea");
        Assert.False(book.panel.activeSelf);
    }
}
