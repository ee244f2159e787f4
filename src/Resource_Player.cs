using UnityEngine;

[System.Serializable]
public class ResourcePlayerProperties
{
	public enum enumResourceType 
	{
		/// <summary>
		/// Chooses which of the fields below a resource player is meant to use.
		/// </summary>
		Animation,
		Audio,
		ParticleEffect,
		Light
	};
	
	public enumResourceType playItemType;
	public Animation animation;
	public AudioClip audio;
	public ParticleSystem particleEffect;
}

public class Resource_Player : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void PlayResource()
	{
	
	}
}
