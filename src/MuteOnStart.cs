/*
 * Silences this object's AudioSource when the scene starts, then a coroutine turns its volume up
 * to 1 after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MuteOnStart : MonoBehaviour
{
    private AudioSource source;
    private float _vol; 
    
    void Start()
    {
        // Start needs an AudioSource on the same GameObject, and the stored volume is read from it
        // before muting.
        source = GetComponent<AudioSource>();
        _vol = source.volume;
        source.volume = 0;

        StartCoroutine(UnmuteOn());
    }

    void Update()
    {
        
    }

    private IEnumerator UnmuteOn()
    {
        yield return new WaitForSeconds(1f);
        source.volume = 1;
    }
}
