using UnityEngine;

/// <summary>
/// Removes itself when anything enters its trigger, not only the player.
/// </summary>
public class Collect_Candy : MonoBehaviour
{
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
        Destroy(gameObject);
    }
}
