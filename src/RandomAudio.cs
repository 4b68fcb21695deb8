/*
 * Plays one randomly chosen AudioSource from AudioList each time the component is enabled or
 * PlaySound is called.
 */
using System.Collections.Generic;

using UnityEngine;

public class RandomAudio : MonoBehaviour 
{ 
    public List<AudioSource> AudioList = new List<AudioSource>();
    
    
    void Start()
    {
    }
    private void Awake() 
    {
    } 

    private void OnEnable() 
    {
        PlaySound();
    }


    void Update()
    {
        
    }

    public void PlaySound(){
        // Integer Random.Range excludes the upper bound, so any index it returns is valid; the
        // list must not be empty.
        int x = Random.Range(0, AudioList.Count);
        AudioList[x].PlayOneShot(AudioList[x].clip);
    }
    
}
