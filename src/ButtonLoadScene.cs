/*
 * When the attached GenericButton is released, fades a white sprite in over half a second and then
 * loads the scene named by sceneName.
 */
using UnityEngine;
using System.Collections;

public class ButtonLoadScene : MonoBehaviour {
	public tk2dSprite faderSprite;
	public string sceneName;
	
	// Use this for initialization
	void Start () {
		GetComponent<GenericButton>().releaseHandler += LoadScene;
	}
	
	void LoadScene(object sender, System.EventArgs e)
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
			// Alpha rises linearly from 0 toward 1; a quarter second in, it is 0.5.
			faderSprite.color = new Color(1, 1, 1, (Time.time - lastTime) / fadeTime);
			yield return new WaitForEndOfFrame();
		}
		
		faderSprite.gameObject.SetActive(false);
		
		Application.LoadLevel(sceneName);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
