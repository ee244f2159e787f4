/*
 * Runs an NPC's state machine. Each frame Update acts on currentState, and ChangeState swaps in
 * the animation name and nav speed looked up by the state's enum index. Without outside events,
 * ChangeNextState cycles through defaultStates and can send the agent to the matching
 * defaultStatesGoTo point through the Agent component. ScareAI, called by AgentDetection, raises
 * scareness and lets Deliberate pick Alerted, ChasePlayer or a forced walk to houseDoor, and
 * BackToDefault returns to the cycle. Once scareness reaches 100 the NPC is marked escaping,
 * GameManager is told, and ordinary state changes are refused from then on.
 */
using UnityEngine;

public class AgentBehaviors : MonoBehaviour
{
    public NavMeshAgent navMeshAgent;
    public Agent navAgent;
    public tk2dTextMesh scarenessText;
    public float rationality;
    /// <summary>
    /// Scare level shown as a percentage; Deliberate switches behaviour at 75 and at 100.
    /// </summary>
    private int scareness = 0;
    /// <summary>
    /// Once true, ChangeState only accepts calls with overrideState set and ChangeNextState does
    /// nothing; no shown code sets it back to false.
    /// </summary>
    public bool isEscaping = false;
   
    
    public enum BehaviorStates
    {
        SittingAnimation,
        StandingAnimation,
        Patrol,
        Alerted,
        GoToLocation,
        ChasePlayer,
    };
    string currentAnimation;

    float moveSpeed;
    public BehaviorStates currentState;

    public Transform houseDoor;

    /// <summary>
    /// Cycled in order by ChangeNextState; needs at least one entry, because index 0 is read even
    /// when the array is empty.
    /// </summary>
    public BehaviorStates[] defaultStates;
    /// <summary>
    /// When non-empty, it is read with the same index as defaultStates, so it needs at least as
    /// many entries; a null entry means that state has no destination.
    /// </summary>
    public Transform[] defaultStatesGoTo;
    public int currentDefaultState = 0;
    /// <summary>
    /// Time of the last state change; the timed states compare Time.time against it.
    /// </summary>
    double lastTime = 0.0;

    public string[] animationNames;
    public float[] movementSpeeds;

    public Transform[] patrolTargets;
    int currentPatrol = 0;

    void Start()
    {
        // Applies the inspector's starting state so animation and speed match it before the first
        // Update.
        ChangeState(currentState, false);
    }

    public void BackToDefault()
    {
        if (isEscaping == false)
            ChangeNextState();
    }

    /// <summary>
    /// Scores below 75 only alert the NPC, and 75 to 99 make it chase the player's transform. At
    /// 100 or more it is forced into GoToLocation toward houseDoor, bypassing the escaping guard,
    /// and the scare text is hidden.
    /// </summary>
    public void Deliberate()
    {
        if (scareness < 75)
            ChangeState(BehaviorStates.Alerted, false);
        else if (scareness < 100)
        {
            ChangeState(BehaviorStates.ChasePlayer, false);
            navAgent.targetLocation = GameManager.Instance().playerObject.transform;
        }
        else
        {
            ChangeState(BehaviorStates.GoToLocation, true);
            navAgent.targetLocation = houseDoor;
            
            navMeshAgent.SetDestination(houseDoor.gameObject.transform.position);
            scarenessText.gameObject.SetActive(false);
        }
       
    }

    public void ScareAI(int scareValue)
    {
        // Deliberate reads the score before this call's increase, so the new value only matters at
        // the next scare or at the check in Update. Example: rationality 0.5 and scareValue 15 add
        // (int)7.5 = 7.
        Deliberate();
        if (isEscaping == false)
            scareness += (int)(rationality * scareValue);       
    }

    /// <summary>
    /// Indexes animationNames and movementSpeeds by the enum's integer value, from SittingAnimation
    /// 0 to ChasePlayer 5, so both arrays need six entries in enum order; resetting lastTime
    /// restarts the timed states.
    /// </summary>
    public void ChangeState(BehaviorStates behaviorState, bool overrideState)
    {
        if(overrideState == true || isEscaping == false)
        {
            // set new state to a given one
            currentState = behaviorState;

            currentAnimation = animationNames[(int)behaviorState];
            moveSpeed = movementSpeeds[(int)behaviorState];
            navMeshAgent.speed = moveSpeed;

            lastTime = Time.time;
        }   
    }
    void PlayAnimation(string newAnim)
    {
        animation.CrossFade(newAnim);
    }

    /// <summary>
    /// True when the agent is within 0.25 units of the nav agent's current destination.
    /// </summary>
    bool IsAtTarget()
    {
        if (Vector3.Distance(
            navMeshAgent.destination, navMeshAgent.transform.position) < 0.25f)
        {
            return true;
        }
        return false;
    }

    void ChangeNextState()
    {
        // With three default states the index runs 1, 2, 0, 1 and so on.
        if (isEscaping == false)
        {
            // increase default state, or loop to start
            if (currentDefaultState >= defaultStates.Length - 1)
                currentDefaultState = 0;
            else
                currentDefaultState++;
            
            // change state to the new default
            ChangeState(defaultStates[currentDefaultState], false);

            if (defaultStatesGoTo.Length > 0 && defaultStatesGoTo[currentDefaultState] != null)
            {
                //Behavior to run
                navAgent.targetLocation = defaultStatesGoTo[currentDefaultState];
                // The nav agent is enabled before SetDestination because the timed states switch
                // it off.
                navMeshAgent.enabled = true;
                navMeshAgent.SetDestination(defaultStatesGoTo[currentDefaultState].position);
            }
            
            lastTime = Time.time;
        }
       

    }
    void Update()
    {
        // Escape fires only on the first frame scareness reaches 100. isEscaping is set before
        // Deliberate, so every later change without the override is refused.
        if (scareness >= 100 && isEscaping == false)
        {
            isEscaping = true;
            GameManager.Instance().HunterLeave();
            Deliberate();
        }
      
        // handle what to do for every state
        switch (currentState)
        {
            // Sitting, standing and alerted each last just over one second from lastTime, then
            // ChangeNextState moves on.
            case BehaviorStates.SittingAnimation:
                {
                    //GameLogic
                    navMeshAgent.enabled = false;
                    PlayAnimation(currentAnimation);

                    // when waiting time is up, go to next state
                    if (Time.time - lastTime > 1)
                    {
                        ChangeNextState();
                    }  
                    break;
                }

            // Standing sways the NPC around its up axis by a sine of time, so the turn alternates
            // direction.
            case BehaviorStates.StandingAnimation:
                {
                    // rotate back n forwards
                    transform.RotateAround(transform.up, Mathf.Sin(Time.time) * 0.05f);
                    
          
                    //GameLogic
                    navMeshAgent.enabled = false;
                    PlayAnimation(currentAnimation);

                    // when waiting time is up, go to next state
                    if (Time.time - lastTime > 1)
                    {
                        ChangeNextState();
                    }  
                    break;
                }
            // Patrol hands the next patrol point to the Agent component each time the current
            // destination is reached. After the last point is handed out, the next frame resets
            // the index and advances the default cycle without waiting to arrive. With three
            // points, indices 0, 1 and 2 are assigned, then currentPatrol is 3 and the state
            // changes.
            case BehaviorStates.Patrol:
                {
                    // make sure the agent is enabled
                    navMeshAgent.enabled = true;
                    // play moving animation
                    PlayAnimation(currentAnimation);
                    // check if it got to the end, and loop if needed
                    if (currentPatrol >= patrolTargets.Length)
                    {
                        currentPatrol = 0;
                        ChangeNextState();
                    }
                    else if (IsAtTarget()) // place the next target here
                    {
                        navAgent.targetLocation = patrolTargets[currentPatrol];
                        currentPatrol++;
                    }
                    break;
                }
            case BehaviorStates.Alerted:
                {
                    // disable agent for this event
                    //Gamelogic
                    navMeshAgent.enabled = false;
                    PlayAnimation(currentAnimation);

                    // when waiting time is up, go to next state
                    if (Time.time - lastTime > 1)
                    {
                        ChangeNextState();
                    } 
                    break;
                }
            // Agent keeps steering toward the player's transform. A ray one unit ahead that hits
            // an object tagged Player turns the nav agent off, but it is switched back on at the
            // start of the next frame spent in this state.
            case BehaviorStates.ChasePlayer:
                {
                    //GameLogic
                    navMeshAgent.enabled = true;
                    PlayAnimation(currentAnimation);

                    // do a raycast to see if hitting the player
                    Ray myray = new Ray(transform.position, transform.forward);
                    RaycastHit MyRaycasthit;

                    if (Physics.Raycast(myray, out MyRaycasthit, 1))
                    {
                        if (MyRaycasthit.transform.tag == "Player")
                        {
                            navMeshAgent.enabled = false;
                        }
                    }
                    break;
                }
            // Leaves on arrival within 0.25 units or after 10 seconds from lastTime; while
            // escaping, ChangeNextState does nothing, so the NPC stays in this state.
            case BehaviorStates.GoToLocation:
                {
                    //Game Logic
                    navMeshAgent.enabled = true;
                    PlayAnimation(currentAnimation);

                    // check if it got to the end, or if its stuck
                    if (IsAtTarget() || (Time.time - lastTime > 10))
                        ChangeNextState();
                    
                    break;
                }
        }

        // Shows, for example, "Scared" with "42%" on the next line.
        scarenessText.text = "Scared \n" + scareness.ToString() + "%";
    }
}
