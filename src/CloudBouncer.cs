using UnityEngine;

/// <summary>
/// Spawns a particle effect and plays a sound each time something collides.
/// </summary>
public class CloudBouncer : MonoBehaviour
{
    public Transform SpawnPoint;
    public GameObject ParticleObject;
    public GameObject AudioObject;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        // The particle is parented to SpawnPoint, so it moves with that transform.
        Instantiate(ParticleObject, SpawnPoint);
        AudioObject.GetComponent<AudioSource>().Play();
    }
}
