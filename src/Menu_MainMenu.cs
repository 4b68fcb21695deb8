/*
 * Provides main menu button handlers that fire animator triggers and sounds, then act after a
 * one-second delay. StartGame locks the cursor and later loads scene build index 3, and QuitGame
 * later quits the application. Start frees the cursor and clears the global audio pause that
 * PauseManager may have left set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_MainMenu : MonoBehaviour
{
    public Animator MenuAnim;
    public int MenuSelector, MenuMinCap = 0, MenuMaxCap = 4;
    [Header("Audio")]
    public AudioSource ButtonClickAudio;
    public AudioSource MenuSwipeAudio, GameStartAudio;
    public GameObject CreditsObj;
   
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.visible = true;
        AudioListener.pause = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void StartGame()
    {
        MenuAnim.SetTrigger("StartGame");
        GameStartAudio.Play();
        // The cursor is locked and hidden immediately, but the scene loads only after the 1 s
        // wait.
        StartCoroutine(WaitForLoad());

        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    public void Options()
    {

    }

    public void QuitGame()
    {
        ButtonClickAudio.Play();
        // The quit animation and the click sound run during the 1 s before Application.Quit, which
        // has no effect inside the editor.
        StartCoroutine(WaitForQuit());
        MenuAnim.SetTrigger("QuitYes");
    }
    public void QuitConfirm()
    {

        MenuAnim.SetTrigger("QuitGo");
        MenuSwipeAudio.Play();
    }
    public void QuitNo()
    {
        MenuAnim.SetTrigger("QuitNo");
        MenuSwipeAudio.Play();
    }

    public void CreditsOn()
    {
        MenuAnim.SetTrigger("CreditsGo");
        MenuSwipeAudio.Play();
    }
    public void CreditsOff()
    {
        MenuAnim.SetTrigger("CreditsBye");
        MenuSwipeAudio.Play();
    }

    IEnumerator WaitForQuit()
    {
        yield return new WaitForSeconds(1);
        Application.Quit();
    }

  

    IEnumerator WaitForLoad()
    {
        yield return new WaitForSeconds(1);
        // Uses the scene at build index 3 in the build settings list.
        SceneManager.LoadScene(3);
    }
}
