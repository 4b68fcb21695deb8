using UnityEngine;

/// <summary>
/// Patrols back and forth, reversing direction every Frequency seconds.
/// </summary>
public class Enemy_Grounder : MonoBehaviour
{

    public float Speed;
    //For how long does it move in one direction before turning around
    public float Frequency;
    float timer;
    bool direction; //true Forward false backwards
    Rigidbody RB;

    // Start is called before the first frame update
    void Start()
    {
        RB = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // The frame that reaches Frequency only flips direction and does not move, leaving the
        // previous velocity in place.
        if (timer < Frequency)
        {
            if (direction)
            {
                
                MoveForward();
            
            }
            else
            {
                MoveBackward();
            }

        }
        else 
        {
            ChangeDirection();
        }

    }


    void MoveForward()
    {
        Vector3 forward = gameObject.transform.forward;
        forward = forward.normalized;

        // Horizontal speed is set directly while vertical velocity is kept, so gravity still
        // applies.
        RB.velocity = new Vector3(forward.x * Speed, RB.velocity.y, forward.z * Speed);       
    }

    void MoveBackward()
    {
        // Backward movement is the same as forward along the negated facing.
        Vector3 forward = -gameObject.transform.forward;
        forward = forward.normalized;

        RB.velocity = new Vector3(forward.x * Speed, RB.velocity.y, forward.z * Speed);
    }

    /// <summary>
    /// Flips direction and restarts the interval timer.
    /// </summary>
    void ChangeDirection()
    {
        if (direction)
            {
                direction = false;
                
            }
            else
            {
                direction = true;
            }

        timer = 0;
    }
}
