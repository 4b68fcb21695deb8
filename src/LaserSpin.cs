using UnityEngine;

/// <summary>
/// Stores its Rigidbody and SpinSpeed for rotation.
/// </summary>
public class LaserSpin : MonoBehaviour
{
    private Rigidbody RB;

    public float SpinSpeed;
    // Start is called before the first frame update
    void Start()
    {
        RB = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
