using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

/// <summary>
/// Energy panel manager.
/// This panel working awake and show for energy to 0 but not unlimited.
/// 
/// To get energy from rewarded video by using Unity Ads
/// and getting 100 energies from full energy inapp purchase.
/// </summary>
public class EnergyPanelManager : MonoBehaviour {

    void OnEnable () {
		// Listeners exist only while this panel is enabled, so purchase events that arrive when it
		// is hidden are not handled here.
		EventManager.StartListening ("checkFullEnergy", CheckFullEnergy);
		EventManager.StartListening ("checkUnlimitedEnergy", CheckUnlimitedEnergy);
	}

	void OnDisable () {
		EventManager.StopListening ("checkFullEnergy", CheckFullEnergy);
		EventManager.StopListening ("checkUnlimitedEnergy", CheckUnlimitedEnergy);
	}

	/// <summary>
	/// Checks the unlimited energy.
	/// </summary>
	private void CheckUnlimitedEnergy() {
		// The unlimited refill is applied before the panel closes, so its animation plays over the
		// previous panel.
		GameManager.instance.EnergyCtrl.UnlimitedEnergy ();
		Close ();
	}

	/// <summary>
	/// Checks the full energy.
	/// </summary>
	private void CheckFullEnergy() {
		GameManager.instance.EnergyCtrl.FullEnergy ();
		Close ();
	}

	/// <summary>
	/// Raises the on click video energy button event.
	/// Call Unity Ads Rewarded video.
	/// </summary>
	public void OnClickVideoEnergyButton () {
        // The result arrives later through HandleShowResult.
        GameManager.instance.AdsMngr.ShowRewardedAd(HandleShowResult);

    }

    /// <summary>
    /// Handles the show result.
    /// Callback of Unity Ads action. Result of rewarded video.
    /// </summary>
    /// <param name="result">Result.</param>
    private void HandleShowResult(ShowResult result)
    {
		switch (result)
		{
            // Energy is granted only for a finished ad. Skipped and failed ads leave the panel
            // open with no reward.
            case ShowResult.Finished:
                    Debug.Log("[EnergyPanel] The ad was successfully shown.");
				GameManager.instance.EnergyCtrl.VideoEnergy ();
				Close (); 
                    break;
            case ShowResult.Skipped:
                    Debug.Log("[EnergyPanel] The ad was skipped before reaching the end.");
                    break;
            case ShowResult.Failed:
                    Debug.LogError("[EnergyPanel] The ad failed to be shown.");
                    break;
		}
	}

	/// <summary>
	/// Raises the on click home button event.
	/// </summary>
	public void OnClickHomeButton () {
		Close();
	}

	/// <summary>
	/// Close Energy Panel.
	/// </summary>
	private void Close() {
		GameManager.instance.PanelMngr.CloseCurrentOpenLastPanel (true);
	}
}
