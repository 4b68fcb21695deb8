/*
 * Counts ground triggers under the player and reports them to Player_Controller with a coyote
 * delay. CollisionCount is the count the controller sees and may overwrite; realcount tracks
 * actual enters minus exits. Each exit starts a CoyoteTime timer in Update. Only when the timer
 * expires is CollisionCount replaced by realcount, with jumpCount set to 1 if nothing is
 * underneath.
 */
using UnityEngine;

public class Player_GroundCollider : MonoBehaviour
{
    [Header("Values")]
    public int CollisionCount;

    public float CoyoteTime = 0.15f;
    private int realcount;
    public Player_Controller PC;
    private float coyoteTimer;
    private bool endCoyoteTime;

    void Start()
    {
        
    }

    void Update()
    {
        if (endCoyoteTime == true){
            coyoteTimer += Time.deltaTime;
            // Walking off a ledge with CoyoteTime 0.15 drops realcount to 0 at once, but
            // CollisionCount stays 1 for 0.15 s, so Jump still sees the player grounded with
            // jumpCount 0. Afterwards jumpCount 1 leaves only the air jump.
            if (coyoteTimer > CoyoteTime){
                CollisionCount = realcount;
                endCoyoteTime = false;
                if (CollisionCount == 0){
                    PC.jumpCount = 1;
                }
            }

        }
    }

    void Coyote(){
        endCoyoteTime = true;
        coyoteTimer = 0;
    }




    /// <summary>
    /// Any trigger entered counts as ground and restores both jumps.
    /// </summary>
    private void OnTriggerEnter(Collider collision){
        PC.jumpCount = 0;
        CollisionCount += 1;
        realcount += 1;
        if (CollisionCount > 0){
            PC.jumpCount = 0;
        }
        if(collision.GetComponent<CloudBouncer>()){
            PC.BounceJump();
        }
        if (collision.GetComponent<Ice>()){
            PC.IsOnIce = true;
        }
        if (collision.GetComponent<MovingScript>()){
            PC.IsOnMovingPlat = true;
            // Parenting to a moving platform carries the player along with it until the exit
            // unparents.
            PC.gameObject.transform.SetParent(collision.gameObject.transform);
        }
    }

    private void OnTriggerExit(Collider other){
        Coyote();
        realcount -= 1;
        if (other.GetComponent<Ice>()){
            PC.IsOnIce = false;
        }
        if (other.GetComponent<MovingScript>()){
            PC.IsOnMovingPlat = false;
            PC.gameObject.transform.SetParent(null);
        }
        
    }
    

    /// <summary>
    /// Reading this also clamps CollisionCount to 1.
    /// </summary>
    public bool IsGrounded(){
        if (CollisionCount > 0){
            CollisionCount = 1;
            return true;
        }
        else{
            return false;
        }
    }
    

    
}
