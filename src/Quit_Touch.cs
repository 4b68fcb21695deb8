using UnityEngine;

/// <summary>
/// Both collision callbacks are empty, so touching this object has no effect.
/// </summary>
public class Quit_Touch : MonoBehaviour
{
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
      
    }

    private void OnTriggerEnter(Collider collision)
    {
      

    }

}
