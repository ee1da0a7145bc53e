/*
 * Shows an interstitial ad from whichever provider is ready, trying Unity Ads before AppLovin's
 * preloaded interstitial. Awake stores the instance in a static field and starts Unity Ads with a
 * per-platform ID. isPossible records the provider it would pick in ADNumber, and both show
 * methods check the providers in that same order.
 */
using UnityEngine;

public class VideoAD : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other scripts can reach the most recently woken instance.
    /// </summary>
    public static VideoAD me;

    public int ADNumber;
    public int AD_count;
    void Awake()
    {
        me = this;
        // Platforms other than Android and iOS skip initialization.
        if (Application.platform == RuntimePlatform.Android)
            UnityEngine.Advertisements.Advertisement.Initialize("UNITY_ADS_ANDROID_GAME_ID");
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            UnityEngine.Advertisements.Advertisement.Initialize("UNITY_ADS_IOS_GAME_ID");
    }
    /// <summary>
    /// If both providers are ready, ADNumber becomes 1, because Unity Ads is checked first.
    /// </summary>
    public bool isPossible()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            ADNumber = 1;
            return true;
        }
        else if (AppLovin.HasPreloadedInterstitial())
        {
            ADNumber = 2;
            return true;
        }
        else
        {
            ADNumber = 0;
            return false;     // 1은 유니티, 2는 AppLovin, 0은 ADNull
        }
    }
    /// <summary>
    /// Shows nothing if neither provider is ready, so call isPossible first to know whether an ad
    /// will appear.
    /// </summary>
    public void ShowAD()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }

        else if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
    }

    public void ShowAD_Applovin()
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show();
        }

        else if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
    }
}
