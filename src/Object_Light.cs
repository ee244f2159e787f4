/*
 * Light object: toggling switches the light, overloading makes it flicker, and the final overload
 * turns it off and throws its shade as a physics body. The shade's emissive strength follows the
 * light each frame.
 */
using UnityEngine;

[System.Serializable]
public class LightProperties
{
	public Light light;
	public float lightIntensity;
	public Color lightColor;
	public GameObject shade;
}

public class Object_Light : Objects {
	public LightProperties lightProperties;
	
	// Use this for initialization
	void Start () {
		lightProperties.light.color = lightProperties.lightColor;
		lightProperties.shade.renderer.material.color = lightProperties.lightColor;
	}
	
	// Update is called once per frame
	void Update () {
		if(!lightProperties.light.enabled)
		{
			lightProperties.shade.renderer.material.SetFloat("_EmmisivePower", 0);
		}
		else{
			lightProperties.shade.renderer.material.SetFloat("_EmmisivePower", lightProperties.light.intensity);
		}
	}

	protected override void ObjectToggle()
	{
		// Restores the configured intensity first, so a light changed by flicker comes back at its
		// normal level.
		lightProperties.light.intensity = lightProperties.lightIntensity;
		lightProperties.light.enabled = !lightProperties.light.enabled;
		AudioManager.Instance().PlaySound(AudioManager.SoundNames.Light);
	}
	
	protected override void ObjectOverloading(float control)
	{
		isOverloading = true;
		
		// Flickers by up to 0.2 either way, and the frequency grows with control to the fifth
		// power; for example, control 0.2 gives sin(243 t).
		float intensity = lightProperties.lightIntensity + Mathf.Sin(Time.time * Mathf.Pow(control * 15, 5)) * 0.2f;
		lightProperties.light.intensity = intensity;
		lightProperties.shade.renderer.material.SetFloat("_EmmisivePower", intensity);
	}
	
	protected override void ObjectOverload()
	{
		lightProperties.light.enabled = false;
		
		// The shade needs a Rigidbody; it is pushed up by 100, plus random positive sideways force
		// and spin.
		lightProperties.shade.rigidbody.isKinematic = false;
		lightProperties.shade.rigidbody.AddForce(new Vector3(Random.Range(0f, 50f), 100, Random.Range(0f, 50f)));
		lightProperties.shade.rigidbody.AddTorque(new Vector3(Random.Range(0f, 50f), Random.Range(0f, 50f), Random.Range(0f, 50f)));
		lightProperties.shade.rigidbody.useGravity = true;
	}
}
