using UnityEngine;

/// <summary>
/// Enables Obj once more than SpawnTime seconds have passed.
/// </summary>
public class DelayStart : MonoBehaviour
{
    private float timer;
    public float SpawnTime;
    public GameObject Obj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
        timer += Time.deltaTime;
        if (timer > SpawnTime) 
        {
            Obj.SetActive(true);
        }
    }
}
