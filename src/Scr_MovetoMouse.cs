/*
 * Moves the object to the mouse cursor on the camera's XY plane while the left button is held,
 * snapping its position each frame.
 */
using UnityEngine;

public class Scr_MovetoMouse : MonoBehaviour {

	private Vector3 pos;
	private bool held;
	public Rigidbody rb;
	public int speed;
	private Vector3 normalizeDirection;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		
	}
	
	// Update is called once per frame
	void Update () {
		pos = Input.mousePosition;
		// Depth in front of the camera that ScreenToWorldPoint uses to find the world point.
		pos.z = .92f;
		pos = Camera.main.ScreenToWorldPoint (pos);
		normalizeDirection = (pos - transform.position).normalized;
		if (Input.GetMouseButtonDown(0)) {
			held = true;
		} 

		if (Input.GetMouseButtonUp(0)) {
			held = false;
		}

		if (held == true) {
				transform.position = new Vector2(pos.x, pos.y);
		}
		}
	

	}
