using UnityEngine;

public class Rotate : MonoBehaviour {

    public Vector3 rotateAxis;
    public float rotateAmount;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Scaling by deltaTime makes rotateAmount a rate per second, independent of frame rate.
        transform.RotateAround(rotateAxis, rotateAmount * Time.deltaTime);
	}
}
