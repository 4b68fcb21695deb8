using UnityEngine;

public class Player_AirPhysics : MonoBehaviour
{
    [Header("Air Movement Values")]
    public float Gravity;
    public float MaxFallingSpeed;

    private Rigidbody RB;

    void Start()
    {
        RB = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Applies Gravity along Y every physics step that URO.PC.isOnGround is false.
    /// </summary>
    void FixedUpdate()
    {
        if (!URO.PC.isOnGround){
            RB.AddForce(new Vector3(0, Gravity, 0));
        }
    }
}
