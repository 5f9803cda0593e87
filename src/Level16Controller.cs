/*
 * Releases falling hazards as the robot approaches from the left. Each boulder and ground item
 * starts as a kinematic Rigidbody2D, which physics does not move. Update switches it to dynamic so
 * gravity takes over once the robot's x gets close enough. Start must run first to cache the
 * object named Robot, since every check reads its position. Each release is one-way: once
 * isKinematic is cleared, the outer test fails and that object is never checked again.
 */
using UnityEngine;

public class Level16Controller : MonoBehaviour {

	/// <summary>
	/// Cached in Start; if the scene has no active object named Robot, this stays null and every
	/// Update check throws.
	/// </summary>
	private GameObject robot;

	//drop down boulders
	public GameObject rock1;
	public GameObject rock3;
	public GameObject rock5;
	public GameObject rock7;
	public GameObject rock9;
	public GameObject rock11;
	public GameObject rock13;
	public GameObject rock15;
	public GameObject rock17;
	public GameObject rock19;
	public GameObject rock21;

	public GameObject groundItem1;
	public GameObject groundItem2;

	// Use this for initialization
	void Start () {
		robot = GameObject.Find("Robot");
	}
	
	// Update is called once per frame
	void Update () {
		if (rock1.GetComponent<Rigidbody2D>().isKinematic) {
			// A rock is released when it is less than 4 units ahead of the robot: with the rock at
			// x = 20, a robot at 16.5 gives 20.5 > 20 and the rock drops, while a robot at 16
			// gives exactly 20, which is not greater.
			if (robot.transform.position.x + 4f > rock1.transform.position.x) {
				rock1.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock3.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock3.transform.position.x) {
				rock3.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock5.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock5.transform.position.x) {
				rock5.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock7.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock7.transform.position.x) {
				rock7.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock9.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock9.transform.position.x) {
				rock9.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock11.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock11.transform.position.x) {
				rock11.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock13.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock13.transform.position.x) {
				rock13.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock15.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock15.transform.position.x) {
				rock15.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock17.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock17.transform.position.x) {
				rock17.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock19.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock19.transform.position.x) {
				rock19.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
		if (rock21.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock21.transform.position.x) {
				rock21.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		//ground item drop down
		if (groundItem1.GetComponent<Rigidbody2D>().isKinematic) {
			// Ground items use a 2-unit lead, half the boulders' lead, so they drop only when the
			// robot is nearly beside them.
			if (robot.transform.position.x + 2f > groundItem1.transform.position.x) {
				groundItem1.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (groundItem2.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 2f > groundItem2.transform.position.x) {
				groundItem2.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
	
	}
}
