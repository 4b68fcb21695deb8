/*
 * Tracks the checkpoint the player last touched, recolors the flags and respawns the player there.
 * CheckpointID triggers call UpdateIDs with a 1-based number, which is stored as a 0-based index
 * into Checkpoint. RespawnPlayer runs a timed cycle guarded by isRespawning, so calls made while a
 * cycle is running start nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckpointManager : MonoBehaviour
{
    public GameObject[] Checkpoint = new GameObject[10];
    public int PlayerCheckpointID;
    int CurrentCheckpointID;
    int PreviousCheckpointID;

    public Sprite RedFlagSprite;
    public Sprite GreenFlagSprite;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    public void UpdateFlags()
    {
        // If the current flag is already green, as when the same checkpoint is re-entered, nothing
        // changes. Otherwise the previous flag turns red and the current one turns green.
        if(Checkpoint[CurrentCheckpointID].GetComponent<CheckpointID>().FlagSprite.sprite != GreenFlagSprite)
        {
            Checkpoint[PreviousCheckpointID].GetComponent<CheckpointID>().FlagSprite.sprite = RedFlagSprite;
            Checkpoint[CurrentCheckpointID].GetComponent<CheckpointID>().FlagSprite.sprite = GreenFlagSprite;
        }

    }

    public void UpdateIDs(int ID)
    {
        PreviousCheckpointID = CurrentCheckpointID;
        Debug.Log(ID);
        // A CheckpointIDNo of 3 becomes index 2, so Checkpoint[2] must hold that checkpoint.
        CurrentCheckpointID = ID - 1;
        PlayerCheckpointID = CurrentCheckpointID;

        UpdateFlags();


    }

    public void RespawnPlayer()
    {
        Debug.Log("Respawn");
        if(!isRespawning)
        {
            StartCoroutine(RespawnCycle());
        }
        
    }

    bool isRespawning;
    IEnumerator RespawnCycle()
    {
        isRespawning = true;
        URO.PC.Anim_Player.SetTrigger("DeadStart");

        Instantiate(URO.HM.DeathFade);
        // The player is moved 2.35 s after the death trigger. isRespawning stays true for 2 s
        // more, so any RespawnPlayer call within 4.35 s of the first is ignored.
        yield return new WaitForSeconds(2.35f);
        URO.PC.transform.position = Checkpoint[PlayerCheckpointID].transform.position;
        yield return new WaitForSeconds(2);
        isRespawning = false;
    }
}
