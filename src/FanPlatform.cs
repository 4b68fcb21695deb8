using UnityEngine;

/// <summary>
/// Pushes any rigidbody inside the trigger along the fan's up axis.
/// </summary>
public class FanPlatform : MonoBehaviour
{
    [Header("Fan Values")]
    public float FanStrength;
    public float MaxYSpeed;
    private Rigidbody rB;
    private Vector3 up;

    // Start is called before the first frame update
    void Start()
    {
        up = gameObject.transform.up;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // Applies force on the player to move upwards away from the platform
    void ApplyForce() 
    {
        Vector3 dir = transform.up;
        dir.Normalize();

        // Force is added on every physics step the body stays inside, so the push grows with time
        // spent there.
        rB.AddForce(dir * FanStrength);

        // Clamps total speed, not only the vertical part, so sideways speed also counts toward
        // MaxYSpeed.
        if(rB.velocity.magnitude > MaxYSpeed)
        {
            rB.velocity = Vector3.ClampMagnitude(rB.velocity, MaxYSpeed);
        }
       
    }


    private void OnTriggerStay(Collider other)
    {
        // GetComponentInParent finds a Rigidbody on a parent, so child colliders of the player
        // still count.
        if (other.GetComponentInParent<Rigidbody>())
        {
            rB = other.GetComponentInParent<Rigidbody>();
            ApplyForce();
        }
    }

    /// <summary>
    /// Enter also applies force so the push starts on the first contact step.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponentInParent<Rigidbody>())
        {
            rB = other.GetComponentInParent<Rigidbody>();
            ApplyForce();
        }
    }


}
