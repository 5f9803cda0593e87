using UnityEngine;

public class MeteorController : MonoBehaviour
{
    Rigidbody2D rg;
    bool isGrounded;

    void Start()
    {
        rg = gameObject.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // Pushes left with a constant force each frame until the meteor touches the ground, then
        // stops pushing.
        if (!isGrounded)
        {
            rg.AddForce(new Vector2(-2f, 0f));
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
