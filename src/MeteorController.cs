/*
 * Pushes the body left with a constant force every frame until its first contact with a
 * Ground-tagged collider, after which the push stops for good.
 */
using UnityEngine;

public class MeteorController : MonoBehaviour
{
    Rigidbody2D body;
    bool isGrounded;

    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (!isGrounded)
        {
            body.AddForce(new Vector2(-2f, 0f));
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }
    }
}
