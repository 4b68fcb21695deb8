/*
 * Drives a Rigidbody platform vertically by overwriting its y velocity every frame. Whenever it
 * enters a trigger carrying MovingTag, it reverses. Start always replaces Orientation with the
 * parent transform. The sign of movespeed, which TurnAround flips, sets the direction. For
 * example, with the parent's up at (0,1,0) and MoveSpeed 3, moveVel is 3, and after one turn it is
 * -3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovingPlatform : MonoBehaviour

{
    private Rigidbody RB;
    public Transform Orientation;
    public float MoveSpeed;
    private float movespeed;
    private Vector3 Mdir;
    private bool sensor = true;
    public float WaitTime;
    private bool FacingUp = true;
    private float moveVel;

    // Start is called before the first frame update
    void Start()
    {
        RB = GetComponent<Rigidbody>();
        movespeed = MoveSpeed;
        Orientation = transform.parent;

    }

    // Update is called once per frame
    void Update()
    {
        Patrol();
        

    }

    public void Patrol()
    {
        // Both branches compute the same value; only movespeed's sign changes direction. A tilted
        // up of (0.6,0.8,0) with speed 3 gives 2.4.
        if (!FacingUp) 
        {
            Mdir = Orientation.up;
            moveVel = Mdir.y * movespeed;
        }

        else 
        {
            Mdir = Orientation.up;
            moveVel = Mdir.y * movespeed;
        }

        //Movement
        RB.velocity = new Vector3(RB.velocity.x, moveVel, RB.velocity.z);

        

        //Cap velocity
        if (RB.velocity.magnitude > MoveSpeed)
        {
            // The clamp covers the full vector, so existing x/z velocity also scales down. For
            // example, (4,2.4,0) has magnitude about 4.66, which exceeds 3, so it is scaled to
            // length 3.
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
            movespeed *= -1;
    }



    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.GetComponent<MovingTag>()) 
        {
            TurnAround();
        }
    }

    IEnumerator SwitchDirections() 
    {
        sensor = false;
        TurnAround();
        yield return new WaitForSeconds(WaitTime);
        sensor = true;
    }
}
