/*
 * Drops twelve boulders: each rock stays kinematic until the robot's x plus a per-rock lead passes
 * the rock's x, then becomes dynamic and falls under physics. The lead is 3 units for most rocks
 * and 2 for rock11. Rock3, rock5 and rock10 have leads under 1, so they fall only when the robot
 * is nearly underneath. Clearing isKinematic ends the check for that rock.
 */
using UnityEngine;

public class Level20Controller : MonoBehaviour {

	private GameObject robot;

	//drop down boulders
	public GameObject rock1;
	public GameObject rock2;
	public GameObject rock3;
	public GameObject rock4;
	public GameObject rock5;
	public GameObject rock6;
	public GameObject rock7;
	public GameObject rock8;
	public GameObject rock9;
	public GameObject rock10;
	public GameObject rock11;
	public GameObject rock12;


	// Use this for initialization
	void Start () {
		// Start must find an active object named Robot before Update runs, since every check reads
		// its position.
		robot = GameObject.Find("Robot");
	}
	
	// Update is called once per frame
	void Update () {
		if (rock1.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock1.transform.position.x) {
				rock1.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock2.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock2.transform.position.x) {
				rock2.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock3.GetComponent<Rigidbody2D>().isKinematic) {
			// The double literal makes this a double comparison; with rock3 at x = 10, it drops
			// once the robot's x passes 9.4.
			if (robot.transform.position.x + 0.6 > rock3.transform.position.x) {
				rock3.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock4.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock4.transform.position.x) {
				rock4.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock5.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 0.5 > rock5.transform.position.x) {
				rock5.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock6.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock6.transform.position.x) {
				rock6.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock7.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock7.transform.position.x) {
				rock7.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock8.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock8.transform.position.x) {
				rock8.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock9.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock9.transform.position.x) {
				rock9.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock10.GetComponent<Rigidbody2D>().isKinematic) {
			// With a 0.9 lead, rock10 at x = 30 falls when the robot's x exceeds 29.1.
			if (robot.transform.position.x + 0.9 > rock10.transform.position.x) {
				rock10.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}

		if (rock11.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 2f > rock11.transform.position.x) {
				rock11.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}		

		if (rock12.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock12.transform.position.x) {
				rock12.GetComponent<Rigidbody2D>().isKinematic = false;
			}
		}
	}
}
