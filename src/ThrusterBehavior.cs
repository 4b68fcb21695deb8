/*
 * Loops a timed cycle on scaled time. The warning shows from IgnitionWarning to IgnitionStart, and
 * the flame from IgnitionStart to IgnitionEnd. The timer wraps to zero at CycleTimer. With the
 * defaults 5/7/10/10, the warning shows at 5–7 s and the flame at 7–10 s.
 */
using UnityEngine;

public class ThrusterBehavior : MonoBehaviour
{
    private float timer;

    [Header("Time Thresholds")]
    public float CycleTimer = 10;
    public float Delay = 5;
    public float IgnitionWarning = 5;
    public float IgnitionStart = 7;
    public float IgnitionEnd = 10;
    [Header("Asset References")]
    public GameObject ThrusterFlame;
    public GameObject Part_Warning;
    public GameObject Audio_IgnitionWarning;
    public GameObject Audio_Ignition;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if(timer >= IgnitionWarning && timer < IgnitionStart)
        {
            Part_Warning.SetActive(true);
        }

        if(timer >= IgnitionStart && timer < IgnitionEnd)
        {
            Part_Warning.SetActive(false);
            ThrusterFlame.SetActive(true);
        }

        if(timer >= IgnitionEnd)
        {
            ThrusterFlame.SetActive(false);
        }

        // The reset runs after the checks, so the wrapping frame still switches the flame off. Any
        // time past CycleTimer is dropped.
        if(timer >= CycleTimer)
        {
            timer = 0;
        }

    }
}
