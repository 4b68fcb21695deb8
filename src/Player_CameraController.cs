/*
 * Moves the camera rig each physics step to a point between the player and
 * CameraPivotRigTransform, set by FollowInterpolant. Entering a trigger tagged CameraMove lowers
 * the interpolant from 1 to 0.9, and leaving that trigger raises it again.
 */
using UnityEngine;

public class Player_CameraController : MonoBehaviour
{
    [Header("Camera Follow")]

    public Transform PlayerTransform;
    public Transform CameraPivotRigTransform;
    public GameObject PlayerMoveSensor;
    [Range(0,1)]
    public float FollowInterpolant;
    private bool follow = false;

    void Start()
    {
        CameraPivotRigTransform.rotation = Quaternion.Euler(0,-83,0);
    }


    private void FixedUpdate()
    {
        CameraFollow();

        // The interpolant is chosen after CameraFollow has run, so a change applies from the next
        // step.
        if (follow == true)
        {
            FollowInterpolant = 0.9f;
        }
        else
        {
            FollowInterpolant = 1f;
        }
    }

    void CameraFollow()
    {
        // At 1 the rig sits on the pivot; at 0.9 it lies a tenth of the way from the pivot back
        // toward the player.
        transform.position = Vector3.Lerp(PlayerTransform.position, CameraPivotRigTransform.position, FollowInterpolant);
    }

    void OnTriggerEnter(Collider other){
        if (other.CompareTag("CameraMove")){
            follow = true;
        }
    }

    void OnTriggerExit(Collider other){
        if (other.CompareTag("CameraMove")){
            follow = false;
        }
    }


}
