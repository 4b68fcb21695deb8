using UnityEngine;

/// <summary>
/// Holds a pause flag for other scripts to read.
/// </summary>
public class PauseReceiver : MonoBehaviour
{
    public bool IsPaused;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
