/*
 * Slides eight stones sideways to spots measured from ground7 as the robot moves right past
 * trigger points that are also measured from ground7. Each frame, every stone whose trigger the
 * robot has passed steps toward its target at 4 units per second. MoveTowards stops on the target
 * without overshooting. Targets are recomputed from ground7's current position each frame, and if
 * the robot drops back behind a trigger, that stone halts where it is.
 */
using System.Runtime;
using UnityEngine;
using UnityEngine.Serialization;

public class Level9Controller : MonoBehaviour
{
    private GameObject robot;
    
    public GameObject stone1;
    public GameObject stone2;
    public GameObject stone3;
    public GameObject stone4;
    public GameObject stone5;
    public GameObject stone6;
    public GameObject stone7;
    public GameObject stone8;
    
    public GameObject ground7;

    // Start is called before the first frame update
    void Start()
    {
        robot = GameObject.Find ("Robot");
    }

    // Update is called once per frame
    void Update()
    {
        // With ground7 at x = 100, stone1 starts once the robot passes x = 70 and heads for x =
        // 73.5.
        if (robot.transform.position.x > ground7.transform.position.x - 30) {
    	    // The target is a Vector2, which becomes a Vector3 with z = 0. A stone whose z is not
    	    // 0 therefore also moves toward z = 0, sharing the 4 units per second step between the
    	    // axes. The target y is the stone's own current y.
    	    stone1.transform.position = Vector3.MoveTowards(stone1.transform.position, new Vector2(ground7.transform.position.x - 26.5f, stone1.transform.position.y), 4f * Time.deltaTime);
    	}
    	if (robot.transform.position.x > ground7.transform.position.x - 23) {
    	    stone2.transform.position = Vector3.MoveTowards(stone2.transform.position, new Vector2(ground7.transform.position.x - 21, stone2.transform.position.y), 4f * Time.deltaTime);
    	}
    	if (robot.transform.position.x > ground7.transform.position.x - 16) {
    	    stone3.transform.position = Vector3.MoveTowards(stone3.transform.position, new Vector2(ground7.transform.position.x - 17, stone3.transform.position.y), 4f * Time.deltaTime);
    	}
    	if (robot.transform.position.x > ground7.transform.position.x - 8) {
    	    stone4.transform.position = Vector3.MoveTowards(stone4.transform.position, new Vector2(ground7.transform.position.x - 9, stone4.transform.position.y), 4f * Time.deltaTime);
    	}
    	// stone4 and stone5 share the trigger at ground7.x - 8 but go to different targets,
    	// ground7.x - 9 and ground7.x + 2.
    	if (robot.transform.position.x > ground7.transform.position.x - 8) {
    	    stone5.transform.position = Vector3.MoveTowards(stone5.transform.position, new Vector2(ground7.transform.position.x + 2, stone5.transform.position.y), 4f * Time.deltaTime);
    	}
    	if (robot.transform.position.x > ground7.transform.position.x + 3) {
    	    stone6.transform.position = Vector3.MoveTowards(stone6.transform.position, new Vector2(ground7.transform.position.x + 10f, stone6.transform.position.y), 4f * Time.deltaTime);
    	}
    	if (robot.transform.position.x > ground7.transform.position.x + 16) {
    	    stone7.transform.position = Vector3.MoveTowards(stone7.transform.position, new Vector2(ground7.transform.position.x + 13.5f, stone7.transform.position.y), 4f * Time.deltaTime);
    	}
    	// stone7 and stone8 share the trigger at ground7.x + 16. stone7's target at ground7.x +
    	// 13.5 lies left of that trigger.
    	if (robot.transform.position.x > ground7.transform.position.x + 16) {
    	    stone8.transform.position = Vector3.MoveTowards(stone8.transform.position, new Vector2(ground7.transform.position.x + 26, stone8.transform.position.y), 4f * Time.deltaTime);
    	}
    }
}
