/*
 * Drives a two-ended rigidbody from player input: the vertical axis tilts and rolls it, and two
 * keys lift either end. FixedUpdate applies a steering torque when exactly one end is grounded,
 * plus a sideways rolling force that is weaker in the air, and it fires a throttled roll event.
 * Update reads the key presses and fires the jump event.
 */
using UnityEngine;
using UnityEngine.Events;

public class CigaretteMovement : MonoBehaviour
{
    public CigarettePart leftPart;
    public CigarettePart rightPart;
    private Rigidbody rbody;
    private float lastRollFiredGameTime;

    public KeyCode leftJumpBtn = KeyCode.A;
    public KeyCode rightJumpBtn = KeyCode.D;
    public float moveMultiplier = 20f;
    public float airMoveMultiplier = 5f;
    public float jumpMultiplier = 1f;
    public float rotationMultiplier = 1f;
    public Vector3 steerAxis = new Vector3(0, 0, 1);

    public float rollEventFrequency = .5f;
    
    public UnityEvent jumpEvent;
    public UnityEvent rollEvent;

    // Start is called before the first frame update
    void Start()
    {
        rbody = GetComponent<Rigidbody>();
    }

    // Called once per physics loop
    private void FixedUpdate()
    {
        float tilt = Input.GetAxis("Vertical");

        // XOR: torque is applied only while exactly one end touches ground, and its sign flips
        // with which end is grounded.
        if (leftPart.IsTouchingGround() ^ rightPart.IsTouchingGround())
        {
            Vector3 rotationDir = steerAxis * (rotationMultiplier * tilt);
            
            if (rightPart.IsTouchingGround())
            {
                rotationDir *= -1;
            }
            
            rbody.AddRelativeTorque(rotationDir);
        }

        Vector3 moveDir = leftPart.transform.position - rightPart.transform.position;
        // Crossing the body axis with up gives a horizontal sideways direction, e.g. ends along +x
        // give +z.
        moveDir = Vector3.Cross(moveDir.normalized, Vector3.up);
        Vector3 cachedMoveDir = moveDir.normalized;
        if (leftPart.IsTouchingGround() || rightPart.IsTouchingGround())
        {
            rbody.AddForce(cachedMoveDir * (tilt * moveMultiplier));
            
            if (Mathf.Abs(tilt) >= .01f)
            {
                float currGameTime = Time.time;
                // rollEventFrequency is a minimum interval in seconds, e.g. 0.5 allows at most two
                // events per second.
                if (currGameTime - lastRollFiredGameTime >= rollEventFrequency)
                {
                    rollEvent.Invoke();
                    lastRollFiredGameTime = currGameTime;
                }
            }
        }
        else
        {
            rbody.AddForce(cachedMoveDir * (tilt * airMoveMultiplier));
        }
    }

    private void Update()
    {
        // GetKeyDown is true only in the frame the key goes down, so it is read here rather than
        // in FixedUpdate.
        bool rightJump = Input.GetKeyDown(rightJumpBtn) && rightPart.IsTouchingGround();
        bool leftJump = Input.GetKeyDown(leftJumpBtn) && leftPart.IsTouchingGround();
        if (rightJump)
        {
            // An impulse at one end lifts that end and also spins the body.
            rbody.AddForceAtPosition(Vector3.up * jumpMultiplier, rightPart.transform.position, ForceMode.Impulse);
        }

        if (leftJump)
        {
            rbody.AddForceAtPosition(Vector3.up * jumpMultiplier, leftPart.transform.position, ForceMode.Impulse);
        }

        // Only one event fires even when both ends jump in the same frame.
        if (leftJump || rightJump)
        {
            jumpEvent.Invoke();
        }
    }
}
