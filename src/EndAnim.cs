using UnityEngine;

/// <summary>
/// Sets the player's END animation flag when this object starts.
/// </summary>
public class EndAnim : MonoBehaviour
{
    public Animator PlayerAnim;
    // Start is called before the first frame update
    void Start()
    {
        PlayerAnim.SetBool("END", true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
