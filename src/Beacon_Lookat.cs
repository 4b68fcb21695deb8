using UnityEngine;

/// <summary>
/// Keeps this object facing the assigned camera every frame.
/// </summary>
public class Beacon_Lookat : MonoBehaviour
{
    public GameObject Camera;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(Camera.transform);
    }
}
