/*
 * On every collision, spawns the particle prefab at the stone, stretched on x by scaleX and
 * parented to the stone so it follows it.
 */
using UnityEngine;

public class StoneController : MonoBehaviour
{

	public GameObject particle;
    public float scaleX;

	void OnCollisionEnter2D(Collision2D coll) {
        GameObject newParticle = Instantiate (particle, new Vector2(transform.position.x, transform.position.y), transform.rotation);
        newParticle.transform.localScale = new Vector3(scaleX, 1, 1);
        newParticle.transform.parent = transform;
	}
}
