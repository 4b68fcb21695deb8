/*
 * Handles a melon in a timed rainbow trail, or the melon that starts one. On touch, a trail member
 * reports itself to the Collect_RainbowTrail on RainBowTrail, while a starter shows that trail and
 * starts its timer. In both cases it shows its sound and particle objects and hides itself.
 */
using UnityEngine;

public class Collect_RainbowMelon : MonoBehaviour
{
    public GameObject AudioObject, ParticleObject, self;
    public GameObject RainBowTrail;

    public bool IsInATrail;

    // Start is called before the first frame update
    void Start()
    {
        Reactivate();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Called by the trail's ActivateTimer, so a melon hidden during an earlier failed run can be
    /// collected again.
    /// </summary>
    public void Reactivate()
    {
        self.SetActive(true);
        ParticleObject.SetActive(false);
        AudioObject.SetActive(false);
    }

    public void Deactivate()
    {
        AudioObject.SetActive(false);
        ParticleObject.SetActive(false);
        self.SetActive(false);
    }

    /// <summary>
    /// Reacts to any collider entering, since there is no tag check.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (IsInATrail)
        {
            RainBowTrail.GetComponent<Collect_RainbowTrail>().AddCollectList(self);
        }
        else
        {
            RainBowTrail.SetActive(true);
            RainBowTrail.GetComponent<Collect_RainbowTrail>().ActivateTimer();
        }

        AudioObject.SetActive(true);
        ParticleObject.SetActive(true);
        self.SetActive(false);
    }
}
