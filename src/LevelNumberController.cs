/*
 * Shows the current level number in a UI Text. While GameManager reports the coming-soon
 * placeholder, it clears the text and shows a marker object instead. Start draws it once and
 * Refresh redraws it on demand.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNumberController : MonoBehaviour
{
    public Text levelNumberText;

    public GameObject mark;

    // Start is called before the first frame update
    void Start()
    {
        DisplayLevelNumber();
    }

    public void Refresh() {
        DisplayLevelNumber();
    }

    private void DisplayLevelNumber() {
        if (GameManager.instance.IsPlayingComingSoon()) {
            levelNumberText.text = string.Empty;
            mark.SetActive(true);
        }
        else {
            levelNumberText.text = GameManager.instance.PlayingLevelNumber.ToString();
            mark.SetActive(false);
        }
    }
}
