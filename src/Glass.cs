using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the break effect on the first player contact, then ignores further hits for 5 seconds.
/// </summary>
public class Glass : MonoBehaviour
{
    public Animator GlassAnim;
    bool Activated;
    public AudioSource Audio_InitialBreak;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponent<Player_Controller>() && !Activated) 
        {
            Audio_InitialBreak.Play();
            GlassAnim.SetTrigger("Start");
            Activated = true;
            StartCoroutine(ReactivateCollision());
        }
    
    }

    //Used to give time for transition animation
    IEnumerator ReactivateCollision() 
    {
        // Scaled time, so this wait does not advance while timeScale is 0.
        yield return new WaitForSeconds(5f);
        Activated = false;
    
    }

}
