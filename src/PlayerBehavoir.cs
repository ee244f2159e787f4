/*
 * Tracks the player's hunter meter and turns interact and possess input into calls on the Objects
 * component under the main camera's centre. Update decays the meter and triggers a loss above 100.
 * It then routes input through Keyboard, which Gamepad reuses with joystick buttons. Each
 * interaction raycasts again and stores the hit object and its script in fields shared between
 * calls.
 */
using UnityEngine;

public class PlayerBehavoir : MonoBehaviour
{

    public enum enumInputType { Keyboard, Gamepad };
    public enumInputType inputType;

    public tk2dUIProgressBar hunterProgress;
    /// <summary>
    /// Raised by AgentDetection and shown on the progress bar at one hundredth of its value, so 100
    /// fills the bar.
    /// </summary>
    public float hunterAmount = 0;

    /// <summary>
    /// Hold time counted after the initial wait. Divided by the object's timeToOverload it gives
    /// the progress fraction, so 0.5 seconds against 2 gives 0.25.
    /// </summary>
    float overloadTimer = 0;
    float waitTimer = 0;
    float timeToWait = 1;

    GameObject hitGameObject = null;
    Objects hitObjectScript = null;

    // Use this for initialization
    void Start()
    {

    }

    public void AddHunterAmount(int amountToAdd)
    {
        hunterAmount += amountToAdd;
        hunterProgress.Value = hunterAmount * 0.01f;
    }
    void Update()
    {
        // Decays about 0.1 percent per frame, so 50 becomes 49.95, and the rate of decay depends
        // on frame rate.
        hunterAmount *= 0.999f;
        hunterProgress.Value = hunterAmount * 0.01f;
        if (hunterAmount > 100)
            GameManager.Instance().LoseGame();  

        switch (inputType)
        {
            case enumInputType.Keyboard:
                Keyboard(KeyCode.E, KeyCode.Q);
                break;
            case enumInputType.Gamepad:
                Gamepad();
                break;
            default:
                break;
        }
    }

    void Keyboard(KeyCode interactKey, KeyCode possessKey)
    {
        // Reset Timers for overcharge and3 cancel overload
        if (Input.GetKeyUp(interactKey))
        {
            overloadTimer = 0;
            waitTimer = 0;
            // The release also toggles the hit object, even after a long overload hold.
            GetScriptFromRaycast();
            if (hitGameObject != null && hitObjectScript != null)
            {
                hitObjectScript.OnObjectToggle(gameObject);
            }
        }
        // Wait to overload            
        else if (Input.GetKey(interactKey))
        {
            // Overloading starts only after the key has been held for timeToWait seconds, and from
            // then on a raycast runs every frame.
            waitTimer += Time.deltaTime;
            if (waitTimer >= timeToWait)
            {
                GetScriptFromRaycast();

                overloadTimer += Time.deltaTime;
                if (hitGameObject != null && hitObjectScript != null)
                {
                    hitObjectScript.OnObjectOverloading(gameObject, overloadTimer / hitObjectScript.timeToOverload());
                    // The HasObjectOverloaded check keeps OnObjectOverload from repeating while
                    // the key stays held.
                    if (overloadTimer >= hitObjectScript.timeToOverload() && hitObjectScript.HasObjectOverloaded() == false)
                    {                        
                        hitObjectScript.OnObjectOverload(gameObject);
                    }
                }
            }
        }
        // Possess object
        if (Input.GetKeyDown(possessKey) && hitGameObject != null)
        {
            // Possess needs a hit from an earlier raycast, then raycasts again for the current
            // target.
            GetScriptFromRaycast();
            if (hitGameObject != null && hitObjectScript != null)
                hitObjectScript.OnPlayerPossess(gameObject);
        }
    }

    void Gamepad()
    {
        Keyboard(KeyCode.JoystickButton0, KeyCode.JoystickButton1);
    }

    void GetScriptFromRaycast()
    {
        hitGameObject = RaycastToWorld();           
        // A miss leaves hitObjectScript from the previous hit, but callers also require
        // hitGameObject, which is null then.
        if (hitGameObject != null)
        {
            hitObjectScript = hitGameObject.GetComponent<Objects>();
        }
    }

    GameObject RaycastToWorld()
    {
        RaycastHit hit;
        Ray ray;
        ray = new Ray(
                    Camera.main.transform.position,
                    Camera.main.transform.forward);

        // Rays reach 100 units from the main camera.
        if (Physics.Raycast(ray, out hit, 100))
        {
            return hit.collider.gameObject;
        }
        else
        {
            return null;
        }
    }
}
