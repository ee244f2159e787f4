/*
 * Keeps a marker over a target's screen position, facing the main camera, and deactivates the
 * marker once the target is gone.
 */
using UnityEngine;

public class HUDPosition : MonoBehaviour {
	public Transform target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(target == null)
		{
			gameObject.SetActive(false);
			return;
		}

    	
		
		// Zero or negative means the target lies in front of the camera; positive means behind,
		// and then the marker is moved out of view.
		float pointDot = Vector3.Dot(Camera.main.transform.forward, (Camera.main.transform.position - target.position));
		
		if(pointDot <= 0)
		{
			Vector3 screenpos = Camera.main.WorldToScreenPoint(target.position);		
    		// Maps the target's screen position back into the world at a fixed small depth in
    		// front of the camera.
    		Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(screenpos.x, screenpos.y, 0.8758961f));
    		
    		//PositionSprite
    		transform.position = point;
    		transform.forward = Camera.main.transform.forward;
    		
    		float distance = Vector3.Distance(target.position, point);
    		// Targets 25 or more units from that point shrink the marker to 0.01 scale.
    		if(distance < 25)
    		{
    			transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);	
    		}
    		else
    		{
    			transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
    		}
    		
		}
		else
		{
			transform.position = new Vector3(-100, -100, 0.8758961f);
			transform.forward = Camera.main.transform.forward;
		}
	}
}
