/*
 * Hides this alert object symbolTime seconds after it is enabled; enabling also plays the Alert
 * sound, at most once every five seconds.
 */
using UnityEngine;

public class AlertSymbol : MonoBehaviour
{

    public float symbolTime;
    double lastTime = 0.0;
    double lastSoundTime = 0.0;
    // Use this for initialization
    void Awake () {
	  
	}
	
	/// <summary>
	/// Unity calls this only when the object turns from inactive to active, so SetActive(true)
	/// while the symbol is shown does not restart the timer.
	/// </summary>
	void OnEnable ()
    {
        if (Time.time - lastSoundTime > 5)
        {
            lastSoundTime = Time.time;
            AudioManager.Instance().PlaySound(AudioManager.SoundNames.Alert);
        }

        lastTime = Time.time;
	}

    void Update()
    {
        if (Time.time - lastTime > symbolTime)
        {
            gameObject.SetActive(false);
        }
    }
}
