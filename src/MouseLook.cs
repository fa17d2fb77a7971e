/*
 * Turns the object with the mouse while the left button is held, unless the pointer is over a 2D
 * collider tagged shoot, which the public push flag reports each frame. The axes field picks yaw
 * and pitch, yaw only, or pitch only.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {
	public enum RotationAxes { MouseXAndY=0, MouseX=1, MouseY=2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	
	public float minimumX = -360f;
	public float maximumX = 360f;
	
	public float minimumY = -60f;
	public float maximumY = 60f;
	float rotationY = 0f;
	public bool push;
	public GameObject cam;
	
	void Update () {
		push = false;
		
		// cam's camera maps the pointer to a world point, and a 2D ray along +z finds the collider
		// under it; push was reset just above, so it holds for this frame only.
		Vector3 mousePos = cam.camera.ScreenToWorldPoint(Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector3.forward);
		if (hit.collider != null && hit.collider.tag == "shoot") {
			push = true;
		}
		
		// The frame the button goes down never rotates; only the frames after it do.
		if (Input.GetMouseButtonDown(0))
		  return;
		
		if (Input.GetMouseButton(0) && !push)
		{
			if (axes == RotationAxes.MouseXAndY)
			{
				// Yaw adds to the current angle, so a Mouse X of 0.2 at sensitivity 15 turns 3
				// degrees; pitch is kept in rotationY and clamped there rather than read back from
				// the wrapped Euler angles.
				float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
				
				rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

				transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			}
			else if (axes == RotationAxes.MouseX)
			{
				transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
			}
			else
			{
				rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
			}
		}
	}
	
	void Start ()
	{
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
}
