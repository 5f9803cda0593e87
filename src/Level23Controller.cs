/*
 * Once the robot's x plus 14.6 passes enemy1's x, sets all ten enemies spinning counterclockwise
 * at 300 degrees per second.
 */
using UnityEngine;

public class Level23Controller : MonoBehaviour {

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
	public GameObject enemy10;

	// Use this for initialization
	void Start () {
		robot = GameObject.Find("Robot");
	}
	
	// Update is called once per frame
	void Update () {
		// With no upper bound, the speeds are reassigned every frame while this holds; with enemy1
		// at x = 60, that starts at robot x above 45.4, and enemy1's position alone gates the
		// whole group.
		if (robot.transform.position.x + 14.6f > enemy1.transform.position.x) {
			enemy1.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy2.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy3.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy4.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy5.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy6.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy7.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy8.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy9.GetComponent<Rigidbody2D>().angularVelocity = 300;
			enemy10.GetComponent<Rigidbody2D>().angularVelocity = 300;
		}
	}
}
