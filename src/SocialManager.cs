using System;
using UnityEngine;

/// <summary>
/// Rating, sharing and the leaderboard.
/// </summary>
public class SocialManager : MonoBehaviour
{
    public string storeUrl;
    public string shareUrl;
    public string leaderboardId;

    /// <summary>
    /// Marks the rating as asked, so the rate prompt stops, and opens the store page.
    /// </summary>
    public void Rate()
    {
        PlayerPrefs.SetInt(LevelCompleteController.keyAskRate, 1);
        Application.OpenURL(storeUrl);
    }

    /// <summary>
    /// Hands the share text, with the stages completed or the stage just completed, to the
    /// platform's share page.
    /// </summary>
    public void Share(bool congrats)
    {
        string text = congrats
            ? string.Format(Localization.GetString(Localization.shareTextCongratsA), GameManager.instance.LevelNumber)
            : string.Format(Localization.GetString(Localization.shareTextLevelCompleteA), GameManager.instance.LastCompletedLevelNumber);
        Application.OpenURL(shareUrl + Uri.EscapeDataString(text));
    }

    /// <summary>
    /// Reports the total score, then shows the board.
    /// </summary>
    public void ShowLeaderboard()
    {
        Social.ReportScore(GameManager.instance.ScoreMngr.GetTotalScore(), leaderboardId, success => Debug.Log("[Social] score reported: " + success));
        Social.ShowLeaderboardUI();
    }
}
