using UnityEngine;

/// <summary>
/// Completed achievements: completing stages 10, 20 and 30.
/// </summary>
public static class CAchievementManager
{
    private const string keyShown = "c_achievement_shown_";

    private static readonly int[] achievementLevelNumbers = { 10, 20, 30 };

    /// <summary>
    /// True once for each newly completed achievement not yet shown.
    /// </summary>
    public static bool IsCompleteNewAchievement()
    {
        foreach (int levelNumber in achievementLevelNumbers)
        {
            if (GameManager.instance.LevelNumber >= levelNumber && PlayerPrefs.GetInt(keyShown + levelNumber, 0) == 0)
            {
                PlayerPrefs.SetInt(keyShown + levelNumber, 1);
                return true;
            }
        }
        return false;
    }
}
