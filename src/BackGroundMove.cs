/*
 * Scrolls the object down each physics step while GameState.backGround is set.
 */
using UnityEngine;

public class BackGroundMove : MonoBehaviour
{
	Vector3 velocity = Vector3.zero;
    private float forwardSpeed = -5f;
    private float maxSpeed = 1f;

	void Start () {	
    }
	
	void FixedUpdate()
    {
        if (GameState.backGround )
        {			
            velocity.y = forwardSpeed;            
            // The -5 step is clamped to maxSpeed, so the object actually moves 1 unit per second.
            velocity = Vector3.ClampMagnitude(velocity, maxSpeed);
            transform.position += velocity * Time.deltaTime;
        }
        else
            velocity.y = 0f;       
    }
}
