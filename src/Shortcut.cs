/*
 * Hides ShortcutObject at Start and shows it when the player touches this object.
 */
using UnityEngine;

public class Shortcut : MonoBehaviour
{
    bool Achieved;
    public GameObject ShortcutObject;
    // Start is called before the first frame update
    void Start()
    {
        ShortcutObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision other)
    {
        Debug.Log("Hit");
        if(other.gameObject.GetComponent<Player_Controller>())
        {
            // Achieved gates only the collision path.
            if(!Achieved)
            {
                Achieved = true;
                ShortcutObject.SetActive(true);
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("HHit");
        // The trigger path checks the "Player" tag instead of the component and ignores Achieved,
        // so every entry re-activates the object.
        if (other.gameObject.CompareTag("Player"))
        {
            Debug.Log("player");
            Achieved = true;
            ShortcutObject.SetActive(true);
        }
    }
}
