/*
 * Runs the star HUD and the sequence that follows a collected star. FoundStar raises the shared
 * DataManager count and marks the star's checklist row. It then calls UpdateStarCounter, which
 * refreshes the counter text, lights the matching gateway star and, when the count equals
 * MinStarCount, schedules the portal and swaps the main music. Coroutines mute the main music for
 * 2.2 s, then after 4 s hide the found banner and launch a star-fling object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUDManager : MonoBehaviour
{

    [Header("HUD values")]
    public TextMeshProUGUI StarCounterText;
    public TextMeshProUGUI StarText;

    [Header("Make Active")]
    public GameObject StarFound;
    public GameObject ExtraHelp;
    public GameObject StarList;
    public GameObject Help;
    public GameObject StarCounter;
    public GameObject FadeObj;

    [Header("Spawner")]
    public GameObject DeathFade;
    public GameObject Controls;
    [Header("Fade Objects")]
    public Image[] ButtonPrompts = new Image[5];
    public Sprite[] ControlSchemeA = new Sprite[4];
    public Sprite[] ControlSchemeB = new Sprite[4];
    public GameObject Pause;
    public GameObject StarFlingObj;


    [Header("Star Names")]
    public string[] StarNames;
    public TextMeshProUGUI[] StarChecklist;

    [Header("Gateway Stars")]
    public GameObject GatewayPortal;
    public Sprite UnlitStarSprite;
    public Sprite LitStarSprite;

    public SpriteRenderer[] GatewayStars;
    public GameObject[] GatewayLitStars;
    public Image[] ChecklistStars;

    [Header("Sound")]
    public AudioSource StarSong;

    [Header("Animation")]

    public Animation Anim_HM;
    public Animator Prompts_Anim;
    public Animator Help_Anim;
    public Animator StarList_Anim;
    public Animator StarCounter_Anim;
    public Animator Fade_Anim;


    // Start is called before the first frame update
    void Start()
    {
        UpdateStarCounter();
        UpdateChecklist();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private bool musicSwapped;

    /// <summary>
    /// StarID indexes StarNames, ChecklistStars and StarChecklist together, so all three need an
    /// entry for each ID a melon or trail passes in.
    /// </summary>
    public void FoundStar(int StarID)
    {
        URO.PC.Anim_Player.SetTrigger("StarGet");
        URO.DM.StarCount++;
        URO.PC.GC.CollisionCount = 0;
        StarText.text = StarNames[StarID];
        ChecklistStars[StarID].sprite = LitStarSprite;
        StarChecklist[StarID].fontStyle = FontStyles.Strikethrough;
        UpdateStarCounter();
        StarFound.SetActive(true);

        // MusicTimer mutes both main sources immediately, so StarSong plays alone until they are
        // restored.
        StartCoroutine(MusicTimer());
        StarSong.Play();
        StartCoroutine(StarGoAway());
    }

    public void UpdateStarCounter()
    {
        int current = URO.DM.StarCount;
        int max = URO.DM.MinStarCount;

        StarCounter_Anim.SetInteger("StarCount", current);
        // With MinStarCount 4 and six checklist stars, a count of 2 shows "2 / 4", a count of 5
        // shows "5 ", and a count of 6 shows "6 / 6".
        if (URO.DM.StarCount < URO.DM.MinStarCount)
        {
            StarCounterText.text = current + " / " + max;
        }
        else if (URO.DM.StarCount == ChecklistStars.Length)
        {
            StarCounterText.text = current + " / " + ChecklistStars.Length;
        }
        else
        {
            StarCounterText.text = current + " ";
        }
        

        // Shown only on the call where the count is exactly 1. The Start call at count 0 leaves
        // the counter as it is.
        if (URO.DM.StarCount == 1)
        {
            StarCounter.SetActive(true);
        }

        UpdateGateway();

        UpdateMusic();
    }

    public void UpdateMusic()
    {
        // musicSwapped keeps the swap from repeating if this is called again at the same count.
        if (URO.DM.StarCount == URO.DM.MinStarCount && !musicSwapped)
        {
            URO.AM.SwapMainMusic();
            musicSwapped = true;
        }
    }

    public void UpdateGateway()
    {
        
        // A count of 3 lights GatewayStars[2]. At count 0, which is the call from Start, the index
        // is -1 and nothing is lit.
        int current = URO.DM.StarCount-1;
        if (current >= 0)
        {
            GatewayStars[current].gameObject.SetActive(false);
            GatewayLitStars[current].SetActive(true);
        }

        OpenGateway();
    }

    public void UpdateChecklist()
    {
        for (int i = 0; i < StarNames.Length; i++)
        {
            StarChecklist[i].text = StarNames[i];
        }
        
    }

    public void OpenGateway()
    {
        // Exact equality means the portal is scheduled only on a call where the count equals the
        // minimum, and it appears 4 s later.
        if (URO.DM.StarCount == URO.DM.MinStarCount)
        {
            StartCoroutine(OpenGate());
        }
    }

    public void FlingStar()
    {
        GameObject obj = Instantiate(StarFlingObj, URO.PC.transform);
        // Instantiating under the player places the object relative to the player. Detaching it
        // keeps that world position, so it no longer follows the player.
        obj.transform.parent = null;
    }

    public void FadeHUDIn(float alpha)
    {
        Prompts_Anim.SetTrigger("Fade In");
    }

    public void FadeHUDOut(float alpha)
    {
        Prompts_Anim.SetTrigger("Fade Out");
    }

    IEnumerator StarGoAway()
    {
        yield return new WaitForSeconds(4);
        // This runs 4 s after FoundStar, hiding the banner and then launching the star-fling
        // object.
        StarFound.SetActive(false);
        
        FlingStar();
    }

    IEnumerator OpenGate()
    {
        yield return new WaitForSeconds(4);
        GatewayPortal.SetActive(true);
    }

    IEnumerator MusicTimer()
    {
        // After 2.2 s, SetMainMusic restores whichever main source is current, which is the bonus
        // source once SwapMainMusic has run.
        URO.AM.SetOtherMusic();

        yield return new WaitForSeconds(2.2f);
        URO.AM.SetMainMusic();
    }
}
