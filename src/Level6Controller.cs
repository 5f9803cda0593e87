/*
 * Releases eleven kinematic rocks as the robot, found by name in Start, approaches each one from
 * the left. Each rock waits until the robot's x plus its own offset passes the rock's x. It then
 * becomes dynamic and gets a single torque of 80 and a single force toward negative x. Its
 * kinematic check then fails, so every rock is released and pushed only once.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.Serialization;

public class Level6Controller : MonoBehaviour
{
    private GameObject robot;
    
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
    public GameObject rock10;

    // Start is called before the first frame update
    void Start()
    {
        // A scene object named Robot must exist at Start. Otherwise the reference is null and
        // every Update throws.
        robot = GameObject.Find ("Robot");
    }

    // Update is called once per frame
    void Update()
    {
        if (rock0.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    // With rock0 at x = 30, the 10-unit offset releases it once the robot passes x = 20.
    	    if (robot.transform.position.x + 10f > rock0.transform.position.x) {
		    rock0.GetComponent<Rigidbody2D>().isKinematic = false;
		    // AddTorque and AddForce with no mode act as forces for this one call, so how fast the
		    // rock ends up turning and moving depends on its mass and inertia.
		    rock0.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock0.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
        
        if (rock1.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 10f > rock1.transform.position.x) {
		    rock1.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock1.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock1.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
        
        if (rock2.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 10f > rock2.transform.position.x) {
		    rock2.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock2.GetComponent<Rigidbody2D>().AddTorque(80);
		    // rock2 gets -250 and rock3 -280 instead of -200, so at equal mass they leave faster
		    // than the rest.
		    rock2.GetComponent<Rigidbody2D>().AddForce(new Vector2(-250, 0));
    	}
        }
        
        if (rock3.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 10f > rock3.transform.position.x) {
		    rock3.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock3.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock3.GetComponent<Rigidbody2D>().AddForce(new Vector2(-280, 0));
    	}
        }
        
        if (rock4.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    // rock4 triggers from furthest ahead, at 15 units, while rock5 and rock6 below wait
    	    // until the robot is within 5 units.
    	    if (robot.transform.position.x + 15f > rock4.transform.position.x) {
		    rock4.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock4.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock4.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
        
        if (rock5.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 5f > rock5.transform.position.x) {
		    rock5.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock5.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock5.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
        
        if (rock6.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 5f > rock6.transform.position.x) {
		    rock6.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock6.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock6.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
        
        if (rock7.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    // rock7, rock8 and rock10 use an 8-unit offset, between the 5 of rock5 and rock6 and
    	    // the 10 of the rest.
    	    if (robot.transform.position.x + 8f > rock7.transform.position.x) {
		    rock7.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock7.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock7.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
        
        if (rock8.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 8f > rock8.transform.position.x) {
		    rock8.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock8.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock8.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
        
        if (rock9.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 10f > rock9.transform.position.x) {
		    rock9.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock9.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock9.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
        
        if (rock10.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 8f > rock10.transform.position.x) {
		    rock10.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock10.GetComponent<Rigidbody2D>().AddTorque(80);
		    rock10.GetComponent<Rigidbody2D>().AddForce(new Vector2(-200, 0));
    	}
        }
    }
}
