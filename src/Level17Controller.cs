/*
 * Sets nine enemies spinning in a fixed pattern while the robot is in a narrow band behind enemy1:
 * the first six alternate direction and the last three all turn counterclockwise.
 */
using UnityEngine;

public class Level17Controller : MonoBehaviour {

	private GameObject robot;

	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	public GameObject enemy9;

	// Use this for initialization
	void Start () {
		robot = GameObject.Find("Robot");
	}
	
	// Update is called once per frame
	void Update () {
		if (robot.transform.position.x + 13.2 > enemy1.transform.position.x) {
			// The two tests form a window in which enemy1 is more than 12 but less than 13.2 units
			// ahead. With enemy1 at x = 50, the speeds are reassigned each frame only for robot x
			// between 36.8 and 38; outside that band they are not touched.
			if (robot.transform.position.x + 12f < enemy1.transform.position.x) {
				enemy1.GetComponent<Rigidbody2D>().angularVelocity = 300;
				enemy2.GetComponent<Rigidbody2D>().angularVelocity = -300;
				enemy3.GetComponent<Rigidbody2D>().angularVelocity = 300;
				enemy4.GetComponent<Rigidbody2D>().angularVelocity = -300;
				enemy5.GetComponent<Rigidbody2D>().angularVelocity = 300;
				enemy6.GetComponent<Rigidbody2D>().angularVelocity = -300;
				enemy7.GetComponent<Rigidbody2D>().angularVelocity = 300;
				enemy8.GetComponent<Rigidbody2D>().angularVelocity = 300;
				enemy9.GetComponent<Rigidbody2D>().angularVelocity = 300;
			}
		}
	}
}
