/*
 * Turns this object from mouse movement in LateUpdate. Horizontal motion yaws around world up and
 * vertical motion pitches around the local right axis, and each can be held within a symmetric
 * angle limit.
 */
using UnityEngine;

public class CameraRotateMouse : MonoBehaviour 
{
	public bool rotateX = true;
	public bool rotateY = true;
	public bool restrictX;
	public bool restrictY = true;
	public float rotateXMaxAngle = 360;
	public float rotateYMaxAngle = 45;
	public float mouseSpeedX = 1.0f;
	public float mouseSpeedY = 1.0f;
    public Camera cameraObject;
	/// <summary>
	/// Running pitch and yaw, in the same radian units as the limits after the Deg2Rad conversion.
	/// </summary>
	float rotY = 0;
	float rotX = 0;
	
	Vector3 lastPos;
	// Use this for initialization
	void Start() 
	{
		rotY = 0;
		lastPos = Input.mousePosition ;
	}
	
	// Update is called once per frame

	void LateUpdate()
	{
		Vector2 mouseDif = Input.mousePosition - lastPos;
		// With the further Time.deltaTime factor below, each step scales with the square of the
		// frame time.
		mouseDif = mouseDif * Time.deltaTime;
		lastPos = Input.mousePosition ;

		if (rotateX == true) {		
			float changeInXRot = mouseDif.x * mouseSpeedX * Time.deltaTime;
			if(restrictX == false || (changeInXRot > 0 && rotX + changeInXRot < rotateXMaxAngle * Mathf.Deg2Rad) || 
			   (changeInXRot < 0 && rotX + changeInXRot > -rotateXMaxAngle * Mathf.Deg2Rad))
			{  
				rotX += changeInXRot;
				transform.RotateAround(Vector3.up, mouseDif.x * mouseSpeedX * Time.deltaTime);
			}
		}
		if (rotateY == true) {
			float changeInYRot = mouseDif.y * -mouseSpeedY * Time.deltaTime;
			// A step that would cross the limit is skipped whole rather than clamped; with
			// rotateYMaxAngle 45 the total stays within about ±0.785.
			if(restrictY == false || (changeInYRot > 0 && rotY + changeInYRot < rotateYMaxAngle * Mathf.Deg2Rad) ||
			   (changeInYRot < 0 && rotY + changeInYRot > -rotateYMaxAngle * Mathf.Deg2Rad))
			{
				rotY += changeInYRot;
				transform.RotateAround(transform.right, mouseDif.y * -mouseSpeedY * Time.deltaTime);
            }
		}
	}
}
