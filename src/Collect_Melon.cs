using UnityEngine;

/// <summary>
/// A melon that awards star StarID to whatever enters its trigger.
/// </summary>
public class Collect_Melon : MonoBehaviour
{
    public int StarID;

    [Header("References")]
    public GameObject AudioObject, ParticleObject, self;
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
        // There is no tag check, and the star is awarded before the melon hides itself.
        URO.HM.FoundStar(StarID);
        AudioObject.SetActive(true);
        ParticleObject.SetActive(true);
        self.SetActive(false);
    }
}
