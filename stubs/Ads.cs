// Stand-in for the ad plug-ins (Unity Ads, AppLovin, and Ultimate Mobile's UM_Ad as the game calls it):
// a test ad is always ready; showing one prints a line.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) { }
        public static bool IsReady() { return true; }
        public static void Show() { Engine.Print("Ad: Unity video ad shown"); }
    }
}

public static class AppLovin
{
    public static void SetSdkKey(string key) { }
    public static void InitializeSdk() { }
    public static void LoadRewardedInterstitial() { }
    public static void PreloadInterstitial() { }
    public static bool HasPreloadedInterstitial() { return true; }
    public static void ShowInterstitial() { Engine.Print("Ad: AppLovin interstitial shown"); }
}

public class UM_Ad : MonoBehaviour
{
    public static UM_Ad me;
    void Awake() { me = this; }
    public void Show_FullAD() { Engine.Print("Ad: full-screen ad shown"); }
    public void Load_FullAD() { }
    public void Banner_Bot() { Engine.Print("Ad: banner shown at the bottom"); }
}
