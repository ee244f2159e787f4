using UnityEngine;

public class SmoothCameraFollow : MonoBehaviour {
	public Transform cameraTarget;
	public float cameraFollowSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp factor is speed times frame time, so the camera closes a fixed share of the gap
		// each frame and eases in rather than snapping.
		transform.rotation = Quaternion.Lerp(transform.rotation, cameraTarget.rotation, cameraFollowSpeed * Time.deltaTime);
		transform.position = Vector3.Lerp(transform.position, cameraTarget.position, cameraFollowSpeed * Time.deltaTime);
	}
}
