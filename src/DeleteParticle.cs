using UnityEngine;

/// <summary>
/// Destroys its own GameObject once DeleteTime seconds have passed.
/// </summary>
public class DeleteParticle : MonoBehaviour
{
    public float DeleteTime;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        timer += Time.deltaTime;
        if (timer > DeleteTime) 
        {
            Destroy(gameObject);
        }
    }
}
