/*
 * Level-select panel: on enable it opens the scroll view at the page holding the current level, a
 * level button hides the panel and replays that level, and home either restarts or closes the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelecter : MonoBehaviour {

    public ScrollSnapRect sSnapRect;

    void OnEnable () {
        // Integer division gives ten levels per zero-based page, so level 23 yields (22)/10 = page
        // 2.
        sSnapRect.startingPage = (GameManager.instance.PlayingLevelNumber - 1) / 10;
    }

    public void OnClickLevelButton(int levelNumber) {
        gameObject.SetActive(false);

        // The level number must be set before Replay so the replay uses the chosen level.
        GameManager.instance.PlayingLevelNumber = levelNumber;
        GameManager.instance.Replay();
    }

    public void OnClickHomeButton() {
        if (GameManager.instance.IsPlay()) {
            GameManager.instance.Restart();
        } else {
            GameManager.instance.PanelMngr.CloseCurrentOpenLastPanel(true);
        }
    }
}
