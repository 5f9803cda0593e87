/*
 * Gives the stone its landed look when it touches anything tagged Ground: the edge is hidden, dust
 * is spawned half a unit below, the crack is shown and the sound starts.
 */
using UnityEngine;

public class Level20StoneController : MonoBehaviour {

	public GameObject crack;
	public GameObject edge;
	public GameObject dust;

	private AudioSource rockAudio;

	// Use this for initialization
	void Start () {
		rockAudio = GetComponent<AudioSource>();
	}
	
	//hits the ground
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.CompareTag("Ground")) {
			edge.SetActive (false);
			Instantiate (dust, new Vector2 (transform.position.x, transform.position.y - 0.5f), dust.transform.rotation);
			crack.SetActive (true);
			// Every ground contact, such as a bounce, spawns more dust; this check only keeps a
			// playing sound from restarting.
			if (!rockAudio.isPlaying) {
				rockAudio.Play ();
			}
		}
	}
}
