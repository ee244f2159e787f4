/*
 * Each frame, casts a ray from the mouse through the HUD camera. When the ray hits this object and
 * it is tagged MenuButton, the button is enlarged and raises click and release events for other
 * components to subscribe to.
 */
using UnityEngine;

public delegate void ClickEventHandler(object sender, System.EventArgs e);
public delegate void ReleaseEventHandler(object sender, System.EventArgs e);

public class GenericButton : MonoBehaviour {
	private Camera hudCamera;
	private Vector3 localScalePrev;
	private bool clickedButton;
	public event ClickEventHandler clickHandler;
	public event ReleaseEventHandler releaseHandler;

	protected virtual void OnClickButton(System.EventArgs e)
	{
		if(clickHandler != null)
		{
			clickHandler(this, e);
		}
	}
	
	protected virtual void OnReleaseButton(System.EventArgs e)
	{
		if(releaseHandler != null)
		{
			releaseHandler(this, e);
		}
	}
	
	// Use this for initialization
	void Start () {
		localScalePrev = transform.localScale;
		// Needs a scene object named tk2dCameraHUD that carries a Camera, or Update fails.
		hudCamera = GameObject.Find("tk2dCameraHUD").GetComponent<Camera>();
	}
	
	
	
	// Update is called once per frame
	void Update () {
		Ray mouseClick = hudCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// Only colliders within 50 units along the ray count.
		if(Physics.Raycast(mouseClick, out hit, 50))
		{
			if(hit.transform.tag == "MenuButton" &&
			   hit.transform == transform)
			{
				if(Input.GetMouseButtonDown(0))
				{
					OnClickButton(System.EventArgs.Empty);
					// Records that the press began here; release fires only after such a press, so
					// dragging onto the button and letting go does nothing.
					clickedButton = true;
				}
				else if(Input.GetMouseButtonUp(0) && clickedButton)
				{
					OnReleaseButton(System.EventArgs.Empty);
				}
				
				transform.localScale = localScalePrev * 1.1f;
			}
			else
			{
				transform.localScale = localScalePrev;
			}
		}
		else
		{
			transform.localScale = localScalePrev;
		}
		
		// Cleared after the release check on any mouse-up anywhere, so a press that starts here
		// and ends elsewhere is discarded.
		if(Input.GetMouseButtonUp(0))
		{
			clickedButton = false;
		}
	}
}
