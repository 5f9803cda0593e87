/*
 * Drives the panel shown after a level is completed. Each time it is enabled, it fills in the
 * level title, the last score, the attempts and the best score, then shows one to three stars
 * based on the last score. If a new achievement was completed or a rating prompt is due, it hides
 * the four buttons and opens that popup after one second. The button handlers reset the star
 * animation flag, which makes the next completion animate again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteController : MonoBehaviour
{
    public Text titleText;

    public Text scoreText;

    public Text attemptsText;

    public Text bestScoreText;

    public GameObject star1;

    public GameObject star2;

    public GameObject star3;

    public Button replayButton;

    public Button continueButton;

    public Button shareButton;

    public Button homeButton;

    /// <summary>
    /// PlayerPrefs key. While its stored int is 0 (the default when absent), rating prompts stay
    /// possible.
    /// </summary>
    public const string keyAskRate = "ask_rate";

    /// <summary>
    /// Levels at which a rating prompt appears. The -1 entry ends the chain: once it becomes the
    /// next target, the check for a value above 0 fails and no further prompts appear.
    /// </summary>
    private static readonly int[] rateLevelNumbers = { 8, 20, 29, -1 };
    
    private bool isStarAnimationCompleted;
    private int nextRateLevelNumber;

    private void Awake()
    {
        isStarAnimationCompleted = false;
        nextRateLevelNumber = 0;
        if (PlayerPrefs.GetInt(keyAskRate, 0) == 0)
        {
            for (int n = 0; n < rateLevelNumbers.Length; n++)
            {
                // This takes the first entry at or above the current level. For example,
                // LevelNumber 10 gives 20. A level above 29 matches nothing, so the value stays 0
                // and no prompt appears.
                if (GameManager.instance.LevelNumber <= rateLevelNumbers[n])
                {
                    nextRateLevelNumber = rateLevelNumbers[n];
                    break;
                }
            }
        }
    }

    private void OnEnable()
    {
        titleText.text = string.Format(Localization.GetString(Localization.levelCompletedU), GameManager.instance.LastCompletedLevelNumber);
        scoreText.text = GameManager.instance.ScoreMngr.GetLastScore().ToString();
        attemptsText.text = GameManager.instance.ScoreMngr.GetLastAttempts().ToString();
        int bestScore = GameManager.instance.ScoreMngr.GetBestScore(GameManager.instance.LastCompletedLevelNumber);
        bestScoreText.text = bestScore.ToString();

        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        // A second enable before any button is clicked, such as returning from a popup, shows the
        // stars still, without replaying their animation or sound.
        if (isStarAnimationCompleted)
        {
            star1.GetComponent<Animator>().enabled = false;
            star2.GetComponent<Animator>().enabled = false;
            star3.GetComponent<Animator>().enabled = false;
            star1.GetComponent<AudioSource>().enabled = false;
            star2.GetComponent<AudioSource>().enabled = false;
            star3.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            isStarAnimationCompleted = true;
            star1.GetComponent<Animator>().enabled = true;
            star2.GetComponent<Animator>().enabled = true;
            star3.GetComponent<Animator>().enabled = true;
            star1.GetComponent<AudioSource>().enabled = true;
            star2.GetComponent<AudioSource>().enabled = true;
            star3.GetComponent<AudioSource>().enabled = true;
        }

        // The stars use the same 0, 170 and 190 thresholds as the level buttons, but apply them to
        // the last score rather than the best score.
        if (GameManager.instance.ScoreMngr.GetLastScore() > 0)
        {
            star1.SetActive(true);
            if (GameManager.instance.ScoreMngr.GetLastScore() >= 170)
            {
                star2.SetActive(true);
                if (GameManager.instance.ScoreMngr.GetLastScore() >= 190)
                {
                    star3.SetActive(true);
                }
            }
        }

        // All three buttons become clickable again here because the click handlers disable them to
        // block repeat taps.
        homeButton.interactable = true;
        replayButton.interactable = true;
        continueButton.interactable = true;
        // A newly completed achievement takes priority over the rating prompt. When both apply,
        // only the achievement panel shows, and the rating target does not advance.
        if (CAchievementManager.IsCompleteNewAchievement())
        {
            replayButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
            shareButton.gameObject.SetActive(false);
            homeButton.gameObject.SetActive(false);
            StartCoroutine(ShowCompletedAchievements());
        }
        else if (PlayerPrefs.GetInt(keyAskRate, 0) == 0 && nextRateLevelNumber > 0 && GameManager.instance.LevelNumber == nextRateLevelNumber)
        {
            replayButton.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(false);
            shareButton.gameObject.SetActive(false);
            homeButton.gameObject.SetActive(false);
            for (int n = 0; n < rateLevelNumbers.Length; n++)
            {
                // Moves the target to the next entry. The length check keeps n + 1 inside the
                // array. Example: 20 becomes 29, and 29 becomes -1.
                if (nextRateLevelNumber == rateLevelNumbers[n] && rateLevelNumbers.Length - n > 1)
                {
                    nextRateLevelNumber = rateLevelNumbers[n + 1];
                    break;
                }
            }
            StartCoroutine(ShowRateUsMsg());
        }
        else
        {
            replayButton.gameObject.SetActive(true);
            continueButton.gameObject.SetActive(true);
            shareButton.gameObject.SetActive(true);
            homeButton.gameObject.SetActive(true);
        }
    }

    private IEnumerator ShowRateUsMsg()
    {
        yield return new WaitForSeconds(1f);
        GameManager.instance.AlertMsgCtrl.ShowRateUsMsg();
    }

    private IEnumerator ShowCompletedAchievements()
    {
        yield return new WaitForSeconds(1f);
        GameManager.instance.PanelMngr.ShowCAchievementPanel();
    }

    public void OnClickContinueButton()
    {
        // Clearing the flag makes the stars animate the next time the panel opens for a new
        // completion.
        isStarAnimationCompleted = false;
        continueButton.interactable = false;
        GameManager.instance.PanelMngr.CloseCurrentPanel();
        GameManager.instance.UnPause();
        // The panel closes and the game unpauses first, and then the earthquake check and the
        // optional congrats panel follow.
        GameManager.instance.CheckEarthQuake();
        if (GameManager.instance.IsPlayingCongrats())
        {
            GameManager.instance.PanelMngr.ShowCongratsPanel();
        }
    }

    public void OnClickHomeButton()
    {
        isStarAnimationCompleted = false;
        homeButton.interactable = false;
        GameManager.instance.Restart();
    }

    public void OnClickReplayButton()
    {
        isStarAnimationCompleted = false;
        replayButton.interactable = false;
        // PlayingLevelNumber must be set before Replay so that the completed level is the one
        // replayed.
        GameManager.instance.PlayingLevelNumber = GameManager.instance.LastCompletedLevelNumber;
        GameManager.instance.Replay();
    }

    public void OnClickRateButton()
    {
        GameManager.instance.SocialMngr.Rate();
    }

    public void OnClickShareButton()
    {
        // Shares with false as the argument, and then reports the completed level to
        // GameAnalytics.
        GameManager.instance.SocialMngr.Share(false);

        GameAnalytics.Share(GameManager.instance.LastCompletedLevelNumber);
    }
}
