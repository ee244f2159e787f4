/*
 * Holds the scene's one GameManager, assigned in Awake, and ends play by showing a win or lose
 * screen and deactivating the player.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager gameManager;
    public GameObject playerObject;
    public GameObject winScreen;
    public GameObject loseScreen;
 
    int huntersLeft = 0;
    // Use this for initialization
    void Awake()
    {
        gameManager = this;
    }

    public static GameManager Instance()
    {
        if (gameManager != null)
            return gameManager;
        else
            return null;
    }

    public void HunterLeave()
    {
        huntersLeft++;
        // Wins once the departures counted reach the number of active objects tagged AI found at
        // this moment.
        if(huntersLeft >= GameObject.FindGameObjectsWithTag("AI").Length)
        {
            WinGame();
        }
    }

    public void WinGame()
    {
        winScreen.SetActive(true);
        playerObject.SetActive(false);
    }

    public void LoseGame()
    {
        loseScreen.SetActive(true);
        playerObject.SetActive(false);
    }

    void Start()
    {
    }
    
    void Update()
    {

    }

}
