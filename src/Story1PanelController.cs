using UnityEngine;

/// <summary>
/// The opening story's panel: its animation and its skip button.
/// </summary>
public class Story1PanelController : MonoBehaviour
{
    public void StartFirstAnimation()
    {
        GetComponent<Animator>().SetTrigger("First");
    }

    public void OnClickSkipButton()
    {
        FindObjectOfType<Story1BeginController>().SkippedStory();
    }
}
