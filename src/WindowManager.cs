using UnityEngine;

/// <summary>
/// Freezes time and audio while the window is out of focus and restores the prior time scale on
/// return.
/// </summary>
public class WindowManager : MonoBehaviour
{

    float timeflow;
    bool engage;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnApplicationFocus(bool focus)
    {
        // The scale is saved on each loss of focus, so a pause state of 0 is restored rather than
        // forced to 1.
        if (!engage && !focus)
        {
            timeflow = Time.timeScale;
            engage = true;
        }

        if (engage)
        {
            Time.timeScale = 0;
            AudioListener.pause = true;

            if (focus)
            {
                Time.timeScale = timeflow;
                AudioListener.pause = false;
                engage = false;
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
