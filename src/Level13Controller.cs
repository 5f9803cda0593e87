/*
 * Starts six saws spinning clockwise at 300 degrees per second through their Rigidbody2D, once in
 * Start. After that, the physics engine alone governs their spin, so drag or contacts may change
 * it.
 */
using UnityEngine;

public class Level13Controller : MonoBehaviour
{
    public GameObject saw1;
    public GameObject saw2;
    public GameObject saw3;
    public GameObject saw4;
    public GameObject saw5;
    public GameObject saw6;

    // Start is called before the first frame update
    void Start()
    {
        saw1.GetComponent<Rigidbody2D>().angularVelocity = -300;
        saw2.GetComponent<Rigidbody2D>().angularVelocity = -300;
        saw3.GetComponent<Rigidbody2D>().angularVelocity = -300;
        saw4.GetComponent<Rigidbody2D>().angularVelocity = -300;
        saw5.GetComponent<Rigidbody2D>().angularVelocity = -300;
        saw6.GetComponent<Rigidbody2D>().angularVelocity = -300;
    }
}
