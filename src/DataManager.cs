using UnityEngine;

/// <summary>
/// Per-level progress. StarCount is compared against MinStarCount to open the portal and swap the
/// music.
/// </summary>
public class DataManager : MonoBehaviour
{

    [Header("Beach Island")]

    public int StarCount;
    /// <summary>
    /// Stars needed to open the gateway; must not exceed the number of gateway star markers.
    /// </summary>
    public int MinStarCount = 4;

    public static bool Lv1Complete;
    //Optional Objectives
    [Header("Penguin")]
    public bool Lv1AllMelon;
    public bool Lv1Candy;
    public int Lv1Rank;
    //Level 2
    public bool Lv2Complete;
    public bool Lv2AllMelon;
    public bool Lv2Candy;
    public int Lv2Rank;
    //Level 3
    public bool Lv3Complete;
    public bool Lv3AllMelon;
    public bool Lv3Candy;
    public int Lv3Rank;
    //Level 4
    public bool Lv4Complete;
    public bool Lv4AllMelon;
    public bool Lv4Candy;
    public int Lv4Rank;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
