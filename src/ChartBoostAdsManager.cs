using UnityEngine;
using ChartboostSDK;

public class ChartBoostAdsManager : Singleton<ChartBoostAdsManager>
{
    [SerializeField]
    RewardAdsTimer rewardAdsTimer;

    void OnEnable()
    {
        Chartboost.didCompleteRewardedVideo += RewardedVideoCompleted;
    }

    void OnDisable()
    {
        Chartboost.didCompleteRewardedVideo -= RewardedVideoCompleted;
    }

    void Start()
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    /// <summary>
    /// Shows a cached interstitial, or caches one for next time; players who removed ads get none.
    /// </summary>
    public void InterstitialAdsConfigure()
    {
        if (GameManager.inst.DM.character_Info.RemoveAds)
            return;
        if (Chartboost.hasInterstitial(CBLocation.Default))
            Chartboost.showInterstitial(CBLocation.Default);
        else
            Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public void ShowRewardedVideo()
    {
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
            Chartboost.showRewardedVideo(CBLocation.Default);
        else
            Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    /// <summary>
    /// A watched video continues the run: the panel closes without clearing data and the same
    /// snake plays on.
    /// </summary>
    void RewardedVideoCompleted(CBLocation location, int reward)
    {
        GameManager.inst.isWatchReward = true;
        rewardAdsTimer.StopTimer(false);
        GameManager.inst.gameState = GameState.InPlay;
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }
}
