using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Energy status.
/// </summary>
public class EnergyStatus : MonoBehaviour {

	/// <summary>
	/// The energy progress.
	/// </summary>
	public RectTransform energyProgress;

	/// <summary>
	/// The energy text.
	/// </summary>
	public Text energyText;

	/// <summary>
	/// The energy.
	/// </summary>
	private int energy;

	/// <summary>
	/// If > 0 unlimited value.
	/// </summary>
	private bool unlimited;

	/// <summary>
	/// Raises the enable event.
	/// Showing unlimited energy or the energy.
	/// </summary>
	void OnEnable () {
		// This reads only stored prefs, so it shows the values saved at the last spend or add. It
		// does not show the live countdown.
		unlimited = PlayerPrefs.GetInt (EnergyController.UNLIMITED_ENERGY_KEY, 0) == 1;
		if (unlimited) {
			energyText.text = "∞";
			energyProgress.sizeDelta = new Vector2 (60, energyProgress.sizeDelta.y);
			return;
		}

		energy = PlayerPrefs.GetInt (EnergyController.ENERGY_KEY, 0);
		energyText.text = energy.ToString ();
		// Same scale as EnergyController: 60 units wide at 100 energy.
		energyProgress.sizeDelta = new Vector2 (60 * (energy / (float)EnergyController.MAX_ENERGY), energyProgress.sizeDelta.y);
	}
}
