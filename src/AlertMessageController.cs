using UnityEngine;

/// <summary>
/// The alert panel and its messages.
/// </summary>
public class AlertMessageController : MonoBehaviour
{
    public GameObject rateUsMsg;

    public void ShowRateUsMsg()
    {
        rateUsMsg.SetActive(true);
        GameManager.instance.PanelMngr.ShowAlertMessagePanel();
    }
}
