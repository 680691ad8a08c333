/*
 * Moves a CharacterController each frame along raw input relative to the object's facing, at the
 * fast speed while Left Shift is held. Vertical speed carries across frames: a jump sets it only
 * when grounded, and handleGravity, run after each move, holds it at -1 on the ground or pulls it
 * down in the air.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour
{
    public CharacterController controller;

    public float slowSpeed = 5f;
    public float fastSpeed = 10f;
    public float turnSmoothTime = 200f;

    private float gravity = -12f;
    private float groundedGravity = -1f;
    private float speed;
    public float jumpSpeed;
    private float ySpeed;
    private float gradualGravity;

    void Start()
    {
        gradualGravity = 0f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.LeftShift))
        {
            speed = fastSpeed;
        }
        else
        {
            speed = slowSpeed;
        }

        float x = Input.GetAxisRaw("Horizontal");
        float z = Input.GetAxisRaw("Vertical");

        Vector3 move = transform.forward * z + transform.right * x;
        move = move.normalized;

        if (controller.isGrounded && Input.GetButtonDown("Jump"))
        {
            ySpeed = jumpSpeed;
        }

        Vector3 velocity = new Vector3(0, ySpeed, 0);

        if (move.magnitude >=0.1f)
        {
            velocity.x = move.x * speed;
            velocity.z = move.z * speed;
        }  

        controller.Move(velocity * Time.deltaTime);
        handleGravity();
    }

    private void handleGravity()
    {
        // Extra pull grows by -2 per second airborne and is clamped at -4, so after two seconds in
        // the air ySpeed falls by 16 per second.
        gradualGravity += -2f * Time.deltaTime;
        gradualGravity = Mathf.Clamp(gradualGravity, -4f, 0f);
        if (controller.isGrounded)
        {
            ySpeed = groundedGravity;
            gradualGravity = 0f;
        }
        else
        {
            ySpeed += (gravity + gradualGravity) * Time.deltaTime;
        }
    }

}
