using UnityEngine;

/// <summary>
/// On player entry, enables the first two music objects and disables the third.
/// </summary>
public class BI_WaterfallTrigger : MonoBehaviour
{
    public GameObject Music,MusicB, MusicC;
    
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
        if(other.gameObject.CompareTag("Player"))
        {
            
            Music.SetActive(true);
            MusicB.SetActive(true);
            MusicC.SetActive(false);
        }
    }


}
