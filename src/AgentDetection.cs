/*
 * Scares the linked NPC when the player is within 50 degrees of this object's forward direction.
 * Under 3 units counts as a high scare and 3 to 5 units as a medium one, each applied at most
 * twice a second. Each scare also raises the player's hunter amount and shows the alert symbol.
 * Leaving the cone or the range after a scare sends the NPC back to its default cycle once.
 */
using UnityEngine;

public class AgentDetection : MonoBehaviour {


    public AgentBehaviors npcBehavior;
    public GameObject alertSymbol;
    public int scareHigh;
    public int scareMedium;
    /// <summary>
    /// Shared by both distance bands, so moving from one band to the other does not skip the
    /// half-second throttle.
    /// </summary>
    double lastTime = 0.0;

    /// <summary>
    /// Set by any scare, so BackToDefault runs only once per departure.
    /// </summary>
    bool hasPlayerBeenInRadus = false;
    
    
    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        Vector3 directionToTarget = GameManager.Instance().playerObject.transform.position - transform.position;
        Vector3 viewingDirection = transform.forward;
        float angle = Vector3.Angle(directionToTarget, viewingDirection);
        if(angle < 50)
        {
            float distance = Vector3.Distance(GameManager.Instance().playerObject.transform.position, transform.position);
            if (distance < 3)
            { 
                if(Time.time - lastTime > 0.5)
                {
                    lastTime = Time.time;
                    hasPlayerBeenInRadus = true;
                    npcBehavior.ScareAI(scareHigh);  
                    // The player's parent must carry PlayerBehavoir. A scareHigh of 20 adds 200,
                    // enough on its own to pass the loss threshold of 100.
                    GameManager.Instance().playerObject.transform.parent.GetComponent<PlayerBehavoir>().AddHunterAmount(scareHigh * 10);
                    alertSymbol.SetActive(true);

                }
             
            }
            else if (distance < 5)
            { 
                if(Time.time - lastTime > 0.5)
                {
                    lastTime = Time.time;
                    npcBehavior.ScareAI(scareMedium);
                    hasPlayerBeenInRadus = true;
                    // Medium scares add five times the value, half the multiplier used for high
                    // scares.
                    GameManager.Instance().playerObject.transform.parent.GetComponent<PlayerBehavoir>().AddHunterAmount(scareMedium * 5);
                    alertSymbol.SetActive(true);

                }
             
            }
            else if (hasPlayerBeenInRadus == true)
            {
                npcBehavior.BackToDefault();
                hasPlayerBeenInRadus = false;
            }

        }
        else if (hasPlayerBeenInRadus == true)
        {
            npcBehavior.BackToDefault();
            hasPlayerBeenInRadus = false;
        }
        

        
	}

}
