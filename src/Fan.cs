/*
 * Spins this object around the blade's up axis each frame and pushes a Player-tagged body inside
 * the trigger.
 */
using UnityEngine;

public class Fan : MonoBehaviour {

    public GameObject fanBlade;
    public float fanSpeed;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        transform.RotateAround(fanBlade.transform.up, -0.1f);
	}

    void OnTriggerStay(Collider collision)
    {
        if (collision.tag == "Player")
        {
            // The push points from a spot six units in front of the fan toward the player, with
            // magnitude fanSpeed.
            collision.rigidbody.AddForce((collision.transform.position - (transform.position + transform.forward * 6)).normalized * fanSpeed);
        }
    }
}
