/*
 * Pushes a rigidbody along its parent's forward axis on each physics step and reverses when it
 * enters a trigger holding a MovingTag. Touching the player sends the player back to the last
 * checkpoint. Speed is held by capping the velocity at MoveSpeed after the force is applied.
 */
using UnityEngine;

public class Enemy_Mover : MonoBehaviour
{
    public Transform Orientation;
    public float MoveSpeed, WaitTime;

    float movespeed;
    Rigidbody RB;
    Vector3 Mdir;
    float moveVel;
    bool sensor =true, FacingUp = true;
    // Start is called before the first frame update
    void Start()
    {
        RB = GetComponent<Rigidbody>();
        movespeed = MoveSpeed;
        Orientation = transform.parent;

    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        Patrol();
    }

    public void Patrol()
    {
        if (!FacingUp)
        {
            // Both branches add the same vector. The actual direction comes only from the sign of
            // movespeed, which TurnAround flips.
            Mdir += Orientation.forward;
        }
        else
        {
            Mdir += Orientation.forward;
        }

        // Mdir accumulates every step, but normalizing keeps it at unit length, leaning toward the
        // parent's latest forward direction.
        Mdir = Mdir.normalized;
        RB.AddForce(Mdir * movespeed);
        // Vertical velocity is zeroed on every step, so the body does not rise or fall while
        // patrolling.
        RB.velocity = new Vector3(RB.velocity.x, 0, RB.velocity.z);

        if (RB.velocity.magnitude > MoveSpeed)
        {
            // The cap uses the positive MoveSpeed field, so it limits speed in either direction.
            RB.velocity = Vector3.ClampMagnitude(RB.velocity, MoveSpeed);
        }
    }

    public void TurnAround()
    {
        if (FacingUp)
        {
            FacingUp = !FacingUp;
        }
        else
        {
            FacingUp = true;
        }
        // With MoveSpeed 15 this alternates between 15 and -15, so the force pushes backward on
        // every other turn.
        movespeed *= -1;
    }

    private void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.GetComponent<MovingTag>())
        {
      
            TurnAround();

        }

        if (col.gameObject.tag == "Player")
        {
            URO.CM.RespawnPlayer();
        }

        

    }
}
