/*
 * Base class for interactive objects. Its public entry points check the instigator's tag and
 * inspector flags, may scare nearby AI, and then call protected virtual hooks that subclasses
 * override. CheckForAi rebuilds the inRangeAi list, which the scare logic, the toggle path and the
 * gizmos share. Once an overload completes, hasOverloaded blocks further toggles.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TriggeredObject
{
	public bool canScareAi;
	public float scareRadius;
	public bool canAiTigger;
	public bool showDebug;
}

[System.Serializable]
public class OverloadProperties
{
	public bool canOverload;
	public float scareValue;
	public float timeToOverload = 3.0f;
}

[System.Serializable]
public class ToggleProperties
{
	public bool canToggle;
	public float scareValue;
}

[System.Serializable]
public class PossessProperties
{
	public bool canPossess;
}

public class Objects : MonoBehaviour {
	public TriggeredObject objectProperties;
	public OverloadProperties overloadProperies;
	public ToggleProperties toggleProperties;
	public PossessProperties possessProperties;
	protected bool isOverloading;
	protected bool hasOverloaded; 
	
	protected List<GameObject> inRangeAi = new List<GameObject>();
	
	void OnDrawGizmosSelected()
	{
		Color col = Color.grey;
		
		// Yellow marks AI found by the most recent CheckForAi call.
		if(inRangeAi.Count > 0)
		{
			col = Color.yellow;
		}
		
		Gizmos.color = col;
		Gizmos.DrawWireSphere(transform.position, objectProperties.scareRadius);
	}
	
	void OnDrawGizmos()
	{
		Color col = Color.grey;
		
		if(objectProperties.showDebug)
		{
			if(inRangeAi.Count > 0)
			{
				col = Color.yellow;
			}
			
			Gizmos.color = col;
			Gizmos.DrawWireSphere(transform.position, objectProperties.scareRadius);
		}
	}
	
	public void OnObjectToggle(GameObject instigator)
	{
		// Because && binds tighter than ||, players can toggle until the object overloads. AI can
		// toggle only when canAiTigger is set and the object has not overloaded.
		if(instigator.tag == "Player" && !hasOverloaded || instigator.tag == "AI" && objectProperties.canAiTigger && !hasOverloaded)
		{
			if(objectProperties.canScareAi)
			{
				ScareAi(toggleProperties.scareValue);
				
				CheckForAi();
				
				for(int i = 0; i < inRangeAi.Count; i++)
				{					
					// Each AI in range is switched to GoToLocation. Those not escaping are also
					// sent to this object by NavMeshAgent, so each needs AgentBehaviors, Agent and
					// NavMeshAgent components.
					inRangeAi[i].GetComponent<AgentBehaviors>().ChangeState(AgentBehaviors.BehaviorStates.GoToLocation, false);
					
					if(!inRangeAi[i].GetComponent<AgentBehaviors>().isEscaping)
					{
						inRangeAi[i].GetComponent<Agent>().targetLocation = transform;
						inRangeAi[i].GetComponent<NavMeshAgent>().enabled = true;
						inRangeAi[i].GetComponent<NavMeshAgent>().SetDestination(transform.position);
					}
				}
			}
			
			ObjectToggle();
		}
	}
	
	public void OnObjectOverloading(GameObject instigator, float control)
	{
		if(instigator.tag == "Player" && overloadProperies.canOverload)
		{
			ObjectOverloading(control);
		}
	}
	
	public void OnObjectOverload(GameObject instigator)
	{
		if(instigator.tag == "Player" && overloadProperies.canOverload)
		{
			if(objectProperties.canScareAi)
			{
				ScareAi(overloadProperies.scareValue);
			}
			
			ObjectOverload();
			// Set after the hook, so OnObjectToggle refuses from here on; this method does not
			// check the flag itself.
			hasOverloaded = true;
		}
	}
	
	public void OnPlayerPossess(GameObject instigator)
	{
		if(instigator.tag == "Player" && possessProperties.canPossess)
		{
			print("Possess Object");
		}
	}
	
	
	protected void CheckForAi()
	{
		// The list is rebuilt from scratch on each call. Only AI-tagged objects strictly closer
		// than scareRadius are kept, so one exactly on the radius is left out.
		inRangeAi.Clear();
		GameObject[] possibleAis = GameObject.FindGameObjectsWithTag("AI");
		for(int i = 0; i < possibleAis.Length; i++)
		{	
			float distanceToAi = Vector3.Distance(transform.position, possibleAis[i].transform.position);
			
			if(distanceToAi < objectProperties.scareRadius)
			{
				if(!inRangeAi.Contains(possibleAis[i]))
				{
					inRangeAi.Add(possibleAis[i]);
				}
			}
			else if (distanceToAi > objectProperties.scareRadius)
			{
				inRangeAi.Remove(possibleAis[i]);
			}
		}
	}
	
	protected void ScareAi(float amount)
	{
		CheckForAi();
		for(int i = 0; i < inRangeAi.Count; i++)
		{
			// The amount is truncated to an int, so 2.9 sends 2; AI without a ScareAI handler
			// ignore the message.
			inRangeAi[i].SendMessage("ScareAI", (int)amount, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public bool HasObjectOverloaded()
	{
		return hasOverloaded;
	}
	
	public float timeToOverload()
	{
		return overloadProperies.timeToOverload;
	}
	
	//Override this with custom object effects
	protected virtual void ObjectToggle()
	{
		print("ObjectAction: Override me please!");
	}
	
	//Override this with custom object effects
	protected virtual void ObjectOverloading(float control)
	{
		print("ObjectOverloading: Override me please!");
	}
	
	//Override this with custom object effects
	protected virtual void ObjectOverload()
	{
		print("ObjectOverload: Override me please!");
	}
	
}
