using UnityEngine;
using UnityEngine.SceneManagement;




/// <summary>
/// Loads SceneIndex once more than Timer seconds of scaled time have passed.
/// </summary>
public class Menu_Splash : MonoBehaviour
{
    public float Timer;
    public int SceneIndex;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Strictly greater, so a Timer of 0 still waits one frame.
        if (timer > Timer) 
        {
            SceneManager.LoadScene(SceneIndex);
        }

    }
}
