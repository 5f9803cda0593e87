/*
 * Spins all eight rocks clockwise at 230 degrees per second once the robot's x plus 13.6 passes
 * rock1's x; the whole group is keyed to rock1 alone.
 */
using UnityEngine;

public class Level21Controller : MonoBehaviour {

	public GameObject rock1;
	public GameObject rock2;
	public GameObject rock3;
	public GameObject rock4;
	public GameObject rock5;
	public GameObject rock6;
	public GameObject rock7;
	public GameObject rock8;

	private GameObject robot;

	// Use this for initialization
	void Start () {
		robot = GameObject.Find("Robot");
	}
	
	// Update is called once per frame
	void Update () {
		// There is no upper bound, so the speeds are reassigned every frame while this test holds;
		// with rock1 at x = 40, that starts at robot x above 26.4.
		if (robot.transform.position.x + 12.8f + 0.8f > rock1.transform.position.x) {
			rock1.GetComponent<Rigidbody2D>().angularVelocity = -230;
			rock2.GetComponent<Rigidbody2D>().angularVelocity = -230;
			rock3.GetComponent<Rigidbody2D>().angularVelocity = -230;
			rock4.GetComponent<Rigidbody2D>().angularVelocity = -230;
			rock5.GetComponent<Rigidbody2D>().angularVelocity = -230;
			rock6.GetComponent<Rigidbody2D>().angularVelocity = -230;
			rock7.GetComponent<Rigidbody2D>().angularVelocity = -230;
			rock8.GetComponent<Rigidbody2D>().angularVelocity = -230;
		}
	}
}
