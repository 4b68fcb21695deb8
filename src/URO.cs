using UnityEngine;

/// <summary>
/// Static lookup of the scene managers, filled in Start. Other scripts must not use them before
/// this Start runs.
/// </summary>
public class URO : MonoBehaviour
{
    //unity referencer object
    public static PauseManager PM;
    public static CheckpointManager CM;
    public static DataManager DM;
    public static HUDManager HM;
    public static Player_Controller PC;
    public static AudioManager AM;
    

    // Start is called before the first frame update
    void Start()
    {
        // Requires an object named "Player"; the other managers must sit on this same object.
        PC = GameObject.Find("Player").GetComponent<Player_Controller>();
        CM = GetComponent<CheckpointManager>();
        DM = GetComponent<DataManager>();
        HM = GetComponent<HUDManager>();
        AM = GetComponent<AudioManager>();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
