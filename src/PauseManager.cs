/*
 * Toggles a global pause when Escape is pressed. Pausing sets the time scale to 0, pauses all
 * audio through AudioListener, shows the cursor and spawns a pause menu whose animator gets a
 * trigger. The static ISPAUSED flag holds the state, and Start clears it along with the audio
 * pause so a newly loaded scene does not begin paused.
 */
using System.Collections.Generic;
using UnityEngine;

public class PauseManager : MonoBehaviour
{
    public static bool ISPAUSED;
    public GameObject pauseMenuPrefab;
    private GameObject pauseMenu;

    float timeFlow;

    public AudioSource PauseEnterAudio;
    public AudioSource PauseExitAudio;
    public List<GameObject> PauseList;
    

    // Start is called before the first frame update
    void Start()
    {
        ISPAUSED = false;
        AudioListener.pause = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!ISPAUSED)
            {
                Pause();
            }
            else
            {
                Unpause();
            }
        }
    }

    public void Pause()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.Confined;
        ISPAUSED = true;

        // A time scale of 0 halts deltaTime-driven movement and WaitForSeconds coroutines until
        // Unpause sets it back to 1.
        Time.timeScale = 0;
        timeFlow = Time.timeScale;
        if (pauseMenuPrefab != null) 
        {
            // Each Pause creates a new menu and replaces the stored reference, so Unpause only
            // plays "UnPause" on the latest one.
            pauseMenu = Instantiate(pauseMenuPrefab);
            pauseMenu.GetComponent<Animator>().SetTrigger("Pause");
        }

        AudioListener.pause = true;
        Debug.Log("Chaos... Control!");

    }

    public void Unpause()
    {
        Cursor.visible = false;
        // On resume the cursor is hidden but stays confined rather than locked.
        Cursor.lockState = CursorLockMode.Confined;
        ISPAUSED = false;

        // Resumes at scale 1 no matter what the scale was before the pause.
        Time.timeScale = 1;
        timeFlow = Time.timeScale;
        if (pauseMenu != null) 
        {
            pauseMenu.GetComponent<Animator>().SetTrigger("UnPause");
        }

        AudioListener.pause = false;
        Debug.Log("Ok we back");
    }
}
