/*
 * Starts four enemies spinning clockwise at 400 degrees per second, once in Start; nothing here
 * reasserts the speed afterwards.
 */
using UnityEngine;

public class Level18Controller : MonoBehaviour {

	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;

	// Use this for initialization
	void Start () {
		enemy1.GetComponent<Rigidbody2D>().angularVelocity = -400;
		enemy2.GetComponent<Rigidbody2D>().angularVelocity = -400;
		enemy3.GetComponent<Rigidbody2D>().angularVelocity = -400;
		enemy4.GetComponent<Rigidbody2D>().angularVelocity = -400;
	}
}
