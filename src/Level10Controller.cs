/*
 * Drives the moving hazards of one level. Every frame it turns eighteen saw objects at a fixed
 * rate by rotating their transforms directly. Once the robot comes within 12 units in x of rock1,
 * it sets the physics spin of nine rocks. Start looks the robot up by name, so Update depends on
 * Start having run and on a scene object named "Robot".
 */
using UnityEngine;

public class Level10Controller : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start rather than assigned in the Inspector; if no object is named "Robot",
    /// GameObject.Find returns null and the first robot.transform access in Update throws.
    /// </summary>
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
    public GameObject saw12;
    public GameObject saw13;
    public GameObject saw14;
    public GameObject saw15;
    public GameObject saw16;
    public GameObject saw17;
    public GameObject saw18;

    // Start is called before the first frame update
    void Start()
    {
        robot = GameObject.Find("Robot");
    }

    // Update is called once per frame
    void Update()
    {
        // The test runs every frame and compares against rock1's current x, which moves as it
        // rolls. For example, robot at x 100 and rock1 at 110 gives 112 > 110, so the rocks spin.
        // On every frame the test holds, the spin is written again, replacing whatever the physics
        // step left.
        if (robot.transform.position.x + 12 > rock1.transform.position.x)
        {
            // Rigidbody2D angular velocity is in degrees per second, and a negative value turns
            // clockwise.
            rock1.GetComponent<Rigidbody2D>().angularVelocity = -150;
            rock2.GetComponent<Rigidbody2D>().angularVelocity = -150;
            rock3.GetComponent<Rigidbody2D>().angularVelocity = -150;
            rock4.GetComponent<Rigidbody2D>().angularVelocity = -150;
            rock5.GetComponent<Rigidbody2D>().angularVelocity = -150;
            rock6.GetComponent<Rigidbody2D>().angularVelocity = -150;
            rock7.GetComponent<Rigidbody2D>().angularVelocity = -150;
            rock8.GetComponent<Rigidbody2D>().angularVelocity = -150;
            rock9.GetComponent<Rigidbody2D>().angularVelocity = -150;
        }

        // This turns the transform itself, not the physics body. Scaling by Time.deltaTime gives
        // 500 degrees per second counterclockwise at any frame rate, about 8.3 degrees per frame
        // at 60 fps.
        saw1.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw2.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw3.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw4.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw5.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw6.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw7.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw8.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw9.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw10.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw11.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw12.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw13.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw14.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw15.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw16.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw17.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
        saw18.transform.Rotate(new Vector3(0, 0, 500 * Time.deltaTime));
    }
}
