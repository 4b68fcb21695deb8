/*
 * Shuttles the transform between Position1 and Position2 at movespeed units per second.
 * FixedUpdate supplies the fixed timestep as Time.deltaTime. The object heads toward Position2
 * first.
 */
using UnityEngine;

public class MovingScript : MonoBehaviour
{
    private bool FacingUp = true;
    public float MoveSpeed;
    private float movespeed;

    [Header("Newsystem")]
    public Transform Position1;
    public Transform Position2;



    // Start is called before the first frame update
    void Start()
    {
        movespeed = MoveSpeed;

        
    }

    private void FixedUpdate()
    {
        Movement();
    }



    public void Movement() 
    {
        if (!FacingUp)
        {
            transform.position = Vector3.MoveTowards(transform.position, Position1.position, movespeed* Time.deltaTime);
        }
        else if (FacingUp) 
        {
            transform.position = Vector3.MoveTowards(transform.position, Position2.position, movespeed * Time.deltaTime);
        }

        // MoveTowards lands exactly on the target without overshooting, so exact equality detects
        // arrival and flips the heading.
        if (transform.position == Position1.position )
        {
            FacingUp = true;
        }
        else if (transform.position == Position2.position) 
        {
            FacingUp = false;
        }

    }
}
