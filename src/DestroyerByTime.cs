using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Destroyer by time.
/// This script destroy the GameObject by seconds attribute.
/// </summary>
public class DestroyerByTime : MonoBehaviour {

	/// <summary>
	/// The seconds to destroy GameObject.
	/// </summary>
	public float seconds;

	/// <summary>
	/// Start this instance.
	/// </summary>
	IEnumerator Start() {
		// Start runs as a coroutine: the object lives for "seconds" and is then destroyed. A value
		// of zero or less waits about one frame.
		yield return new WaitForSeconds (seconds);
		Destroy (gameObject);
	}
}
