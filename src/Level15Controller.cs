/*
 * Gives sixteen rocks the same clockwise spin once, in Start, by writing one shared value into
 * each rock's Rigidbody2D angular velocity. After that first frame the physics engine alone
 * decides how their spin changes.
 */
using UnityEngine;

public class Level15Controller : MonoBehaviour
{
    /// <summary>
    /// The numbering skips 2, 4 and 9. Only the sixteen fields declared here get a spin, and each
    /// must be assigned in the Inspector or Start throws when it reaches that field.
    /// </summary>
    public GameObject rock1;
    public GameObject rock3;
    public GameObject rock5;
    public GameObject rock6;
    public GameObject rock7;
    public GameObject rock8;
    public GameObject rock10;
    public GameObject rock11;
    public GameObject rock12;
    public GameObject rock13;
    public GameObject rock14;
    public GameObject rock15;
    public GameObject rock16;
    public GameObject rock17;
    public GameObject rock18;
    public GameObject rock19;

    /// <summary>
    /// Degrees per second, negative meaning clockwise. The field is private and not serialized, so
    /// the Inspector cannot change it, and it is read only in Start.
    /// </summary>
    private float angularVelocity = -500;

    // Start is called before the first frame update
    void Start()
    {
        rock1.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock3.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock5.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock6.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock7.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock8.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock10.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock11.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock12.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock13.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock14.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock15.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock16.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock17.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock18.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
        rock19.GetComponent<Rigidbody2D>().angularVelocity = angularVelocity;
    }
}
