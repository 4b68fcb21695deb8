/*
 * Fades the HUD prompts in when the player idles or presses the Controls or ListA key, and fades
 * them out when movement input starts. HUDstate works as a one-frame request: each Update the
 * checks may set it to 0 or 2, then HUDswitch fires the matching fade and resets it to 1.
 */
using UnityEngine;

public class HUD_Fade : MonoBehaviour
{
    public HUDManager HM;
    public Player_Input PI;

    bool Hudoff = true;
    bool Hudon;
    public float AlphaIn = 1;
    public float AlphaOut = 0.4f;
    public int HUDstate = 1;

    //state 0 off, state 1 idle, state 2 on

    public float IdleLimit = 0;
    float idleTimer = 0;


    bool startTimer;
    public bool HUDon;
    // Start is called before the first frame update
    void Start()
    {
        FadeOutHud();
        
    }

    // Update is called once per frame
    void Update()
    {
        CheckifPlayerIdle();
        CheckPlayerInput();

        // Idle time builds only while PI reports no movement and no fade is pending.
        if (HUDstate == 1 && !PI.isMoving)
        {
            IdleCounter();
        }

        HUDswitch();

    }

    void CheckifPlayerIdle()
    {
        //Detect move input
        if (PI.isMovingDown == true)
        {
            idleTimer = 0;
            HUDstate = 0;
        }
        else
        {
            if (PI.isMoving == false)
            {
                HUDstate = 1;
            }
        }
    }

    void IdleCounter()
    {

        // Once the timer passes IdleLimit, it resets and a fade-in is requested. Idling therefore
        // re-sends the fade-in trigger about every IdleLimit seconds; with IdleLimit 0, it is sent
        // every other frame.
        if (idleTimer <= IdleLimit)
        {
            idleTimer += Time.deltaTime;
        }
        else if (idleTimer > IdleLimit)
        {
            idleTimer = 0;
            HUDstate = 2;
        }
    }

    void CheckPlayerInput()
    {
        // A press here overrides the state set by CheckifPlayerIdle in the same frame, and
        // HUDswitch acts on it before the frame ends.
        if (Input.GetKeyDown(PI.Controls) || Input.GetKeyDown(PI.ListA))
        {
            HUDstate = 2;
        }
    }

    void HUDswitch()
    {
        //HUDon off
        if (HUDstate == 2)
        {
            FadeInHud();
            HUDstate = 1;
        }

        if (HUDstate == 0)
        {
            FadeOutHud();
            HUDstate = 1;
        }
    }

    public void FadeInHud()
    {
        Debug.Log("Hudon" + HUDstate);
        HM.FadeHUDIn(AlphaIn);

        HUDon = true;
        
    }

    public void FadeOutHud()
    {
        Debug.Log("Hudon" + HUDstate);
        HM.FadeHUDOut(AlphaOut);
        HUDon = false;
        
    }
}
