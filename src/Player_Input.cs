/*
 * Holds the key bindings and per-frame input flags for the player, and in each Update drives the
 * jump, the HUD toggles, the animation parameters and a cheat key. Jumps are sent to
 * Player_Controller.Jump from Update. MovementStatCheck is called by the controller during its
 * physics step to refresh isMoving. Animator parameters are written through PC.Anim_Player, and
 * the HUD and star data are reached through URO.HM and URO.DM.
 */
using UnityEngine;

public class Player_Input : MonoBehaviour
{
    private Player_Controller PC;
    
    public KeyCode JumpKey = KeyCode.Space;
    public KeyCode JumpKey2 = KeyCode.N;
    public KeyCode JumpKey3 = KeyCode.V;
    public KeyCode JumpKey4 = KeyCode.B;

    public KeyCode ForwardKey = KeyCode.W;
    public KeyCode LeftKey = KeyCode.A;
    public KeyCode RightKey = KeyCode.D;
    public KeyCode BackKey = KeyCode.S;

    public KeyCode RotateL = KeyCode.LeftArrow;
    public KeyCode RotateR = KeyCode.RightArrow;
    public KeyCode RotateU = KeyCode.UpArrow;
    public KeyCode RotateD = KeyCode.DownArrow;

    public KeyCode Menu = KeyCode.Escape;

    public KeyCode RunA = KeyCode.LeftShift;
    public KeyCode RunB = KeyCode.LeftControl;

    public KeyCode ListA = KeyCode.X;
    public KeyCode ListB = KeyCode.Tab;

    public KeyCode Controls = KeyCode.C;

    public bool isMoving;
    public bool isMovingDown;
    public bool isInAir;
    public bool isRunning;
    public bool isRunningDown;
    public bool isPressingButtons;
    public bool isHUDPromptDown;

    public GameObject SprintPart;


    void Start()
    {
        // Update uses PC, so Player_Controller must be on the same GameObject.
        PC = GetComponent<Player_Controller>();

    }

    void Update()
    {
    
        // Any of the four jump keys calls Jump on the frame it is pressed; Jump itself applies the
        // jump-count limit.
        if (Input.GetKeyDown(JumpKey) || (Input.GetKeyDown(JumpKey2)) || (Input.GetKeyDown(JumpKey4)) || (Input.GetKeyDown(JumpKey3))){
            PC.Jump();
        }



        HUDInput();

        AnimStateChecks();

        AnimationTriggers();

        buttonpress();
        
        Cheats();
        

    }

    public void MovementStatCheck(){
        // isMoving is true while any of the four movement keys is held.
        if ((Input.GetKey(ForwardKey)) || (Input.GetKey(LeftKey)) || (Input.GetKey(RightKey)) || (Input.GetKey(BackKey))){
            isMoving = true;
        }
        else{
            isMoving = false;
        }
    }

    public void AnimStateChecks(){
        // Either run key counts as running; only RunA spawns the sprint effect.
        if (Input.GetKey(RunA)){
            isRunning = true;
        }
        else if (Input.GetKey(RunB)){
            isRunning = true;
        }
        else{
            isRunning = false;
        }

        if (Input.GetKeyDown(RunA)){
            var obj = Instantiate(SprintPart, PC.transform);
            // Rotated by the model's yaw so the effect faces the way the player is turned.
            obj.transform.Rotate(0, PC.PlayerModelTransform.rotation.eulerAngles.y, 0);
        }
        
    }

    public void buttonpress(){
        // These flags are true only on the frame a listed key goes down, and isMoving is refreshed
        // on that frame too.
        if(Input.GetKeyDown(ForwardKey) || Input.GetKeyDown(LeftKey) || Input.GetKeyDown(RightKey) || Input.GetKeyDown(BackKey) || Input.GetKeyDown(JumpKey) || Input.GetKeyDown(RunA)){
            isPressingButtons = true;
            isMovingDown = true;
            MovementStatCheck();
        }
        else{
            isPressingButtons = false;
            isMovingDown = false;
        }


    }


    public void AnimationTriggers(){

        if(isRunning){
            PC.Anim_Player.SetBool("IsRunning", true);
        }
        else{
            PC.Anim_Player.SetBool("IsRunning", false);
        }

        if(isMoving){
            // IsMoving f is a float parameter driven only as 0 or 1.
            PC.Anim_Player.SetFloat("IsMoving f", 1);
        }
        else{
            PC.Anim_Player.SetFloat("IsMoving f", 0);
        }

    }

    public void HUDInput(){
        if(Input.GetKeyDown(Controls)){
            isHUDPromptDown = true;
            // If the help panel is hidden it is activated and faded in; otherwise only the
            // fade-out trigger is set.
            if(!URO.HM.ExtraHelp.activeSelf){
                URO.HM.ExtraHelp.SetActive(true);
                URO.HM.Help_Anim.SetTrigger("Fade In");
            }
            else{
                URO.HM.Help_Anim.SetTrigger("Fade Out");
            }
        }
        else{
            isHUDPromptDown = false;
        }
        
        if(Input.GetKeyDown(ListA) || Input.GetKeyDown(ListB))
        {
            isHUDPromptDown = true;

            if (!URO.HM.StarList.activeSelf){
                URO.HM.StarList.SetActive(true);
                URO.HM.StarList_Anim.SetTrigger("Fade In");
                // The checklist is refreshed each time the star list is opened.
                URO.HM.UpdateChecklist();
            }
            else{
                URO.HM.StarList_Anim.SetTrigger("Fade Out");
            }

        }
        else if(!Input.GetKeyDown(Controls)){
            isHUDPromptDown = false;
        }
    }

    public void Cheats()
    {
        // Alpha7 sets the star count to 7 and refreshes the on-screen counter.
        if(Input.GetKeyDown(KeyCode.Alpha7))
        {
            URO.DM.StarCount = 7;
            URO.HM.UpdateStarCounter();
        }

    }




}
