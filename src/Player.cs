/*
 * Empty MonoBehaviour; its Start and Update hooks have no body.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
