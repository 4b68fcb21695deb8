/*
 * Flies its object toward the scene object named "StarPosition" after a delay, then destroys it on
 * arrival. Start finds the target and waits WaitTime seconds in a coroutine. Only after that wait
 * does each FixedUpdate step move the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BI_StarFling : MonoBehaviour
{
    public float MoveSpeed = 15;
    public float WaitTime = 6;
    float movespeed;

    [Header("Newsystem")]
    public Transform Position;
    bool BeginGo;

    // Start is called before the first frame update
    void Start()
    {
        FindPosition();
        movespeed = MoveSpeed;
        StartCoroutine(WaitForStar());
    }

    private void FixedUpdate()
    {
        Movement();
    }

    public void Movement()
    {
        if (BeginGo)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step. With MoveSpeed 15 and a
            // 0.02 s step, the object advances 0.3 units per step.
            transform.position = Vector3.MoveTowards(transform.position, Position.position, movespeed * Time.deltaTime);
        }

        // MoveTowards never overshoots and returns the target exactly once it is within one step,
        // so this equality holds on arrival.
        if (transform.position == Position.position)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator WaitForStar()
    {
        yield return new WaitForSeconds(WaitTime);
        BeginGo = true;

    }

    public void FindPosition()
    {
        Position = GameObject.Find("StarPosition").transform;

    }
}
