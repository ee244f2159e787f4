using UnityEngine;

public class MenuScroll : MonoBehaviour {
	public float maxDistance;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float xAxisValue = 0;
		float yAxisValue = 0;
		
		// Maps the cursor to -0.5..0.5 across the screen, with 0 at the centre.
		xAxisValue = ((Input.mousePosition.x / Screen.width) - 0.5f);
		yAxisValue = ((Input.mousePosition.y / Screen.height) - 0.5f);
		

		// Vertical travel is half the horizontal, e.g. maxDistance 4 gives x in ±2 and y in ±1.
		transform.position = new Vector3(xAxisValue * maxDistance, yAxisValue * (maxDistance/2), transform.position.z);
	}
}
