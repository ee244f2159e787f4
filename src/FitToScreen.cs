using UnityEngine;

public class FitToScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Runs each frame so the texture keeps filling the screen after a resize.
		guiTexture.pixelInset = new Rect(0,0,Screen.width, Screen.height);
	}
}
