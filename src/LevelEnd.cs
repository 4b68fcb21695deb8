using UnityEngine;

/// <summary>
/// Shows the end card and freezes player control on trigger entry.
/// </summary>
public class LevelEnd : MonoBehaviour
{
    public GameObject EndCard;
    /// <summary>
    /// This field shadows the URO type, but PC is static, so URO.PC still reaches the shared
    /// player.
    /// </summary>
    public URO URO;

    public float CardLength = 5;
    float timer;
    bool begin;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (begin)
        {
            timer += Time.deltaTime;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Any collider triggers the end, not only the player.
        EndCard.SetActive(true);
        URO.PC.DoNothing = true;
        begin = true;

    }
}
