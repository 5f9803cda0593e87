/*
 * Runs a menu of UI panels where one panel counts as current and a stack of earlier panels
 * supports going back. Awake must run before any Show or Close call, because it creates the stack
 * and makes the home panel current. Most Show methods go through OpenPanel, which updates the
 * stack and then starts a coroutine that plays the current panel's "Close" animation, waits, and
 * swaps in the new panel. The story and tip panels are switched on and off directly, leaving the
 * stack and the current panel unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PanelManager : MonoBehaviour {

    public GameObject homePanel;
    public GameObject settingsPanel;
    public GameObject achievementPanel;
    public GameObject cAchievementPanel;
    public GameObject selectLevelPanel;
    public GameObject congratsPanel;
    public GameObject gameOverPanel;
    public GameObject levelCompletedPanel;
    public GameObject energyPanel;
    public GameObject languagePanel;
    public GameObject tipPanel;
    public GameObject alertMessagePanel;
    public GameObject storyPanel;


    GameObject currentPanel;
    Stack<GameObject> backStack;

    void Awake()
    {
        backStack = new Stack<GameObject>();
        currentPanel = homePanel;
    }

    /// <summary>
    /// Leaves currentPanel and the back stack as they are, so a later OpenPanel still treats the
    /// old current panel as the one to close.
    /// </summary>
    public void CloseAllPanel()
    {
        homePanel.SetActive(false);
        settingsPanel.SetActive(false);
        achievementPanel.SetActive(false);
        cAchievementPanel.SetActive(false);
        selectLevelPanel.SetActive(false);
        congratsPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        levelCompletedPanel.SetActive(false);
        energyPanel.SetActive(false);
        languagePanel.SetActive(false);
        tipPanel.SetActive(false);
        alertMessagePanel.SetActive(false);
        storyPanel.SetActive(false);
    }

    /// <summary>
    /// Switches panels at once without animation and leaves the back stack untouched.
    /// </summary>
    public void ShowHomePanel()
    {
        homePanel.SetActive(true);
        currentPanel = homePanel;

        settingsPanel.SetActive(false);
        achievementPanel.SetActive(false);
        cAchievementPanel.SetActive(false);
        selectLevelPanel.SetActive(false);
        congratsPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        levelCompletedPanel.SetActive(false);
        energyPanel.SetActive(false);
        languagePanel.SetActive(false);
        tipPanel.SetActive(false);
        alertMessagePanel.SetActive(false);
        storyPanel.SetActive(false);
    }
    //To show an alert message as a Panel/Pop up
    public void ShowAlertMessagePanel(){
        OpenPanel(alertMessagePanel, true);
    }

    public void ShowStoryPanel()
    {
        storyPanel.SetActive(true);
    }
    public void CloseStoryPanel()
    {
        storyPanel.SetActive(false);
    }
    public void ShowTipPanel()
    {
        tipPanel.SetActive(true);
    }

    public void CloseTipPanel()
    {
        tipPanel.SetActive(false);
    }

    public void ShowSettingsPanel()
    {
        OpenPanel(settingsPanel, true);
    }

    public void ShowEnergyPanel()
    {
        OpenPanel(energyPanel, true);
    }

    public void ShowSelectLevelPanel()
    {
        OpenPanel(selectLevelPanel, true);
    }

    public void ShowAchievementPanel(bool stackCurrentPanel=true)
    {
        OpenPanel(achievementPanel, stackCurrentPanel);
    }

    public void ShowCAchievementPanel()
    {
        OpenPanel(cAchievementPanel, true);
    }

    public void ShowLanguagePanel()
    {
        OpenPanel(languagePanel, true);
    }
    public void CloseLanguagePanel()
    {
        ClosePanel(languagePanel);
    }


    public void ShowGameOverPanelDelayed()
    {
        // Calls ShowGameOverPanel by its method name after half a second.
        Invoke("ShowGameOverPanel", 0.5f);
    }

    public void ShowGameOverPanel()
    {
        OpenPanel(gameOverPanel, true);
    }

    public void ShowLevelCompletedPanel()
    {
        OpenPanel(levelCompletedPanel, true);
    }

    public void ShowCongratsPanel()
    {
        OpenPanel(congratsPanel, true);
    }

	public void CloseCurrentPanel()
	{
		// currentPanel still points at the closed panel afterwards.
		ClosePanel(currentPanel);
	}

    public void CloseCurrentOpenLastPanel(bool stackCurrentPanel=true)
    {
        // Throws if the stack is empty. The stack top always matches by name inside OpenPanel, so
        // it is popped and the flag has no effect.
        OpenPanel(backStack.Peek(), stackCurrentPanel);
    }

    void OpenPanel(GameObject oPanel, bool stackCurrentPanel=true)
    {
        // Panels are matched by name. Opening the panel on top of the stack counts as going back.
        // For example, Home to Settings pushes Home, and Settings to Language pushes Settings.
        // Reopening Settings then pops it, which leaves only Home on the stack.
        if(backStack.Count > 0 && backStack.Peek().name == oPanel.name)
        {
            backStack.Pop();
        }
        else if(stackCurrentPanel)
        {
            backStack.Push(currentPanel);
        }

        StartCoroutine(OpeningPanel(oPanel));
    }

    IEnumerator OpeningPanel(GameObject oPanel)
    {
        if (currentPanel.activeInHierarchy)
        {
            // The current panel needs an Animator, or GetComponent returns null and this call
            // fails.
            currentPanel.GetComponent<Animator>().SetTrigger("Close");

            yield return new WaitForSeconds(0.12f);

            currentPanel.SetActive(false);
        }
        // Set only after the wait, so a call made during those 0.12 seconds still sees the old
        // panel as current.
        currentPanel = oPanel;

        oPanel.SetActive(true);
    }

    void ClosePanel(GameObject oPanel)
    {
        // Removes the panel only when it is on top of the stack. currentPanel is not changed.
        if (backStack.Count > 0 && backStack.Peek().name == oPanel.name)
        {
            backStack.Pop();
        }

        StartCoroutine(ClosingPanel(oPanel));
    }

    IEnumerator ClosingPanel(GameObject oPanel)
    {
        oPanel.GetComponent<Animator>().SetTrigger("Close");

        yield return new WaitForSeconds(0.12f);

        oPanel.SetActive(false);
    }
}
