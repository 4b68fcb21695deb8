using UnityEngine;

/// <summary>
/// A checkpoint trigger. CheckpointIDNo is 1-based and is converted to an array index by the
/// manager.
/// </summary>
public class CheckpointID : MonoBehaviour
{
    public int CheckpointIDNo;
    public SpriteRenderer FlagSprite;
    public GameObject Part;
    public Transform PartTransform;
    public AudioSource Sound;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Checkpoint!");
            // Passes the 1-based number; the manager subtracts one.
            URO.CM.UpdateIDs(CheckpointIDNo);

            // Particles are parented under PartTransform and not cleaned up here.
            Instantiate(Part, PartTransform);
            Sound.Play();
        }
    }
}
