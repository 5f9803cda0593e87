/*
 * Slides eight stones horizontally toward target x positions measured from ground7. Each stone
 * starts once the robot reaches its own distance before or past ground7. Every stone keeps its own
 * y and moves at most 4 or 4.8 units per second. A stone stops wherever it is if the robot falls
 * back out of its range, and resumes when the robot returns.
 */
using UnityEngine;

public class Level25Controller : MonoBehaviour {

	private GameObject robot;

	//rocks
	public GameObject stone1;
	public GameObject stone2;
	public GameObject stone3;
	public GameObject stone4;
	public GameObject stone5;
	public GameObject stone6;
	public GameObject stone7;
	public GameObject stone8;

	public GameObject ground7;

	// Use this for initialization
	void Start () {
		robot = GameObject.Find("Robot");
	}
	
	// Update is called once per frame
	void Update () {
		if (robot.transform.position.x + 28.6 > ground7.transform.position.x) {
			// MoveTowards never overshoots: with ground7 at x = 100, this starts when the robot
			// passes 71.4 and carries stone1 to x = 77, about 0.067 units per frame at 60 frames
			// per second. The Vector2 target converts to a Vector3 with z = 0, so z is also pulled
			// toward 0.
			stone1.transform.position = Vector3.MoveTowards(stone1.transform.position, new Vector2(ground7.transform.position.x - 23, stone1.transform.position.y), 4f*Time.deltaTime);
		}

		if (robot.transform.position.x + 23.6 + 5 > ground7.transform.position.x) {
			stone2.transform.position = Vector3.MoveTowards(stone2.transform.position, new Vector2(ground7.transform.position.x - 10.8f - 5, stone2.transform.position.y), 4f*Time.deltaTime);
		}

		if (robot.transform.position.x + 10.8 + 5 > ground7.transform.position.x) {
			stone3.transform.position = Vector3.MoveTowards(stone3.transform.position, new Vector2(ground7.transform.position.x - 10.8f - 5, stone3.transform.position.y), 4f*Time.deltaTime);
		}

		if (robot.transform.position.x + 10.8 + 5 > ground7.transform.position.x) {
			stone4.transform.position = Vector3.MoveTowards(stone4.transform.position, new Vector2(ground7.transform.position.x - 0.4f - 5, stone4.transform.position.y), 4f*Time.deltaTime);
		}

		if (robot.transform.position.x + 2 > ground7.transform.position.x) {
			stone5.transform.position = Vector3.MoveTowards(stone5.transform.position, new Vector2(ground7.transform.position.x - 2.8f, stone5.transform.position.y), 4.8f*Time.deltaTime);
		}

		if (robot.transform.position.x + 2 > ground7.transform.position.x) {
			stone6.transform.position = Vector3.MoveTowards(stone6.transform.position, new Vector2(ground7.transform.position.x + 13.2f , stone6.transform.position.y), 4.8f*Time.deltaTime);
		}

		// Stones 7 and 8 wait until the robot is already 12 and 18.5 units past ground7.
		if (robot.transform.position.x - 12 > ground7.transform.position.x) {
			stone7.transform.position = Vector3.MoveTowards(stone7.transform.position, new Vector2(ground7.transform.position.x + 22f , stone7.transform.position.y), 4.8f*Time.deltaTime);
		}

		if (robot.transform.position.x - 18.5 > ground7.transform.position.x) {
			stone8.transform.position = Vector3.MoveTowards(stone8.transform.position, new Vector2(ground7.transform.position.x + 18f , stone8.transform.position.y), 4.8f*Time.deltaTime);
		}
	}
}
