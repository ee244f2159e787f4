using UnityEngine;

public class Agent : MonoBehaviour {

    public NavMeshAgent navAgent;
    public Transform targetLocation;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The destination is sent again every frame, so a target that moves, such as the player,
        // keeps being followed.
        if (navAgent.enabled == true && targetLocation != null)
        {
            navAgent.SetDestination(targetLocation.position);
        }
	}
}
