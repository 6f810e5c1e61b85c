// Stand-ins for the analytics and ad services (not the services): analytics only log what they
// are told, and the ad service keeps its banner and ad flags.
using UnityEngine;

public static class GameAnalytics
{
    public enum StoreAction { BuyItem }
    public enum ResourceAction { Source }
    public enum ResourceCurrency { gems }
    public static string userId = "local";
    public static void LogStoreEvent(StoreAction action, int price) => Debug.Log("GameAnalytics store " + action + " " + price);
    public static void LogBuyItemEvent(string item, string currency, int price, string user) => Debug.Log("GameAnalytics buy " + item + " " + currency + " " + price);
    public static void LogResourceEvent(ResourceAction action, ResourceCurrency currency, int amount, string item, string source) => Debug.Log("GameAnalytics resource " + item + " " + amount);
}

public class Analytics
{
    public static readonly Analytics ins = new Analytics();
    public void BoughtGemsForMoney(string what) => Debug.Log("Analytics bought " + what);
    public void LogEventFunction(string name) => Debug.Log("Analytics event " + name);
}

public class RewardedAdmob
{
    public static readonly RewardedAdmob ins = new RewardedAdmob();
    public bool showAds = true, bannerShown = true;
    public void RemoveBanner() => bannerShown = false;
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;
    }
}
