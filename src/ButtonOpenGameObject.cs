/*
 * When the attached GenericButton is released, fades a white sprite in and back out over half a
 * second each, then shows or toggles the target object and can hide a chosen object of its own.
 */
using UnityEngine;
using System.Collections;

public class ButtonOpenGameObject : MonoBehaviour {
	public tk2dSprite faderSprite;
	public GameObject gameObjectToOpen;
	public bool shouldToogle;
	public bool shouldCloseSelf;
	public GameObject ownObjectToClose;
	
	// Use this for initialization
	void Start () {
		GetComponent<GenericButton>().releaseHandler += OpenObject;
	}
	
	void OpenObject(object sender, System.EventArgs e)
	{
		StartCoroutine(FadeTransition());
	}
	
	IEnumerator FadeTransition()
	{
		faderSprite.gameObject.SetActive(true);
		
		float fadeTime = 0.5f;
		float lastTime = Time.time;
		while(Time.time - lastTime < fadeTime)
		{
			faderSprite.color = new Color(1, 1, 1, (Time.time - lastTime) / fadeTime);
			yield return new WaitForEndOfFrame();
		}
		
		// Restarting the clock gives the fade-out its own half second, with alpha falling from 1
		// toward 0.
		lastTime = Time.time;
		while(Time.time - lastTime < fadeTime)
		{
			faderSprite.color = new Color(1, 1, 1, 1 - (Time.time - lastTime) / fadeTime);
			yield return new WaitForEndOfFrame();
		}
		
		// Toggling flips the target's own active flag; otherwise the target is switched on.
		if(shouldToogle)
		{
			gameObjectToOpen.SetActive(!gameObjectToOpen.activeSelf);
		}
		else{
			gameObjectToOpen.SetActive(true);
		}
		
		faderSprite.gameObject.SetActive(false);
		
		if(shouldCloseSelf)
		{
			ownObjectToClose.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
