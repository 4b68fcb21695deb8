using UnityEngine;

/// <summary>
/// After contact, gravity is switched on once timer reaches WarningTime.
/// </summary>
public class CrumblePlatform : MonoBehaviour
{
    private bool Begin;
    public float WarningTime;
    private float timer;
    private Rigidbody RB;
    // Start is called before the first frame update
    void Start()
    {
        RB = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Crumble();
    }

    private void Crumble()
    {
        if (Begin)
        {
            timer += Time.deltaTime;
            if (timer >= WarningTime)
            {
                // Gravity only takes effect if the Rigidbody is not kinematic.
                RB.useGravity = true;
            }
        }
    
    }

    private void OnCollisionEnter(Collision collision)
    {
        Begin = true;
    }
}
