using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A timed rainbow trail. Finishing every trail melon within timeLimit seconds awards the star;
/// running out of time resets the trail.
/// </summary>
public class Collect_RainbowTrail : MonoBehaviour
{
    public float timeLimit = 18;
    private float timer = 0;
    public int StarID;
    //List of objects to spawn
    //List of objects to collect
      //List of objects collected
    public List<GameObject> TrailObjects = new List<GameObject>();
    public AudioSource Music;
    public GameObject OriginObj;
    public List<GameObject> collectedObjects = new List<GameObject>();

    bool activate = false;
    bool hasBeenCompleted = false;
    // Start is called before the first frame update
    void Start()
    {
        HideAll();
    }

    // Update is called once per frame
    void Update()
    {
        if (activate && !hasBeenCompleted)
        {
            timer += Time.deltaTime;
            // The timer keeps counting until a reset; with no trail objects the trail neither
            // resets nor completes.
            if (timer > timeLimit && TrailObjects.Count > 0)
            {
                ResetTrail();
            }
            // Completion needs one collected entry per trail object; the count check stops an
            // empty trail from counting as done.
            if (collectedObjects.Count > 0 && collectedObjects.Count == TrailObjects.Count)
            {
                URO.HM.FoundStar(StarID);
                Music.Stop();
                hasBeenCompleted = true;
                OriginObj.SetActive(false);
            }
        }
        
    }


    public void AddCollectList(GameObject obj)
    {
        collectedObjects.Add(obj);
    }

    public void ActivateTimer()
    {
        URO.AM.SetOtherMusic();
        Music.Play();
        activate = true;
        OriginObj.SetActive(false);
        // Each melon is reset so one collected on a failed attempt can be taken again.
        for (int i = 0; i < TrailObjects.Count; i++)
        {
            TrailObjects[i].SetActive(true);
            TrailObjects[i].GetComponent<Collect_RainbowMelon>().Reactivate();
        }
            
    }

    public void HideAll()
    {
        for (int i = 0; i < TrailObjects.Count; i++)
        {
            TrailObjects[i].SetActive(false);
        }
    }

    public void ResetTrail()
    {
        activate = false;
        timer = 0;
        collectedObjects.Clear();
        // Stops the trail music and restores whichever main track is current, since trail music
        // had muted it.
        Music.Stop();
        URO.AM.SetMainMusic();
        HideAll();
        OriginObj.SetActive(true);
    }
}
