using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the scene's managers and the game flow: play, game over, stage completed, continue,
/// replay and home.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public const string keyLevelNumber = "level_number";

    public PanelManager PanelMngr;
    public ScoreManager ScoreMngr;
    public SocialManager SocialMngr;
    public EnergyController EnergyCtrl;
    public AdsManager AdsMngr;
    public AlertMessageController AlertMsgCtrl;

    /// <summary>
    /// Stages that shake when play goes on into them, and the earthquake they get.
    /// </summary>
    public int[] earthQuakeLevelNumbers;
    public GameObject earthQuake;

    /// <summary>
    /// Statics outlive a scene load: the stage to play (0 until first read), and whether play
    /// starts as soon as the scene is loaded again.
    /// </summary>
    private static int playingLevelNumber;
    private static bool playOnLoad;

    private bool isPlay;

    /// <summary>
    /// The highest stage completed.
    /// </summary>
    public int LevelNumber
    {
        get { return PlayerPrefs.GetInt(keyLevelNumber, 0); }
    }

    public int LastCompletedLevelNumber { get; private set; }

    /// <summary>
    /// The stage to play, first the one after the highest completed.
    /// </summary>
    public int PlayingLevelNumber
    {
        get
        {
            if (playingLevelNumber == 0)
            {
                playingLevelNumber = LevelNumber + 1;
            }
            return playingLevelNumber;
        }
        set { playingLevelNumber = value; }
    }

    void Awake()
    {
        instance = this;
        Localization.InitLanguageStrings();
    }

    /// <summary>
    /// A replay starts play once every Start of the new scene has run.
    /// </summary>
    void Start()
    {
        if (playOnLoad)
        {
            Invoke("Play", 0f);
        }
    }

    public bool IsPlay()
    {
        return isPlay;
    }

    public bool IsPlayingComingSoon()
    {
        return PlayingLevelNumber > 30;
    }

    public bool IsPlayingCongrats()
    {
        return IsPlayingComingSoon() && Story1EndController.IsStory1EndPlayed();
    }

    /// <summary>
    /// The home panel's tap: spends energy, or opens the energy panel when none is left.
    /// </summary>
    public void Play()
    {
        if (!EnergyCtrl.DecreaseEnergy())
        {
            PanelMngr.ShowEnergyPanel();
            return;
        }
        ScoreMngr.AddAttempt(PlayingLevelNumber);
        PanelMngr.CloseAllPanel();
        isPlay = true;
        Camera.main.GetComponent<MainCameraController>().Play();
        CheckEarthQuake();
    }

    /// <summary>
    /// The robot's accident.
    /// </summary>
    public void GameOver()
    {
        isPlay = false;
        Camera.main.GetComponent<MainCameraController>().GameOver();
        PanelMngr.ShowGameOverPanelDelayed();
    }

    /// <summary>
    /// The robot reached the stage's end: the next stage is built ahead and the level-completed
    /// panel opens.
    /// </summary>
    public void CompleteLevel(int score)
    {
        isPlay = false;
        ScoreMngr.CompleteLevel(PlayingLevelNumber, score);
        if (PlayingLevelNumber > LevelNumber)
        {
            PlayerPrefs.SetInt(keyLevelNumber, PlayingLevelNumber);
        }
        LastCompletedLevelNumber = PlayingLevelNumber;
        PlayingLevelNumber++;

        LevelManager levelManager = GameObject.Find("Levels").GetComponent<LevelManager>();
        levelManager.DeleteLevel();
        levelManager.CreateLevel(PlayingLevelNumber);
        FindObjectOfType<LevelNumberController>().Refresh();
        PanelMngr.ShowLevelCompletedPanel();
    }

    /// <summary>
    /// Play goes on after the level-completed panel, into a new attempt at the next stage.
    /// </summary>
    public void UnPause()
    {
        ScoreMngr.AddAttempt(PlayingLevelNumber);
        isPlay = true;
    }

    public void CheckEarthQuake()
    {
        if (Array.IndexOf(earthQuakeLevelNumbers, PlayingLevelNumber) >= 0)
        {
            Instantiate(earthQuake);
        }
    }

    /// <summary>
    /// What the language panel's buttons call.
    /// </summary>
    public void SetLanguage(string language)
    {
        Localization.SetLanguage(language);
    }

    /// <summary>
    /// Loads the scene again and plays PlayingLevelNumber.
    /// </summary>
    public void Replay()
    {
        playOnLoad = true;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Loads the scene again to the home panel.
    /// </summary>
    public void Restart()
    {
        playOnLoad = false;
        SceneManager.LoadScene(0);
    }
}
