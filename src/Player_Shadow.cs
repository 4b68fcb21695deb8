/*
 * Keeps a shadow object on the ground below the player by casting a ray straight down each frame
 * and moving the shadow to the hit point.
 */
using UnityEngine;

public class Player_Shadow : MonoBehaviour
{
    public GameObject Shadow;

    private Vector3 NewPosition = Vector3.zero;
    private Vector3 CurrentPos;

    public Transform DownRayPosition;
    public Vector3 DownRayOffset {get; set;}

    private Vector3 GroundPosition;
    private float rayDist = 100f;
    public Vector3 GroundNormal {get; set;}
    private Ray DownRay;

    void Start()
    {

    }

    void Update()
    {
        CurrentPos = transform.position;

        ShadowUpdate();

        Shadow.transform.position = NewPosition;
    }

    void ShadowUpdate()
    {
        DownRay.origin = DownRayPosition.position;
        DownRay.direction = -DownRayPosition.up;

        // DrawRay only draws the line in the Scene view.
        Debug.DrawRay(DownRay.origin, DownRay.direction);

        // The cast starts at this object's position, not at DownRayPosition, and reaches 100
        // units. On a miss the shadow stays at the last hit.
        if (Physics.Raycast(CurrentPos, DownRay.direction, out var hit, rayDist)){
            NewPosition = hit.point;
            // Raised by 0.001 so the shadow sits just above the surface.
            NewPosition = new Vector3(NewPosition.x, NewPosition.y + 0.001f, NewPosition.z);

        }

    }
}
