/*
 * Swings the door's second child panel between closed and 90 degrees open about its local Y axis
 * each time the object is toggled.
 */
using UnityEngine;

public class Object_Door : Objects {
	private GameObject doorPanel;
	private bool doorOpen;
	
	// Use this for initialization
	void Start () {
		doorPanel = transform.GetChild(1).gameObject;
	}	
	
	// Update is called once per frame
	void Update () {
		CheckForAi();
		
		if(!doorOpen)
		{
			// Lerping by twice the frame time eases the panel toward its goal, fast at first and
			// slowing as it gets near.
			doorPanel.transform.localRotation = Quaternion.Lerp(doorPanel.transform.localRotation, Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f)), Time.deltaTime * 2);
		}
		if(doorOpen)
		{
			doorPanel.transform.localRotation = Quaternion.Lerp(doorPanel.transform.localRotation, Quaternion.Euler(new Vector3(0.0f, -90.0f, 0.0f)), Time.deltaTime * 2);
		}
	}
	
	protected override void ObjectToggle()
	{
		doorOpen = !doorOpen;		
		AudioManager.Instance().PlaySound(AudioManager.SoundNames.Door);
	}
}
