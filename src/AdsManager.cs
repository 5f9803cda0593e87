using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the rewarded video through the ads service.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public string rewardedPlacementId = "rewardedVideo";

    /// <summary>
    /// Hands the ad's result to the callback; Failed when no ad is ready.
    /// </summary>
    public void ShowRewardedAd(Action<ShowResult> callback)
    {
        if (!Advertisement.IsReady(rewardedPlacementId))
        {
            callback(ShowResult.Failed);
            return;
        }
        Advertisement.Show(rewardedPlacementId, new ShowOptions { resultCallback = callback });
    }
}
