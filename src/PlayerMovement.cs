using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    // Character Controller like, but for rigidbody
    public Camera playerCam;
    public Transform playerObject;
    public Vector3 playerGravity;
    public float walkSpeed;
    public float runSpeed;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void LateUpdate()
    {
        Vector3 vertMovement = playerObject.transform.forward;
        Vector3 horMovement = playerObject.transform.right;

        Vector3 gravityChecked = Vector3.zero;
        Vector3 fallVelocity = Vector3.zero;


        // Check for ground
        Ray downRay = new Ray(playerObject.transform.position, new Vector3(0, -1, 0));
        RaycastHit hitDown;
        // Ground counts only within one unit straight down; otherwise playerGravity is added this
        // frame.
        if (Physics.Raycast(downRay, out hitDown, 1))
        {
            Debug.DrawRay(downRay.origin, downRay.direction, Color.green);
            Debug.DrawLine(hitDown.point, hitDown.point + hitDown.normal, Color.yellow);

            // Calculate ground angle and change direction based on angle
            if (hitDown.normal.y > 0.8f && hitDown.normal.y > -0.8f)
            {
                // Crossing right with the normal gives forward along the slope, and crossing
                // -forward with it gives right. On flat ground these are the plain forward and
                // right.
                vertMovement = Vector3.Cross(playerObject.transform.right, hitDown.normal);
                horMovement = Vector3.Cross(-playerObject.transform.forward, hitDown.normal);
            }
        }
        else
        {
            Debug.DrawRay(downRay.origin, downRay.direction, Color.red);
            gravityChecked += playerGravity;
            fallVelocity.y = playerObject.rigidbody.velocity.y;
        }

        
        // Velocity from input; check if input will change velocity to slope changes and general velocity changes.
        // Then channge the velocity based on gravity
        playerObject.rigidbody.velocity = vertMovement * Input.GetAxis("Vertical") * walkSpeed;
        playerObject.rigidbody.velocity += horMovement * Input.GetAxis("Horizontal") * walkSpeed;
        // Velocity is rebuilt from input every frame; only the fall speed carries over, while there
        // is no ground below, so gravity builds up.
        playerObject.rigidbody.velocity += fallVelocity + gravityChecked * Time.deltaTime;
    }
}
