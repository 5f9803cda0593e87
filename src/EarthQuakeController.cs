using UnityEngine;

/// <summary>
/// Earth quake controller.
/// It will be shake GameObject and camera to top and bottom. Range and speeds to shake are incrise or decrease.
/// </summary>
public class EarthQuakeController : MonoBehaviour {

	/// <summary>
	/// The original y position.
	/// </summary>
	private float originalY;

	/// <summary>
	/// Shake range. Speed changes also.
	/// </summary>
	private float shakeRange;

	/// <summary>
	/// Shake speed. Range changes also.
	/// </summary>
	private float shakeSpeed;

	/// <summary>
	/// Direction of shake. Top or bottom.
	/// </summary>
	private int direction;

	/// <summary>
	/// The shake rate.
	/// Max range and speed rates.
	/// </summary>
	private int shakeRate;

	/// <summary>
	/// The TOP direction.
	/// </summary>
	private int TOP = 1;

	/// <summary>
	/// The BOTTOM direction.
	/// </summary>
	private int BOTTOM = 2;

	/// <summary>
	/// The impact audio clip.
	/// </summary>
	public AudioClip impact;

	/// <summary>
	/// The audio source.
	/// </summary>
	private AudioSource audioSource;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		audioSource = GetComponent<AudioSource>();
		direction = TOP;
		originalY = Camera.main.transform.position.y;
		// Four ramp-up steps over three seconds. ChangeShakeUp stops at rate 3, so the fourth call
		// does nothing.
		Invoke ("ChangeShakeUp", 1f);
		Invoke ("ChangeShakeUp", 1.5f);
		Invoke ("ChangeShakeUp", 2f);
		Invoke ("ChangeShakeUp", 3f);

		int quakeSeconds = 0;
		// Random.Range with ints excludes the upper bound, so this picks 1, 2 or 3. That sets the
		// quake length to 5, 16 or 26 seconds before the ramp-down.
		switch (Random.Range (1, 4)) {
		case 1:
			quakeSeconds = 5;
			break;
		case 2:
			quakeSeconds = 16;
			// The impact sound plays only in the longer quakes: once at 7 seconds, and again at 19
			// seconds for the longest.
			Invoke ("PlayAudio", 7f);
			break;
		case 3:
			quakeSeconds = 26;
			Invoke ("PlayAudio", 7f);
			Invoke ("PlayAudio", 19f);
			break;
		}
		// Four ramp-down calls take the rate from 3 to -1. The fourth call destroys this object,
		// quakeSeconds+6 seconds after Start.
		Invoke ("ChangeShakeDown", quakeSeconds);
		Invoke ("ChangeShakeDown", 1 + quakeSeconds);
		Invoke ("ChangeShakeDown", 4 + quakeSeconds);
		Invoke ("ChangeShakeDown", 6 + quakeSeconds);
	}

	private void PlayAudio() {
		audioSource.PlayOneShot (impact, 1f);
	}

	/// <summary>
	/// Changes the shake up.
	/// </summary>
	private void ChangeShakeUp() {
		if (shakeRate < 3) {
			shakeRate++;
			// At rate 3 the range is 0.05 units and the speed is 2 units per second.
			shakeRange = 0.016666668f * shakeRate;
			shakeSpeed = 0.6666667f * shakeRate;
		}
	}

	/// <summary>
	/// Changes the shake down.
	/// </summary>
	private void ChangeShakeDown() {
		shakeRate--;
		// Ramp-down uses a smaller range factor than ramp-up (0.01 versus about 0.0167), so the
		// shake shrinks faster than the speed.
		shakeRange = 0.010f * shakeRate;
		shakeSpeed = 0.6666667f * shakeRate;

		// At rate 0 the speed is 0, so the camera is snapped back to its recorded original height.
		if (shakeRate <= 0) {
			Camera.main.transform.position = new Vector3 (Camera.main.transform.position.x, originalY, Camera.main.transform.position.z);
		}
		// Only the fourth ramp-down reaches -1. The Invoke calls alone take the rate up to 3
		// first, so the rate is never -1 earlier.
		if (shakeRate == -1) {
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Update this instance.
	/// Based on Shake rate, and direction will change the camera position.
	/// </summary>
	void Update () {
		if (direction == TOP) {
			Camera.main.transform.position += new Vector3 (0, shakeSpeed * Time.deltaTime, 0);
			// Direction flips once the camera passes the band edge. Overshoot is at most one frame
			// of movement.
			if (Camera.main.transform.position.y >= originalY + shakeRange) {
				direction = BOTTOM;
			}
		} else {
			Camera.main.transform.position -= new Vector3 (0, shakeSpeed * Time.deltaTime, 0);
			if (Camera.main.transform.position.y <= originalY - shakeRange) {
				direction = TOP;
			}
		}
	}
}
