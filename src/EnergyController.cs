using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Energy controller.
/// It will store in PlayerPrefs after game closed, restart energy count based on last energy and target time to charge energy.
/// </summary>
public class EnergyController : MonoBehaviour {

	/// <summary>
	/// Maximum of Energy value.
	/// </summary>
	public const int MAX_ENERGY = 100;

	/// <summary>
	/// Video energy value. When video awarded, the energy will increase following this value.
	/// </summary>
	private const int VIDEO_ENERGY = 10;

	/// <summary>
	/// Seconds to increase energy value.
	/// </summary>
	private const int INCREASE_TIME = 120;

	/// <summary>
	/// Energy increase quantity for INCREASE_TIME seconds.
	/// </summary>
	private const int energyForIncreaseTime = 1;

	/// <summary>
	/// Play a game will spend.
	/// </summary>
	private const int SPEND_ENERGY = 1;

	/// <summary>
	/// The key of Player`s Pref to energy value storage.
	/// </summary>
	public const string ENERGY_KEY = "energy";

	/// <summary>
	/// The key of Player`s Pref unlimited energy.
	/// </summary>
	public const string UNLIMITED_ENERGY_KEY = "unlimited_energy";

	/// <summary>
	/// The key of Player`s Pref to remember the time of energy.
	/// </summary>
	private const string ENERGY_TIME_KEY = "energy_time";

	/// <summary>
	/// The energy progress.
	/// </summary>
	public RectTransform energyProgress;

	/// <summary>
	/// The energy value text.
	/// </summary>
	public Text energyText;

	/// <summary>
	/// The time text.
	/// Shows time as the value for INCREASE_TIME`s value.
	/// </summary>
	public Text energyTimeText;

	/// <summary>
	/// The video energy animator prefab.
	/// Show this animator when video reward energy adding.
	/// </summary>
	public GameObject energyVideoAnim;

	/// <summary>
	/// The full energy animator prefab.
	/// Show this animator when energy added to be full.
	/// </summary>
	public GameObject energyFullAnim;

	/// <summary>
	/// The unlimited energy animator prefab.
	/// Show this when player`s energy is unlimited.
	/// </summary>
	public GameObject energyUnlimitedAnim;

	/// <summary>
	/// The energy.
	/// </summary>
	private int energy;

	/// <summary>
	/// The old energy.
	/// To show with animation.
	/// </summary>
	private int oldEnergy;

	/// <summary>
	/// The new energy.
	/// To show with animation.
	/// </summary>
	private int newEnergy;

	/// <summary>
	/// to unlimited energy
	/// </summary>
	private bool unlimited;

	/// <summary>
	/// The time left.
	/// </summary>
	private float timeLeft;

	/// <summary>
	/// The pause time.
	/// </summary>
	private DateTime pauseTime;
		
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake () {
		// A missing key reads as 0 here, so a fresh install starts at 0 in memory until Start
		// fills it.
		energy = PlayerPrefs.GetInt (ENERGY_KEY, 0);
		unlimited = PlayerPrefs.GetInt (UNLIMITED_ENERGY_KEY, 0) == 1;
		timeLeft = INCREASE_TIME;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		if (unlimited) {
			energyTimeText.gameObject.SetActive (false);
			RefreshEnergyText ();
		} else if (PlayerPrefs.GetInt (ENERGY_KEY, -1) == -1) {
			AddEnergy (MAX_ENERGY);
			RefreshEnergyText ();
		} else if (!string.IsNullOrEmpty (PlayerPrefs.GetString (ENERGY_TIME_KEY))) {
			DateTime currentDate = DateTime.Now;
			DateTime energyTime = DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString (ENERGY_TIME_KEY)));
			PlayerPrefs.SetString (ENERGY_TIME_KEY, null);
			ComputeTimeLeft (currentDate, energyTime);
		}
	}

	/// <summary>
	/// Raises the application pause event.
	/// </summary>
	/// <param name="pause">If set to <c>true</c> pause.</param>
	void OnApplicationPause(bool pause) {
		if (pause) {
			pauseTime = DateTime.Now;
			StopEnergyTimer ();
		} else {
			// A resume before any pause leaves pauseTime at MinValue, which is skipped.
			if (pauseTime != DateTime.MinValue) {
				ComputeTimeLeft (DateTime.Now, pauseTime);
			} 
		}
	}

	/// <summary>
	/// Computes the time left. The value gap between currentDate and energyTime. 
	/// When the first Player`s Pref date is computed, it will change.
	/// </summary>
	/// <param name="currentDate">Current date.</param>
	/// <param name="energyTime">Energy time.</param>
	private void ComputeTimeLeft(DateTime currentDate, DateTime energyTime) {
		TimeSpan powerTime = currentDate.Subtract (energyTime);
		// One energy per 120 seconds away. For example, 370 seconds gives 3 energy, with 10
		// seconds left over.
		int timeEnergyOffline = (int)powerTime.TotalSeconds / INCREASE_TIME;
		AddEnergy (timeEnergyOffline);
		RefreshEnergyText ();

		if (!IsFull ()) {
			// The leftover seconds come off the running countdown. 10 leftover seconds on a fresh
			// 120 leaves 110 until the next point.
			timeLeft -= (int)powerTime.TotalSeconds - (timeEnergyOffline * INCREASE_TIME);
			StartEnergyTimer ();
		}
	}

	/// <summary>
	/// Unlimiteds the energy.
	/// After video reward got, it be the unlimited energy level.
	/// </summary>
	public void UnlimitedEnergy() {
		unlimited = true;
		PlayerPrefs.SetInt (UNLIMITED_ENERGY_KEY, 1);
		StopEnergyTimer ();
		energyTimeText.gameObject.SetActive (false);
		Instantiate (energyUnlimitedAnim).transform.SetParent (transform);
		// 1000 marks unlimited for the count-up animation only. The stored energy is left
		// unchanged.
		newEnergy = 1000;
		// The 0.9 second delay lets the spawned animation play before the number counts up.
		Invoke ("StartRefreshEnergyTextWithAnim", 0.9f);
	}

	/// <summary>
	/// Fulls the energy.
	/// </summary>
	public void FullEnergy() {
		AddEnergy (MAX_ENERGY);
		Instantiate (energyFullAnim).transform.SetParent (transform);
		Invoke ("StartRefreshEnergyTextWithAnim", 0.9f);
	}

	/// <summary>
	/// Videos the energy.
	/// </summary>
	public void VideoEnergy() {
		AddEnergy (VIDEO_ENERGY);
		Instantiate (energyVideoAnim).transform.SetParent (transform);
		Invoke ("StartRefreshEnergyTextWithAnim", 0.9f);
	}

	/// <summary>
	/// Adds the energy.
	/// </summary>
	/// <param name="value">Value.</param>
	private void AddEnergy(int value) {
		newEnergy = energy + value;

		// Energy is capped at MAX_ENERGY. Reaching the cap also hides the timer text and stops the
		// recharge coroutine.
		if (newEnergy >= MAX_ENERGY) {
			newEnergy = MAX_ENERGY;
			energyTimeText.gameObject.SetActive (false);
			StopCoroutine ("EnergyTimer");
		}

		oldEnergy = energy;
		energy = newEnergy;

		// Every add stamps the current time, which becomes the base for offline recharge.
		PlayerPrefs.SetString(ENERGY_TIME_KEY, DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetInt(ENERGY_KEY, energy);
	}

	/// <summary>
	/// Starts the refresh energy text with animation.
	/// </summary>
	private void StartRefreshEnergyTextWithAnim() {
		StartCoroutine (RefreshEnergyTextWithAnim ());
	}

	/// <summary>
	/// Refreshs the energy text with animation.
	/// </summary>
	/// <returns>The energy text with animation.</returns>
	private IEnumerator RefreshEnergyTextWithAnim() {
		float lerpTime = .5f;
		float currentLerpTime = 0f;
		
		float perc;

		//lerping the value
		while (currentLerpTime < lerpTime) {
			currentLerpTime += Time.deltaTime;
			if (currentLerpTime > lerpTime) {
				currentLerpTime = lerpTime;
			}

			perc = currentLerpTime / lerpTime;

			int tempEnergy = (int)Mathf.Lerp (oldEnergy, newEnergy, perc);
			// Integer division runs before Ceil, so the shown value snaps down to a multiple: 100
			// steps toward 1000, or steps of 10 on reaching full.
			if (newEnergy >= 1000) {
				tempEnergy = (int)Mathf.Ceil(tempEnergy / MAX_ENERGY) * MAX_ENERGY;
			} else if (newEnergy >= MAX_ENERGY) {
				tempEnergy = (int)Mathf.Ceil (tempEnergy / VIDEO_ENERGY) * VIDEO_ENERGY;
			}
			energyText.text = tempEnergy.ToString ();

			yield return null;
		}

		RefreshEnergyText ();

		// Bounce motion for energy value text.
		lerpTime = .1f;
		currentLerpTime = 0f;

		float xyBig = 1.6f;
		if (newEnergy >= 1000) {
			xyBig = 2;
		}

		float xy = 1;
		while (currentLerpTime < lerpTime) {
			currentLerpTime += Time.deltaTime;
			if (currentLerpTime > lerpTime) {
				currentLerpTime = lerpTime;
			}

			perc = currentLerpTime / lerpTime;
			// Lerping from the running value makes the scale ease out toward xyBig. It is reset to
			// 1 after the loop.
			xy = Mathf.Lerp (xy, xyBig, perc);
			energyText.transform.localScale = new Vector3 (xy, xy, 1);

			yield return null;
		}
		energyText.transform.localScale = new Vector3 (1, 1, 1);
	}

	/// <summary>
	/// Refreshs the energy text.
	/// </summary>
	private void RefreshEnergyText() {
		if (unlimited) {
			energyText.text = "∞";
			energyProgress.sizeDelta = new Vector2 (60, energyProgress.sizeDelta.y);
		} else {
			energyText.text = energy.ToString ();
			// The bar is 60 units wide at 100 energy. For example, 45 energy gives 27.
			energyProgress.sizeDelta = new Vector2 (60 * (energy / (float)MAX_ENERGY), energyProgress.sizeDelta.y);
		}
	}

	/// <summary>
	/// Decreases the energy when robot got an accident.
	/// </summary>
	/// <returns><c>true</c>, if energy was decreased, <c>false</c> otherwise.</returns>
	public bool DecreaseEnergy() {
		if (unlimited) {
			return true;
		}
		// While the congrats panel is playing, nothing is spent and play is allowed.
		if (GameManager.instance.IsPlayingCongrats ()) {
			return true;
		}
		// A false return means no energy is left to spend.
		if (energy < 1) {
			return false;
		}

		// The timer runs only while below full, so spending from full starts it and shows its
		// text.
		if (energy == MAX_ENERGY) {
			energy -= SPEND_ENERGY;
			StartEnergyTimer ();
			energyTimeText.gameObject.SetActive (true);
		} else {
			energy -= SPEND_ENERGY;
		}

		PlayerPrefs.SetString (ENERGY_TIME_KEY, DateTime.Now.ToBinary ().ToString ());
		PlayerPrefs.SetInt (ENERGY_KEY, energy);

		RefreshEnergyText ();
		return true;
	}

	/// <summary>
	/// Determines whether this instance is full.
	/// </summary>
	/// <returns><c>true</c> if this instance is full; otherwise, <c>false</c>.</returns>
	private bool IsFull() {
		return energy == MAX_ENERGY;
	}

	/// <summary>
	/// Starts the energy timer.
	/// </summary>
	private void StartEnergyTimer() {
		StartCoroutine ("EnergyTimer");
	}

	/// <summary>
	/// Stops the energy timer.
	/// </summary>
	private void StopEnergyTimer() {
		StopCoroutine ("EnergyTimer");
	}

	/// <summary>
	/// Energies the timer.
	/// </summary>
	/// <returns>The timer.</returns>
	private IEnumerator EnergyTimer() {
		while (energy < MAX_ENERGY) {
			// When the countdown reaches 0, one energy is added and a full 120 second countdown
			// starts again. The loop ends once energy is full.
			if (timeLeft <= 0) {
				AddEnergy (energyForIncreaseTime);
				RefreshEnergyText ();
				timeLeft = INCREASE_TIME;
			}
			// The countdown drops one second per loop, paced by the 1 second wait below.
			timeLeft--;
			int minutes = (int)timeLeft / 60;
			int seconds = (int)timeLeft % 60;
			energyTimeText.text = string.Format (Localization.GetString (Localization.nextEnergyTimeA), string.Format ("{0:0}:{1:00}", minutes, seconds));

			yield return new WaitForSeconds (1f);
		}
	}
}
