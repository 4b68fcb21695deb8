/*
 * Runs a pause menu through an Animator: each public method sets a named trigger and plays a
 * sound, and the confirm actions start coroutines that wait in real time before acting. The waits
 * use WaitForSecondsRealtime, so they still finish if Time.timeScale is zero. Resuming plays the
 * disappear sound, waits, calls Unpause on the PauseManager found on the object named "Pause
 * Manager", and then destroys this menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_PauseScreen : MonoBehaviour
{
    //HEADER : Audio
    [Header("Audio")]
    public AudioSource ButtonClickAudio;
    public AudioSource MenuAppearAudio;
    public AudioSource MenuSwipeAudio;
    public AudioSource MenuDisappearAudio;

    //HEADER : Confirm Menus
    [Header("Confirm Menues")]
    public GameObject RestartConfirmPrefab;
    public GameObject MainConfirmPrefab;
    public GameObject QuitConfirmPrefab;
    public GameObject SettingsMenuPrefab;

    //Anim
    public Animator PauseAnim;


    // Start is called before the first frame update
    void Start()
    {
        // ignoreListenerPause lets these sources keep playing while AudioListener.pause is true.
        ButtonClickAudio.ignoreListenerPause = true;
        MenuAppearAudio.ignoreListenerPause = true;
        MenuDisappearAudio.ignoreListenerPause = true;
        MenuSwipeAudio.ignoreListenerPause = true;
        MenuAppearAudio.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResumeGame() 
    {
        PauseAnim.SetTrigger("UnPause");
        StartCoroutine(ResumeGameGo());
    }

    public void RestartMenu() 
    {
        PauseAnim.SetTrigger("Restart");
        MenuSwipeAudio.Play();
    }

    public void RestartDeny() 
    {
        PauseAnim.SetTrigger("RestartNo");
        MenuSwipeAudio.Play();
    }

    public void RestartLevel() 
    {
        ButtonClickAudio.Play();
        PauseAnim.SetTrigger("RestartGo");
        StartCoroutine(RestartLevelSequence());
    }

    public void QuitMenu() 
    {
        PauseAnim.SetTrigger("Quit");
        MenuSwipeAudio.Play();
    }

    public void QuitDeny() 
    {
        PauseAnim.SetTrigger("QuitNo");
        MenuSwipeAudio.Play();
    }

    public void QuitLevel() 
    {
        ButtonClickAudio.Play();
        PauseAnim.SetTrigger("QuitGo");
        StartCoroutine(QuitLevelSequence());
    }


    IEnumerator ExitShift() 
    {
        ButtonClickAudio.Play();
        yield return new WaitForSecondsRealtime(0.3f);

    }

    IEnumerator RestartLevelSequence() 
    {
        yield return new WaitForSecondsRealtime(0.4f);
        // Time.timeScale carries over between scene loads, so it is set back to 1 before loading
        // to keep the next scene from starting frozen or slowed.
        Time.timeScale = 1;
        SceneManager.LoadScene(3);
    }
    IEnumerator QuitLevelSequence() 
    {
        // timeScale is restored before the wait here, so game time runs during the 0.4 s delay,
        // unlike the restart sequence.
        Time.timeScale = 1;
        yield return new WaitForSecondsRealtime(0.4f);
        SceneManager.LoadScene(2);

    }

    IEnumerator ResumeGameGo() 
    {
        MenuDisappearAudio.Play();
        yield return new WaitForSecondsRealtime(0.5f);
        // Find matches the name exactly. If the object or its PauseManager is missing, this line
        // throws and the Destroy below never runs.
        GameObject.Find("Pause Manager").GetComponent<PauseManager>().Unpause();
        Destroy(this.gameObject);
    }
}
