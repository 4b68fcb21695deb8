/*
 * Colours the scarf and both shoes with one of three materials picked by the controller's
 * jumpCount: index 0 for a count of 0, 1 for 1 and 2 for 2. The sharedMaterial check skips
 * reassigning when the scarf already shows the wanted material. Any other jumpCount leaves the
 * materials as they are.
 */
using UnityEngine;

public class Player_Scarf : MonoBehaviour
{
    /// <summary>
    /// Both shoe renderers are recoloured together with the scarf.
    /// </summary>
    public GameObject[] PlayerShoe = new GameObject[2];

    public GameObject PlayerScarf;
    public Material[] ScarfMats = new Material[3];

    private Player_Controller pc;
    
    void Start()
    {
        // Player_Controller must be on the same GameObject.
        pc = GetComponent<Player_Controller>();
    }

    void Update()
    {
        if(pc.jumpCount == 0){
            if(PlayerScarf.GetComponent<MeshRenderer>().sharedMaterial != ScarfMats[0]){
                PlayerScarf.GetComponent<MeshRenderer>().material = ScarfMats[0];
                PlayerShoe[0].GetComponent<MeshRenderer>().material = ScarfMats[0];
                PlayerShoe[1].GetComponent<MeshRenderer>().material = ScarfMats[0];
            }
        }
        else if(pc.jumpCount == 1){
            if(PlayerScarf.GetComponent<MeshRenderer>().sharedMaterial != ScarfMats[1]){
                PlayerScarf.GetComponent<MeshRenderer>().material = ScarfMats[1];
                PlayerShoe[0].GetComponent<MeshRenderer>().material = ScarfMats[1];
                PlayerShoe[1].GetComponent<MeshRenderer>().material = ScarfMats[1];
            }
        }
        else if (pc.jumpCount == 2){
            if(PlayerScarf.GetComponent<MeshRenderer>().sharedMaterial != ScarfMats[2]){
                PlayerScarf.GetComponent<MeshRenderer>().material = ScarfMats[2];
                
                PlayerShoe[0].GetComponent<MeshRenderer>().material = ScarfMats[2];
                PlayerShoe[1].GetComponent<MeshRenderer>().material = ScarfMats[2];

            }

        }
    }
}
