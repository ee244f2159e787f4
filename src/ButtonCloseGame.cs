using UnityEngine;

public class ButtonCloseGame : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Quits only once the button's release event fires, not on press.
		GetComponent<GenericButton>().releaseHandler += CloseGame;
	}
	
	void CloseGame(object sender, System.EventArgs e)
	{
		// Has no effect in the editor; it only closes a built player.
		Application.Quit();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
