/*
 * Drives the player's rigidbody, camera pivots, ground state, deaths and level transitions from
 * keyboard and mouse input, all inside FixedUpdate. Each physics step runs SpeedCap, the camera
 * input, Movement and deceleration in a fixed order. Movement pulls ground state from
 * Player_GroundCollider and movement flags from Player_Input. Jump is called from Player_Input and
 * BounceJump from the ground collider, and these share jumpCount and GC.CollisionCount with it.
 * While DoNothing is set, after a death or on reaching a gateway, each step only zeroes the
 * velocity until a coroutine clears the flag or a new scene loads.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Player_Controller : MonoBehaviour
{
    public bool DoNothing;
    /// <summary>
    /// Vertical speed limit used by SpeedCap; it is private, so the inspector cannot change it.
    /// </summary>
    private float MaxFallingSpeed = 40.0f;

    [Header("Inputs")]
    public bool IsMoving;
    public bool isOnGround;
    public bool IsRunning;

    [Header("Movement Values - Normal")]
    public float WalkSpeed;
    public float RunSpeed;
    public float AirSpeed;
    public float MovingDrag;
    public float RunningDrag;
    public float StoppingDrag;
    public float FallingDrag;

    public float MaxWalkSpeed;
    public float MaxRunSpeed;
    public float WalkStartSpeed;
    public float RunStartSpeed;
    public bool IsOnMovingPlat;
    /// <summary>
    /// Horizontal speed limit chosen by Running each step; it stays 0 until Running first runs.
    /// </summary>
    private float MaxLandSpeed;
    public float MoveDecell;
    public float GroundDecell;

    /// <summary>
    /// 0 while grounded and raised by each Jump; Player_GroundCollider resets it, and Player_Scarf
    /// colours the scarf from it.
    /// </summary>
    public float jumpCount;
    [Header("Jumps")]
    public float MaxJump = 1f;
    public float JumpPower;
    public float BouncePower;
    
    [Header("Movement Values - Ice")]
    public float Ice_WalkSpeed;
    public bool IsOnIce;
    public Vector3 direction;
    
    [Header("Audio References")]
    public GameObject Audio_Jump;


    [Header("Particle References")]
    public GameObject Part_LandDust;
    
    

    [Header("All Other References")]
    public Animator Anim_Player;

    private Rigidbody RB;
    public Player_CameraController CC;
    public Player_GroundCollider GC;
    public Player_Input PI;
    public URO URO;

    [Header("Camera Values")]
    public Transform PlayerCam;
    public Transform PlayerModelTransform;
    private float YawAngle = -83f;
    public float YawSensitivity = 1f;
    private float PitchAngle = 4f;
    public float PitchSensitivity = 1f;
    
    public float YawThreshold;
    public float PitchThreshold;
    private float PitchMin = -5f;
    private float PitchMax = 60f;
    public float ZoomSensitivity = 600f;
    public float MaxZoom = 1f;
    public float MinZoom = -10f;
    [Range(0, 1)]
    public float ZoomInterpolant = 0.15f;
    private float Zoom = -5f;
    
    public Transform YawPivotTransform;
    public Transform PitchPivotTransform;
    public bool InvertedPitch;

    [Header("Effects - Objects")]
    public GameObject PartMelon;
    public GameObject PartRun;
    public GameObject PartJump;
    public GameObject PartJump2;
    public GameObject PartDeath;
    public GameObject PartFan;
    
    [Header("Effects - Location")]
    public Transform PartRunTrans;
    public Transform PartJumpTrans;

    /// <summary>
    /// Horizontal speed measured by SpeedCap each step.
    /// </summary>
    public float XZmag {get; set;}

    /// <summary>
    /// True while touching a fan or cloud bouncer. In that state walking gives pushes instead of
    /// set velocities, and the grounded idle stop is skipped.
    /// </summary>
    bool isInFan;
    
    /// <summary>
    /// True once the one-off RunStartSpeed kick has been given for the current run.
    /// </summary>
    private bool runStartGiven;
    private bool onetimetwo;

    private Vector3 dir;

    void Start()
    {
        RB = GetComponent<Rigidbody>();
        GC = GetComponentInChildren<Player_GroundCollider>();
        
        Anim_Player = GetComponentInChildren<Animator>();

        PI = GetComponent<Player_Input>();

        RB.rotation = Quaternion.Euler(0, -81, 0);
        YawPivotTransform.rotation = Quaternion.Euler(0,-83,0);

        dir = transform.forward;
        Cursor.lockState = CursorLockMode.Locked;
        
    }

    private bool fullstop = false;

    /// <summary>
    /// SpeedCap reads MaxLandSpeed before Movement calls Running, so each cap uses the walk/run
    /// choice from the previous step.
    /// </summary>
    private void FixedUpdate()
    {
        if (!DoNothing){
            SpeedCap();
            CameraSpin();
            Movement();
            CameraYaw();
            CameraPitch();
            PlayerRotation();
            Decelleration();
        
            RunSound();
        }
        else if (DoNothing){
            IfPaused();
        }
    }

    public void IfPaused()
    {
        // Also clears dir, so no old heading is carried over when DoNothing clears.
        dir = Vector3.zero;
        RB.velocity = dir;
    }

    [Header("Audio")]
    public AudioSource DashSound;

    void RunSound(){
        if (Input.GetKeyDown(KeyCode.LeftShift)){
            DashSound.Play();
        }
    }

    /// <summary>
    /// Copies GC.IsGrounded into isOnGround and into the animator's IsFalling flag. IsGrounded also
    /// clamps GC.CollisionCount to 1.
    /// </summary>
    public void GroundCheck(){
        if (GC.IsGrounded()){
            Anim_Player.SetBool("IsFalling", false);
            isOnGround = true;
        }

         if (!GC.IsGrounded()){
            Anim_Player.SetBool("IsFalling", true);
            isOnGround = false;
        }
    }
    
    /// <summary>
    /// Shift picks the land speed cap: MaxRunSpeed while held, MaxWalkSpeed otherwise. Clearing
    /// runStartGiven re-arms the one-off RunStartSpeed kick.
    /// </summary>
    public void Running(){
        if (Input.GetKey(KeyCode.LeftShift)){
            IsRunning = true;
            MaxLandSpeed = MaxRunSpeed;
        }
        else{
            IsRunning = false;
            runStartGiven = false;
            MaxLandSpeed = MaxWalkSpeed;
        }

        // Spawns a run particle on every physics step while Shift is held on the ground.
        if (IsRunning && isOnGround){
            Instantiate(PartRun, PartRunTrans.position, RB.rotation);
        }
        // With no movement key held, or neither run key held, the start kick is armed again.
        if (!PI.isMoving){
            onetimetwo = false;
            runStartGiven = false;
        }
        if (!PI.isRunning){
            runStartGiven = false;
        }
    }

    void CheckStop()
    {
        if(PI.isMoving)
        {
        }
    }

    public void Jump(){
        
        GroundCheck();
        if (jumpCount <= MaxJump){
            // Zeroing the count makes IsGrounded false at once, so grounded walking and stopping
            // are off until a ground trigger is entered again.
            GC.CollisionCount = 0;
            JumpSound.PlaySound();
            GameObject PartInst = Instantiate(PartJump2, PartJumpTrans);
            PartInst.transform.SetParent(null);
            // Vertical velocity is cleared first, so the VelocityChange gives the same upward
            // speed, JumpPower, whether the player was falling or rising.
            RB.velocity = new Vector3(RB.velocity.x, 0 , RB.velocity.z);
            RB.AddForce(Vector3.up * JumpPower, ForceMode.VelocityChange);
            jumpCount += 1;
            Anim_Player.SetTrigger("JumpStart");
        }
        // This runs even when the jump was refused.
        GC.CollisionCount = 0;

    }

    /// <summary>
    /// Turns the camera with the arrow keys at Threshold × Sensitivity × 16 degrees per second. For
    /// example, YawThreshold 5 with YawSensitivity 1 turns 80 degrees per second.
    /// </summary>
    public void CameraSpin(){
        if (Input.GetKey(PI.RotateL))
        {
            YawAngle += -YawThreshold * (YawSensitivity * 16f) * Time.deltaTime;
            YawPivotTransform.localRotation = Quaternion.Euler(0, YawAngle, 0);
        }
        if (Input.GetKey(PI.RotateR))
        {
            YawAngle += YawThreshold * (YawSensitivity * 16f) * Time.deltaTime;
            YawPivotTransform.localRotation = Quaternion.Euler(0, YawAngle, 0);
        }
        // PitchAngle changed here is clamped to PitchMin..PitchMax only when CameraPitch runs
        // later in the step.
        if (Input.GetKey(PI.RotateU)){
            PitchAngle += -PitchThreshold * (PitchSensitivity * 16f) * Time.deltaTime;
            PitchPivotTransform.localRotation = Quaternion.Euler(0, PitchAngle, 0);
        }
        if (Input.GetKey(PI.RotateD)){
            PitchAngle += PitchThreshold * (PitchSensitivity * 16f) * Time.deltaTime;
            PitchPivotTransform.localRotation = Quaternion.Euler(0, PitchAngle, 0);
        }
    }

    /// <summary>
    /// Each held WASD key either replaces dir, when PI.isMoving was false, or adds to it, so
    /// diagonals sum two pivot axes before normalising. PI.isMoving still holds last step's value
    /// here, because MovementStatCheck runs only after the keys are read, so the first step of a
    /// press starts a fresh direction.
    /// </summary>
    public void Movement(){
        GroundCheck();
        Running();
        if (Input.GetKey(KeyCode.W)){
            if (!PI.isMoving){
                dir = YawPivotTransform.forward;
            }
            else{
                dir += YawPivotTransform.forward;
            }
            // The model turns toward the sum of its current facing and the key's direction, so it
            // swings round over several steps rather than snapping.
            PlayerModelTransform.forward += YawPivotTransform.forward;
        }
        if (Input.GetKey(KeyCode.S)){
            if (!PI.isMoving){
                dir = -YawPivotTransform.forward;
            }
            else{
                dir += -YawPivotTransform.forward;
            }
            PlayerModelTransform.forward += -YawPivotTransform.forward;

        }
        if(Input.GetKey(KeyCode.A)){
            if (!PI.isMoving){
                dir = -YawPivotTransform.right;
            }
            else{
                dir += -YawPivotTransform.right;
            }
            PlayerModelTransform.forward += -YawPivotTransform.right;
            // Strafing also turns the camera yaw slowly, at YawThreshold × YawSensitivity degrees
            // per second, without the ×16 used in CameraSpin.
            YawAngle += -YawThreshold * YawSensitivity * Time.deltaTime;
            YawPivotTransform.localRotation = Quaternion.Euler(0, YawAngle, 0);
        }
        if(Input.GetKey(KeyCode.D)){
            if (!PI.isMoving){
                dir = YawPivotTransform.right;
            }
            else{
                dir += YawPivotTransform.right;
            }
            PlayerModelTransform.forward += YawPivotTransform.right;
            YawAngle += YawThreshold * YawSensitivity * Time.deltaTime;
            YawPivotTransform.localRotation = Quaternion.Euler(0, YawAngle, 0);
        }

        PI.MovementStatCheck();
        
        // With no key held, dir keeps its last normalised value; a zero vector stays zero.
        dir = dir.normalized;
        
        CheckStop();


        // Running gives a single RunStartSpeed velocity kick on the first moving step, then
        // RunSpeed acceleration on each step, and SpeedCap holds the speed at MaxRunSpeed.
        if (IsRunning){
            if (PI.isMoving){
                if (runStartGiven == false){
                    
                    RB.AddForce(new Vector3(dir.x * RunStartSpeed, 0, dir.z * RunStartSpeed), ForceMode.VelocityChange);
                    runStartGiven = true;

                }
                RB.AddForce(new Vector3(dir.x * RunSpeed, 0, dir.z * RunSpeed), ForceMode.Acceleration);
            }
        }
        else if ((!IsRunning) && (PI.isMoving)){
            // In the air or in a fan, walking adds WalkStartSpeed of velocity every step instead
            // of setting it. Existing momentum such as a fan push is kept, and SpeedCap bounds the
            // result.
            if ((!isOnGround) || (isInFan)){
                RB.AddForce(new Vector3(dir.x * WalkStartSpeed, 0, dir.z * WalkStartSpeed), ForceMode.VelocityChange);
            }
            else{             
                // On the ground the horizontal velocity is set outright: dir (0.6,0,0.8) with
                // WalkSpeed 5 gives (3, y, 4).
                RB.velocity = new Vector3(dir.x * WalkSpeed, RB.velocity.y, dir.z * WalkSpeed);
            }
        }
        else if ((!IsRunning) && (!PI.isMoving) && (GC.CollisionCount > 0) && (!isInFan)){
            // Grounded, idle and outside a fan, horizontal motion stops at once while vertical
            // velocity is kept.
            RB.velocity = new Vector3(0, RB.velocity.y, 0);
        }
    }

    /// <summary>
    /// Divides horizontal velocity by MoveDecell on every step with no movement key, so MoveDecell
    /// 2 takes 8 to 4, 2, 1. It must be nonzero, and above 1, to slow the player.
    /// </summary>
    public void Decelleration(){
        if(!PI.isMoving)
            {
                RB.velocity = new Vector3((RB.velocity.x / MoveDecell), RB.velocity.y , (RB.velocity.z / MoveDecell));
            }
    }

    public void SpeedCap(){
        XZmag = new Vector3(RB.velocity.x, 0, RB.velocity.z).magnitude;
        if(XZmag > MaxLandSpeed){
            Vector3 NewVelocity = RB.velocity;
            float MagSave = RB.velocity.y;
            // Clamps the horizontal part, then restores Y, so vertical speed is never capped here.
            // For example, (6,0,8) with a cap of 5 becomes (3,0,4).
            NewVelocity = Vector3.ClampMagnitude(new Vector3(NewVelocity.x, 0, NewVelocity.z), MaxLandSpeed);
            

            NewVelocity.y = MagSave;
            RB.velocity = NewVelocity;
            
        }
            // The same clamp applies to vertical speed with the fixed 40 limit, keeping x and z,
            // so a y of -50 becomes -40.
            if (Mathf.Abs(RB.velocity.y) > MaxFallingSpeed)
        {
            Vector3 NewVelocity = RB.velocity;
            float MagSaveX = RB.velocity.x;
            float MagSaveZ = RB.velocity.z;
            NewVelocity = Vector3.ClampMagnitude(new Vector3(0, NewVelocity.y, 0), MaxFallingSpeed);
            

            NewVelocity.x = MagSaveX;
            NewVelocity.z = MagSaveZ;
            RB.velocity = NewVelocity;
        }
    }

    /// <summary>
    /// Freezes control, since FixedUpdate switches to IfPaused, and hands respawning to URO.CM.
    /// DeathCount gives control back after 2.3 seconds.
    /// </summary>
    public void Death(){
        Debug.Log("DEATH");
        DoNothing = true;
        URO.CM.RespawnPlayer();
        GC.CollisionCount = 0;
        
        StartCoroutine(DeathCount());
    }

    /// <summary>
    /// YawAngle takes Mouse X here as well as in CameraYaw, so mouse yaw is added twice per step.
    /// This part reaches the pivot when CameraYaw runs on the next step.
    /// </summary>
    private void PlayerRotation()
    {
        YawAngle += Input.GetAxis("Mouse X") * YawSensitivity * Time.deltaTime;
    }

    private void CameraYaw()
    {
        YawAngle += Input.GetAxis("Mouse X") * YawSensitivity * Time.deltaTime;
        YawPivotTransform.localRotation = Quaternion.Euler(0, YawAngle, 0);
    }

    /// <summary>
    /// Mouse Y is negated unless InvertedPitch is set, and the angle is clamped to -5..60 degrees
    /// before it is applied about the pitch pivot's X axis.
    /// </summary>
    private void CameraPitch()
    {
        float PitchInput = 0f;
        if (InvertedPitch)
        {
            PitchInput = Input.GetAxis("Mouse Y");
        }
        else
        {
            PitchInput = -Input.GetAxis("Mouse Y");
        }
        PitchAngle += PitchInput * PitchSensitivity * Time.deltaTime;
        PitchAngle = Mathf.Clamp(PitchAngle, PitchMin, PitchMax);

        PitchPivotTransform.localRotation = Quaternion.Euler(PitchAngle, 0, 0);
    }

    /// <summary>
    /// Clears all velocity, horizontal included, so every bounce launches straight up at
    /// BouncePower whatever the incoming speed.
    /// </summary>
    public void BounceJump()
    {
        RB.velocity = new Vector3(0,0,0);
        RB.AddForce(new Vector3(0,BouncePower,0), ForceMode.VelocityChange);
        Anim_Player.SetTrigger("JumpStart");
    }




    /// <summary>
    /// Thrusters, lasers and both enemy types kill on contact. That chain is exclusive, but KillTag
    /// and GatewayVolume are tested after it and can act as well.
    /// </summary>
    void OnCollisionEnter(Collision collision){
        if(collision.gameObject.GetComponent<Thruster>()){
            Death();
        }
        else if (collision.gameObject.GetComponent<LaserBase>()){
            Death();
        }
        else if (collision.gameObject.GetComponent<Enemy_Flyer>()){
            Death();
        }
        else if (collision.gameObject.GetComponent<Enemy_Grounder>()){
            Death();
        }
        else if((collision.gameObject.GetComponent<FanPlatform>()) || (collision.gameObject.GetComponent<CloudBouncer>())){
            isInFan = true;
            // Pushes the player along the touched object's up axis by 4 units per second.
            RB.velocity += collision.transform.up * 4;
        }
        else if (collision.gameObject.GetComponent<Collect_Melon>()){
            Instantiate(PartMelon);
            // After a melon pickup the ground count is reset to 1 or 0 to match isOnGround.
            if (isOnGround){
                GC.CollisionCount = 1;
            }
            else{
                GC.CollisionCount = 0;
            }
        }
        if (collision.gameObject.GetComponent<KillTag>()){
            Death();
        }
        
        if (collision.gameObject.CompareTag("GatewayVolume")){
            StartCoroutine(NextLevel());
        }
    }

    void OnTriggerEnter(Collider other){
        if ((other.gameObject.GetComponent<FanPlatform>()) || (other.gameObject.GetComponent<CloudBouncer>())){
            isInFan = true;
            // Spawned under the model to take its position, then unparented so it stays where it
            // appeared.
            GameObject partobj = Instantiate(PartFan, PlayerModelTransform);
            partobj.transform.SetParent(null);
            FanEnterSound.Play();
        }
        if (other.gameObject.GetComponent<KillTag>()){
            Death();
        }

        if (other.gameObject.CompareTag("GatewayVolume")){
            StartCoroutine(NextLevel());
        }
    }

    void OnTriggerExit(Collider other){
        if ((other.gameObject.GetComponent<FanPlatform>()) || (other.gameObject.GetComponent<CloudBouncer>())){
            // Leaving a fan zeroes the ground count, so the player counts as airborne until a
            // ground trigger is entered again.
            GC.CollisionCount = 0;
            isInFan = false;
        }
    }

    IEnumerator DeathCount(){
        Instantiate(PartDeath, PlayerModelTransform);
        yield return new WaitForSeconds(2.3f);
        DoNothing = false;
    }

    public AudioSource FanEnterSound;
    public RandomAudio JumpSound;

    /// <summary>
    /// Freezes control, shows URO.HM's fade object and waits one second. It then loads build index
    /// 6 if there are fewer than 12 stars, and build index 5 otherwise.
    /// </summary>
    IEnumerator NextLevel(){
        DoNothing = true;
        URO.HM.FadeObj.SetActive(true);
        
        yield return new WaitForSeconds(1f);

        if (URO.DM.StarCount < 12){
            UnityEngine.SceneManagement.SceneManager.LoadScene(6);
        }
        else{
            UnityEngine.SceneManagement.SceneManager.LoadScene(5);
        }
    }
}
