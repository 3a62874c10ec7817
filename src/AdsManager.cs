using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the game's ads. showAds takes an index into placements; showRewardedVideo plays the
/// rewarded video and raises rewardedCompleted only when it was watched to the end.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager adsManager;
    public static event Action rewardedCompleted;

    public string gameId;
    /// <summary>
    /// 0 back, 1 home, 2 settings, 3 pause, 4 level end.
    /// </summary>
    public string[] placements;

    void Awake()
    {
        adsManager = this;
        Advertisement.Initialize(gameId);
    }

    public void showAds(int id)
    {
        if (Advertisement.IsReady(placements[id]))
        {
            Advertisement.Show(placements[id]);
        }
    }

    public void showRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished && rewardedCompleted != null)
        {
            rewardedCompleted();
        }
    }
}
