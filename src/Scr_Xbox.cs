/*
 * Pushes the rigidbody each physics step from the stick axes and the right Shift and Ctrl keys,
 * and turns gravity on once every input is idle.
 */
using UnityEngine;

public class Scr_Xbox : MonoBehaviour {

	public Rigidbody rb;
	bool goback;
	bool goforward;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		float rightstickX = Input.GetAxis("Horizontal");
		float rightstickY = Input.GetAxis("Vertical");
		// Axis values within 0.19 of zero apply no force; a positive X pushes along negative
		// transform.right, so the direction is mirrored.
		if (rightstickX >= 0.19) {
			rb.AddForce(transform.right * -2.5f);
		}

		if (rightstickX <= -0.19) {
			rb.AddForce(transform.right * 2.5f);
		}

		if (rightstickY >= 0.19) {
			rb.AddForce(transform.up *2.5f);
		}

		if (rightstickY <= -0.19) {
			rb.AddForce(transform.up *-2.5f);
		}

		if (Input.GetKey("right shift")) {
			rb.AddForce(transform.forward *-2.5f);
			goback = true;
		}

		else {
				goback = false;
			}


		if (Input.GetKey("right ctrl")) { 
				rb.AddForce(transform.forward * 2.5f);
				goforward = true;
			}

		else {
					goforward = false;
				}

		if (rightstickY == 0 && rightstickX == 0 && goback == false && goforward == false) {
			rb.useGravity = true;
		}

	}
}
