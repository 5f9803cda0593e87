/*
 * Sets seventeen saws, fourteen small and three big, spinning counterclockwise at 400 degrees per
 * second, once in Start.
 */
using UnityEngine;

public class Level27Controller : MonoBehaviour {

	public GameObject saw0;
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

	public GameObject sawBig1;
	public GameObject sawBig2;
	public GameObject sawBig3;

	// Use this for initialization
	void Start () {
		// The speed is assigned only here, so any later slowing from collisions or the
		// rigidbodies' drag is not countered. Each saw needs a Rigidbody2D; otherwise GetComponent
		// returns null, Start throws at that line, and the saws after it are left unset.
		saw0.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw1.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw2.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw3.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw4.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw5.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw6.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw7.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw8.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw9.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw10.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw11.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw12.GetComponent<Rigidbody2D>().angularVelocity = 400;
		saw13.GetComponent<Rigidbody2D>().angularVelocity = 400;

		sawBig1.GetComponent<Rigidbody2D>().angularVelocity = 400;
		sawBig2.GetComponent<Rigidbody2D>().angularVelocity = 400;
		sawBig3.GetComponent<Rigidbody2D>().angularVelocity = 400;
	}
}
