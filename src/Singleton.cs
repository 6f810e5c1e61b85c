/// <summary>
/// The store's data, one entry for each product of StoreGame.productUIs: 0 removes ads, 1 to 6 are
/// bought with coins (maxBuyCount weapons each), 7, 8 and 9 are coin packs.
/// </summary>
public static class Singleton
{
    public static int[] prices = { 2, 100, 200, 300, 400, 500, 600, 400, 2500, 5 };
    public static int[] maxBuyCount = { 0, 1, 2, 3, 4, 5, 6, 0, 0, 0 };
}
