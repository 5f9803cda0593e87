/*
 * Releases nine kinematic rocks, each once the robot found by name in Start comes within a set
 * horizontal distance to the rock's left. A released rock turns dynamic and is set spinning at
 * angularVelocity, which Rigidbody2D reads in degrees per second. After that its kinematic check
 * fails, so the rock is never touched again, even if the robot moves back.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.Serialization;

public class Level3Controller : MonoBehaviour
{
    private GameObject robot;

    public GameObject rock1;
    public GameObject rock2;
    public GameObject rock3;
    public GameObject rock4;
    public GameObject rock5;
    public GameObject rock6;
    public GameObject rock7;
    public GameObject rock8;
    public GameObject rock9;
	
    private float angularVelocity = 850;

    // Start is called before the first frame update
    void Start()
    {
        // Update reads this reference on every frame, so a scene object named exactly Robot must
        // exist when Start runs. If Find returns null, every Update throws before any rock is
        // released.
        robot = GameObject.Find ("Robot");
    }

    // Update is called once per frame
    void Update()
    {
        if (rock1.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    // The offset is how far ahead of the robot a rock triggers. With rock1 at x = 20, it
    	    // goes once the robot passes x = 12. Adding the double literal 8.0 makes the
    	    // comparison run in double. The offsets range from 3.5 to 9.5, so rock3 and rock5
    	    // react from furthest away.
    	    if (robot.transform.position.x + 8.0 > rock1.transform.position.x) {
		    rock1.GetComponent<Rigidbody2D>().isKinematic = false;
		    // Setting angular velocity directly gives the rock its full spin at once, rather than
		    // building it up through torque.
		    rock1.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
        
        if (rock2.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 3.5 > rock2.transform.position.x) {
		    rock2.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock2.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
        
        if (rock3.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 9.5 > rock3.transform.position.x) {
		    rock3.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock3.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
        
        if (rock4.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 3.5 > rock4.transform.position.x) {
		    rock4.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock4.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
        
        if (rock5.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 9.5 > rock5.transform.position.x) {
		    rock5.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock5.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
        
        if (rock6.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 7.5 > rock6.transform.position.x) {
		    rock6.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock6.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
        
        if (rock7.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 3.6 > rock7.transform.position.x) {
		    rock7.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock7.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
        
        if (rock8.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 3.9 > rock8.transform.position.x) {
		    rock8.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock8.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
        
        if (rock9.GetComponent<Rigidbody2D>().isKinematic == true) {
    	    if (robot.transform.position.x + 7.0 > rock9.transform.position.x) {
		    rock9.GetComponent<Rigidbody2D>().isKinematic = false;
		    rock9.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    	}
        }
    }
}
