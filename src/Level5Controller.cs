/*
 * Starts eleven saws spinning once the robot, found by name in Start, comes within 11.2 units to
 * the left of saw1. Only saw1's position decides this for all of them. Saws 1 to 6 get 480 degrees
 * per second and saws 7 to 11 get -480, so the two groups turn opposite ways.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.Serialization;

public class Level5Controller : MonoBehaviour
{
    private GameObject robot;
    
    public GameObject saw1;
    public GameObject saw2;
    public GameObject saw3;
    public GameObject saw4;
    public GameObject saw5;
    public GameObject saw6;
    public GameObject saw7;
    public GameObject saw8;
    public GameObject saw9;
    public GameObject saw10;
    public GameObject saw11;

    // Start is called before the first frame update
    void Start()
    {
        robot = GameObject.Find ("Robot");
    }

    // Update is called once per frame
    void Update()
    {
    	// The speeds are written again on every frame the condition holds, which restores any spin
    	// lost to collisions. If the robot moves back behind the trigger, the writes stop.
    	if (robot.transform.position.x + 11.2f > saw1.transform.position.x) {
    	    saw1.GetComponent<Rigidbody2D>().angularVelocity = 480f;
    	    saw2.GetComponent<Rigidbody2D>().angularVelocity = 480;
    	    saw3.GetComponent<Rigidbody2D>().angularVelocity = 480;
    	    saw4.GetComponent<Rigidbody2D>().angularVelocity = 480;
    	    saw5.GetComponent<Rigidbody2D>().angularVelocity = 480;
    	    saw6.GetComponent<Rigidbody2D>().angularVelocity = 480;
    	    saw7.GetComponent<Rigidbody2D>().angularVelocity = -480;
    	    saw8.GetComponent<Rigidbody2D>().angularVelocity = -480;
    	    saw8.GetComponent<Rigidbody2D>().angularVelocity = -480;
    	    saw9.GetComponent<Rigidbody2D>().angularVelocity = -480;
    	    saw10.GetComponent<Rigidbody2D>().angularVelocity = -480;
    	    saw11.GetComponent<Rigidbody2D>().angularVelocity = -480;
    	}
    }
}
