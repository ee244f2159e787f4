/*
 * Radio object that plays its clip from Start, mutes or unmutes on toggle, wobbles its pitch while
 * overloading, and on overload falls silent and is knocked over by physics.
 */
using UnityEngine;

[System.Serializable]
public class RadioProperties
{
	public AudioClip audio;
}

public class Object_Radio : Objects {
	public RadioProperties radioProperties;
	private AudioSource speaker;
	private bool isPlaying;
	
	// Use this for initialization
	void Start () {
		speaker = GetComponent<AudioSource>();
		speaker.clip = radioProperties.audio;
		speaker.Play();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	protected override void ObjectToggle()
	{
		// Clears any pitch wobble left from overloading.
		speaker.pitch = 1;
		speaker.mute = !speaker.mute;
	}
	
	protected override void ObjectOverloading(float control)
	{
		// Pitch stays between 0.8 and 1.2; control 2 gives sin(4t).
		speaker.pitch = 1 + Mathf.Sin(Time.time * Mathf.Pow(control, 2)) * 0.2f;
	}
	
	protected override void ObjectOverload()
	{
		speaker.mute = true;
		
		rigidbody.isKinematic = false;
		rigidbody.AddForce(new Vector3(Random.Range(0f, 50f), 100, Random.Range(0f, 50f)));
		rigidbody.AddTorque(new Vector3(Random.Range(0f, 50f), Random.Range(0f, 50f), Random.Range(0f, 50f)));
	}
}
