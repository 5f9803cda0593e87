/*
 * Sets up one level-select button when it becomes active. The button unlocks up to one level past
 * GameManager's LevelNumber. For levels 1 to 30 it shows the best score and fills the stars to
 * match it. Locked buttons are left as they were.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {
    public int levelNumber;
    public Image star1;
    public Image star2;
    public Image star3;
    public Sprite starSprite;

    public GameObject lockImage;
    public GameObject levelImage;
    public GameObject levelNumberText;
    public GameObject scoreLabel;
    public Text scoreText;

    private Button levelButton;
    private Image levelButtonBg;
    
    private void Awake()
    {
        // The Button and Image are cached in Awake because OnEnable, which runs after it, uses
        // them.
        levelButton = GetComponent<Button>();
        levelButtonBg = GetComponent<Image>();
    }

    private void OnEnable()
    {
        // Example: with LevelNumber 5, buttons for levels 1 to 6 unlock and level 7 stays locked.
        if (levelNumber <= GameManager.instance.LevelNumber + 1)
        {
            levelButton.interactable = true;
            levelButtonBg.enabled = true;
            lockImage.SetActive(false);
            levelImage.SetActive(true);
            levelNumberText.SetActive(true);
            if (levelNumber <= 30)
            {
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(true);
                star3.gameObject.SetActive(true);

                int bestScore = GameManager.instance.ScoreMngr.GetBestScore(levelNumber);
                scoreLabel.SetActive(true);
                scoreText.gameObject.SetActive(true);
                scoreText.text = bestScore.ToString();
                
                // Star rule: any positive score earns one star, 170 or more earns two, and 190 or
                // more earns three. The same thresholds are used on the level-complete panel.
                if (bestScore > 0)
                {
                    star1.sprite = starSprite;
                    if (bestScore >= 170)
                    {
                        star2.sprite = starSprite;
                        if (bestScore >= 190)
                        {
                            star3.sprite = starSprite;
                        }
                    }
                }
            }
            else
            {
                // Above level 30 only the score text object is shown, and its text is left
                // unchanged.
                scoreText.gameObject.SetActive(true);
            }
        }
    }
}
