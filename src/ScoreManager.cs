using UnityEngine;

/// <summary>
/// Best score per stage, and the score and attempts of the stage just completed. Attempts are
/// counted per stage until it is completed.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    private const string keyBestScore = "best_score_";
    private const string keyAttempts = "attempts_";

    private int lastScore;
    private int lastAttempts;

    public int GetBestScore(int levelNumber)
    {
        return PlayerPrefs.GetInt(keyBestScore + levelNumber, 0);
    }

    /// <summary>
    /// The sum of the best scores of the 30 stages.
    /// </summary>
    public int GetTotalScore()
    {
        int total = 0;
        for (int n = 1; n <= 30; n++)
        {
            total += GetBestScore(n);
        }
        return total;
    }

    public int GetLastScore()
    {
        return lastScore;
    }

    public int GetLastAttempts()
    {
        return lastAttempts;
    }

    public void AddAttempt(int levelNumber)
    {
        PlayerPrefs.SetInt(keyAttempts + levelNumber, PlayerPrefs.GetInt(keyAttempts + levelNumber, 0) + 1);
    }

    public void CompleteLevel(int levelNumber, int score)
    {
        lastScore = score;
        lastAttempts = PlayerPrefs.GetInt(keyAttempts + levelNumber, 0);
        PlayerPrefs.SetInt(keyAttempts + levelNumber, 0);
        if (score > GetBestScore(levelNumber))
        {
            PlayerPrefs.SetInt(keyBestScore + levelNumber, score);
        }
    }
}
