using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Congrats controller.
/// When the first time congrats panel show the firework will fly and explode.
/// The congrats panel
/// </summary>
public class CongratsController : MonoBehaviour {

	/// <summary>
	/// The PlayerPrefs key is a key of Player`s Pref to
	/// remember that the player already playing congrat panel or not.
	/// </summary>
	private const string congratsFirstTimeKey = "congrats_first_time";

	/// <summary>
	/// The total score text.
	/// </summary>
	public Text totalScoreText;

	/// <summary>
	/// The fireworks GameObject (PreFab).
	/// </summary>
	public GameObject fireworks;

	/// <summary>
	/// The congrats panel's Animator.
	/// </summary>
	private Animator congratsAnimator;

	/// <summary>
	/// Awake this instance.
	/// Set congratsAnimator.
	/// </summary>
	void Awake () {
		congratsAnimator = GetComponent<Animator> ();
	}

	/// <summary>
	/// Raises the enable event.
	/// Fireworks show and explode when the first time of congrats panel to show.
	/// </summary>
	void OnEnable() {

		// The score text is refreshed on every enable, while the block below runs only until the
		// key has been written once.
		totalScoreText.text = GameManager.instance.ScoreMngr.GetTotalScore ().ToString ();

		// A missing key reads as 0, so a fresh install or cleared prefs counts as the first
		// showing.
		if (PlayerPrefs.GetInt(congratsFirstTimeKey, 0) == 0) {
			// The animator is switched on only for the first showing, so the panel animation plays
			// just once per install.
			congratsAnimator.enabled = true;
			// Spawns at the camera's current x so the firework is centred on screen wherever the
			// level ended; y 9 and z 0 are fixed world values.
			Vector3 posFirework = new Vector3 (Camera.main.transform.position.x, 9f, 0f);
			GameObject firework = Instantiate (fireworks, posFirework, fireworks.transform.rotation);
			// Parenting to the camera keeps the firework on screen if the camera moves while it
			// flies.
			firework.transform.parent = Camera.main.transform;

			// Written after spawning, so later enables skip both the fireworks and the animator
			// switch.
			PlayerPrefs.SetInt (congratsFirstTimeKey, 1);
		}
	}

	/// <summary>
	/// Raises the on click select level button event.
	/// </summary>
	public void OnClickSelectLevelButton() {
		GameManager.instance.PanelMngr.ShowSelectLevelPanel ();
	}

    /// <summary>
    /// Raises the on click leaderboard button event.
    /// </summary>
    public void OnClickLeaderboardButton() {
        GameManager.instance.SocialMngr.ShowLeaderboard();
    }

    /// <summary>
    /// Raises the on click achievement button event.
    /// </summary>
    public void OnClickAchievementButton() {
        GameManager.instance.PanelMngr.ShowAchievementPanel(true);
    }

    /// <summary>
    /// Raises the on click rate button event.
    /// </summary>
    public void OnClickRateButton() {
		GameManager.instance.SocialMngr.Rate ();
	}

	/// <summary>
	/// Raises the on click share button event.
	/// </summary>
	public void OnClickShareButton() {
		GameManager.instance.SocialMngr.Share (true);
		// The "Congrats" label tells this share apart from shares sent from other panels.
		GameAnalytics.Share ("Congrats");
	}
}
