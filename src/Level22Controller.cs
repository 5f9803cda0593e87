/*
 * Holds ten rocks kinematic until the robot comes within a per-rock lead, then turns each one
 * dynamic and gives it a spin and a sideways shove. Torque sign and push direction are paired:
 * positive torque goes with a leftward force and negative torque with a rightward one, so each
 * rock rolls the way it is pushed. Clearing isKinematic ends the checks for that rock, so the
 * shove is applied on the release frame only. Start must cache the object named Robot before
 * Update reads it.
 */
using UnityEngine;

public class Level22Controller : MonoBehaviour {

	private GameObject robot;

	//rocks that drop down
	public GameObject rock0;
	public GameObject rock1;
	public GameObject rock2;
	public GameObject rock3;
	public GameObject rock4;
	public GameObject rock5;
	public GameObject rock6;
	public GameObject rock7;
	public GameObject rock8;
	public GameObject rock9;

	// Use this for initialization
	void Start () {
		robot = GameObject.Find("Robot");
	}
	
	// Update is called once per frame
	void Update () {
		//dropping rocks
		if (rock0.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 6f > rock0.transform.position.x) {
				rock0.GetComponent<Rigidbody2D>().isKinematic = false;
				// Called only on the release frame, so with the default force mode the push acts
				// for a single physics step, and its effect shrinks as the rock's mass grows.
				rock0.GetComponent<Rigidbody2D>().AddTorque (150f);
				rock0.GetComponent<Rigidbody2D>().AddForce(new Vector2(-600f, 0));
			}
		}

		if (rock1.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock1.transform.position.x) {
				rock1.GetComponent<Rigidbody2D>().isKinematic = false;
				rock1.GetComponent<Rigidbody2D>().AddTorque (-120f);
				rock1.GetComponent<Rigidbody2D>().AddForce(new Vector2(500f, 0));
			}
		}

		if (rock2.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 6f > rock2.transform.position.x) {
				rock2.GetComponent<Rigidbody2D>().isKinematic = false;
				rock2.GetComponent<Rigidbody2D>().AddTorque (180f);
				rock2.GetComponent<Rigidbody2D>().AddForce(new Vector2(-450f, 0));
			}
		}

		if (rock3.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 2f > rock3.transform.position.x) {
				rock3.GetComponent<Rigidbody2D>().isKinematic = false;
				rock3.GetComponent<Rigidbody2D>().AddTorque (-150f);
				rock3.GetComponent<Rigidbody2D>().AddForce(new Vector2(410f, 0));
			}
		}

		if (rock4.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 2f > rock4.transform.position.x) {
				rock4.GetComponent<Rigidbody2D>().isKinematic = false;
				rock4.GetComponent<Rigidbody2D>().AddTorque (-150f);
				rock4.GetComponent<Rigidbody2D>().AddForce(new Vector2(500f, 0));
			}
		}

		if (rock5.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 6f > rock5.transform.position.x) {
				rock5.GetComponent<Rigidbody2D>().isKinematic = false;
				rock5.GetComponent<Rigidbody2D>().AddTorque (150f);
				rock5.GetComponent<Rigidbody2D>().AddForce(new Vector2(-400f, 0));
			}
		}

		if (rock6.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 2f > rock6.transform.position.x) {
				rock6.GetComponent<Rigidbody2D>().isKinematic = false;
				rock6.GetComponent<Rigidbody2D>().AddTorque(150f);
				rock6.GetComponent<Rigidbody2D>().AddForce(new Vector2(-500f, 0));
			}
		}

		if (rock7.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 4f > rock7.transform.position.x) {
				rock7.GetComponent<Rigidbody2D>().isKinematic = false;
				// Random.Range with int arguments excludes the upper bound, so this returns 0 or 1
				// and rock7 rolls left or right with even odds.
				if  (Random.Range(0, 2) == 0) {
					rock7.GetComponent<Rigidbody2D>().AddTorque(150f);
					rock7.GetComponent<Rigidbody2D>().AddForce(new Vector2(-500f, 0));
				}
				else {
					rock7.GetComponent<Rigidbody2D>().AddTorque(-150f);
					rock7.GetComponent<Rigidbody2D>().AddForce(new Vector2(500f, 0));
				}
			}
			else {
				//making rock shake
				if (Time.time*100 % 10 > 5) {
					// While rock7 waits, its tilt flips between these two settings. Time.time*100
					// % 10 runs from 0 to 10 every 0.1 s: at Time.time = 1.27 it is 7 and this
					// branch runs, and at 1.23 it is 3 and the other branch runs, each for about
					// 0.05 s.
					rock7.transform.localRotation = Quaternion.Euler(0,0, rock7.transform.localRotation.z + 5);
				}
				else {
					rock7.transform.localRotation = Quaternion.Euler(0,0, rock7.transform.localRotation.z  - 5);
				}
			}
		}

		if (rock8.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 2f > rock8.transform.position.x) {
				rock8.GetComponent<Rigidbody2D>().isKinematic = false;
				rock8.GetComponent<Rigidbody2D>().AddTorque(150f);
				rock8.GetComponent<Rigidbody2D>().AddForce(new Vector2(-500f, 0));
			}
		}

		if (rock9.GetComponent<Rigidbody2D>().isKinematic) {
			if (robot.transform.position.x + 3f > rock9.transform.position.x) {
				rock9.GetComponent<Rigidbody2D>().isKinematic = false;
				rock9.GetComponent<Rigidbody2D>().AddTorque(-150f);
				rock9.GetComponent<Rigidbody2D>().AddForce(new Vector2(500f, 0));
			}
		}
	}
}
