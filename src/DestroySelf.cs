using UnityEngine;

public class DestroySelf : MonoBehaviour {
	public float destroyTime;
	
	// Use this for initialization
	void Start () {
		// Destroys the object destroyTime seconds after it spawns; a value of 0 destroys it at the
		// end of the frame.
		Destroy(gameObject, destroyTime);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
